using ViewModel;
using ViewModel.Entities;
using ViewModel.Models;

namespace ViewControllers.Controllers
{
    /// <summary>
    /// Puts the players the lord ignores from the chat into the ignore storage and the ignore list.
    /// </summary>
    public class IgnoreListController
    {
        private readonly IIgnoreListStorage _storage;
        private readonly IgnoredPlayersViewModel _ignoredPlayers;

        public IgnoreListController(IIgnoreListStorage storage, IGameScreenDispatcher dispatcher)
        {
            _storage = storage;
            _ignoredPlayers = dispatcher.ViewModels.IgnoredPlayers;
            dispatcher.IgnoreUser += OnIgnoreUser;
            dispatcher.RemoveIgnore += OnRemoveIgnore;
        }

        /// <summary>
        /// A chat id that is no player's (a server or a channel) is not ignored.
        /// </summary>
        private void OnIgnoreUser(string ircId, string nickName)
        {
            long auid;
            if (!ChatClient.ChatClient.TryFromIrcId(ircId, out auid) || _storage.IsIgnored(auid))
                return;
            _storage.AddIgnore(auid, nickName);
            _ignoredPlayers.Add(new IgnoredPlayer { UserId = auid, IrcId = ircId, Nick = nickName });
        }

        private void OnRemoveIgnore(IgnoredPlayer player)
        {
            _ignoredPlayers.Remove(player);
        }
    }
}
