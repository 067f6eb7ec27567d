/*
 * Declares the account actions that the interface sends, each without a result value.
 */
namespace ModelData.Influence2Logic
{
    /// <summary>
    /// The interface's actions on the player's account: name, side, premium, events, complaints
    /// and tournament tickets.
    /// </summary>
    public interface IAccountInfluence
    {
        void ChangeNickname(string nickname);
        void ChangeFraction();
        void ResetAccount();
        /// <summary>
        /// ChangeNickname, ChangeFraction and ResetAccount each come twice: once alone and once
        /// with a delegate that gets the server's answer.
        /// </summary>
        void ChangeNickname(string nickname, Lobby.GameServer.FullRequestResponseDelegate responseDelegate);
        void ChangeFraction(Lobby.GameServer.RequestResponseDelegate responseDelegate);
        void ResetAccount(Lobby.GameServer.RequestResponseDelegate responseDelegate);
        void TakeLordLevelRewards(int level);
        void BuyPremium(int type);
        void BuyPremium();
        void MarkEventViewed(string persistentId);
        void SetOnlyGuard(bool onlyGuard);
        void CreateComplaint(long toauid, int category, string text);
        void BuyTournamentTicketForGold();
        void BuyTournamentTicketForSilver();
        void UpdateSteamDLC(string dlcId);
        /// <summary>
        /// SteamBilling uses BuySteamItem to start a purchase and ConfirmSteamItem to pass on
        /// Steam's order id and whether the player authorized it. Both hand the server's answer to
        /// the callback.
        /// </summary>
        void BuySteamItem(int itemId, Lobby.GameServer.FullRequestResponseDelegate callback);
        void ConfirmSteamItem(ulong orderId, bool authorized, Lobby.GameServer.FullRequestResponseDelegate callback);
        void BuyGarrezaItem(int itemId, Lobby.GameServer.FullRequestResponseDelegate callback);
    }
}
