/*
 * Declares the friend actions the interface sends. People are named by a Friend, a SimpleFriend, a
 * uid or a name, depending on the action.
 */
namespace ModelData.Influence2Logic
{
    /// <summary>
    /// The interface's actions on the lord's friends and friend requests.
    /// </summary>
    public interface IFriendsInfluence
    {
        void AddToFavorites(Friend friend);
        void RemoveFromFavorites(Friend friend);
        void RemoveFriend(Friend friend);
        void SearchFriend(string name);
        void InviteFriend(long person_uid);
        void AcceptFriend(SimpleFriend person);
        void DeclineFriend(SimpleFriend person);
        void DeclineIgnoreFriend(SimpleFriend person);
        void AddFriend(string name);
        /// <summary>
        /// The only method here that returns the server's answer through a callback.
        /// </summary>
        void SearchGame(string nick, Lobby.GameServer.RequestResponseDelegate callback);
    }
}
