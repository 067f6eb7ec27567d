using ModelData.Influence2Logic;

namespace ModelData
{
    /// <summary>
    /// The ways the interface acts on the game's logic, one contract a part of the game.
    /// </summary>
    public interface IInfluence2Logic
    {
        IMatchmakingInfluence MatchmakingInfluence { get; }
        ITalentsInfluence TalentsInfluence { get; }
        ICameraInfluence CameraInfluence { get; }
        IBuildingPlansInfluence BuildingPlansInfluence { get; }
        IBuildingsInfluence BuildingsInfluence { get; }
        IHeroesInfluence HeroesInfluence { get; }
        IPartyInfluence PartyInfluence { get; }
        IAccountInfluence AccountInfluence { get; }
        IIgnoreListInfluence IgnoreListInfluence { get; }
        IFriendsInfluence FriendsInfluence { get; }
        IGuildInfluence GuildInfluence { get; }
    }
}
