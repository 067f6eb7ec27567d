/*
 * Declares the party actions the interface sends. guardParty and withBots flags choose which party
 * acts and whether bots join.
 */
namespace ModelData.Influence2Logic
{
    /// <summary>
    /// The interface's actions on the lord's party and the guard party.
    /// </summary>
    public interface IPartyInfluence
    {
        void KickPartyMember(PartyMember member);
        void PickHeroForParty(Hero hero, bool guardParty);
        void UnpickHero();
        /// <summary>
        /// The three overloads change the map, the bots flag, or both.
        /// </summary>
        void ChangeMapForParty(string mapId, bool withBots);
        void ChangeMapForParty(string mapId);
        void ChangeMapForParty(bool withBots);
        void RespondToJoinParty(long userId, bool response);
        void InviteFriendToMatch(long person_uid, string mapId, bool withBots);
        void InviteFriendToEnemyParty(long person_uid, string mapId, bool withBots);
        void ReadyToPlayGuard();
    }
}
