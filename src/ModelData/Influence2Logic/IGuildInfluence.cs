/*
 * Declares the guild actions the interface sends. Members and invites are passed as model objects,
 * and talents as Talent or GuildTalent.
 */
namespace ModelData.Influence2Logic
{
    /// <summary>
    /// The interface's actions on the lord's guild, its members and its bank.
    /// </summary>
    public interface IGuildInfluence
    {
        /// <summary>
        /// Creating, renaming and accepting report the server's answer through a
        /// GuildResponseDelegate; the other actions return nothing.
        /// </summary>
        void CreateGuild(string fullname, string shortname, Lobby.GameServer.GuildResponseDelegate callback);
        void LeaveGuild();
        void RenameGuild(string fullname, string shortname, Lobby.GameServer.GuildResponseDelegate callback);
        void AcceptGuild(GuildInvite invite, Lobby.GameServer.GuildResponseDelegate callback);
        void DestroyGuild();
        /// <summary>
        /// An invite can name the player by nick or by account id.
        /// </summary>
        void InviteToGuildByNick(string nick);
        void InviteToGuildByPlayerAuid(long personAuid);
        void DeclineGuild(GuildInvite invite);
        void IgnoreGuild(GuildInvite invite);
        void PromoteToOfficer(GuildMember member);
        void DemoteToMember(GuildMember member);
        void ChangeGuildOwner(GuildMember member);
        void GuildMessage(string msg);
        void GuildKick(GuildMember member);
        void InvestResources(ResourceTable res);
        void AddGuildTalent(Talent talent);
        void TakeGuildTalent(GuildTalent talent);
        void ReturnGuildTalent(GuildTalent talent);
        void StartGuildPremium();
    }
}
