using System.Collections.Generic;
using ModelData.Influence2Logic;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Models;

namespace ViewControllers.Controllers
{
    /// <summary>
    /// Keeps the ignore list in step with the ignore storage, and puts the players the lord ignores
    /// from the chat into it or takes them out, telling the server.
    /// </summary>
    public class IgnoreListController
    {
        private readonly IIgnoreListStorage _storage;
        private readonly IIgnoreListInfluence _influence;
        private readonly IgnoredPlayersViewModel _ignoredPlayers;

        public IgnoreListController(IIgnoreListStorage storage, IGameScreenDispatcher dispatcher, IIgnoreListInfluence influence)
        {
            _storage = storage;
            _influence = influence;
            _ignoredPlayers = dispatcher.ViewModels.IgnoredPlayers;
            dispatcher.IgnoreUser += OnIgnoreUser;
            dispatcher.RemoveIgnore += OnRemoveIgnore;
            storage.Changed += Fill;
            Fill();
        }

        /// <summary>
        /// Rows of players no longer ignored are removed and the newly ignored added.
        /// </summary>
        private void Fill()
        {
            foreach (IgnoredPlayer player in new List<IgnoredPlayer>(_ignoredPlayers))
            {
                if (!_storage.IsIgnored(player.UserId))
                    _ignoredPlayers.Remove(player);
            }
            foreach (KeyValuePair<long, string> pair in new Dictionary<long, string>(_storage.Players))
            {
                bool shown = false;
                foreach (IgnoredPlayer player in _ignoredPlayers)
                    shown |= player.UserId == pair.Key;
                if (!shown)
                    _ignoredPlayers.Add(new IgnoredPlayer { UserId = pair.Key, IrcId = ChatClient.ChatClient.ToIrcId(pair.Key), Nick = pair.Value });
            }
        }

        /// <summary>
        /// A chat id that is no player's (a server or a channel) is not ignored. The nickname is
        /// the reason the server keeps.
        /// </summary>
        private void OnIgnoreUser(string ircId, string nickName)
        {
            long auid;
            if (!ChatClient.ChatClient.TryFromIrcId(ircId, out auid) || _storage.IsIgnored(auid))
                return;
            _storage.AddIgnore(auid, nickName);
            _influence.AddIgnore(auid, nickName);
        }

        private void OnRemoveIgnore(IgnoredPlayer player)
        {
            _storage.RemoveIgnore(player.UserId);
            _influence.RemoveIgnore(player.UserId);
        }
    }
}
