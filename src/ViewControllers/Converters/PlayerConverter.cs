using System.Collections.Generic;
using System.Linq;
using CastleTypes;
using ModelData;
using ViewModel.Entities;
using Friend = ModelData.Friend;

namespace ViewControllers.Converters
{
    /// <summary>
    /// Fills the view of another player (a friend, a party or guild member) from the model.
    /// </summary>
    public class PlayerConverter
    {
        private readonly List<int> _levelToFame;
        private readonly ModelData.ModelData _modelData;

        public PlayerConverter(ModelData.ModelData modelData, HeroesTable heroes, LevelToFameTable levelToFame,
            List<ForceColor> forceColors, LevelToExperienceTable levelToExperience, int timeToStayPassive,
            IList<HeroRankDescription> heroRanks)
        {
            _levelToFame = levelToFame.Levels;
            _modelData = modelData;
        }

        /// <summary>
        /// The player's chat id is made from his account id. The light side is the free one
        /// (Adornia), the dark side the technocrats' (the Doctrine); an online player is in his
        /// castle; he works for the lord while one of the lord's buildings holds him.
        /// </summary>
        public void FillPlayer(Player player, Friend friend)
        {
            player.UserId = friend.person_uid;
            player.IrcId = ChatClient.ChatClient.ToIrcId(friend.person_uid);
            player.NickName = friend.nickName;
            player.ShortNickName = friend.nickName;
            player.AvatarUrl = friend.photoUrl;
            player.IsOnline = friend.online;
            player.Level = GetLevel(friend.fame);
            player.Fraction = friend.side == FriendSide.Light ? FractionType.Adorn : FractionType.Doct;
            player.Status = friend.online ? PlayerStatus.InCastle : PlayerStatus.Offline;
            player.LastLogoutTime = friend.lastLogoutTime;
            player.IsWorking = _modelData.Buildings.Any(c => c.FriendsInBuilding.Contains(friend.person_uid));
            var view = player as ViewModel.Entities.Friend;
            if (view != null)
                view.IsFavorite = friend.isFavorite;
        }

        /// <summary>
        /// The last level whose fame the player has; the table starts at level 1.
        /// </summary>
        private int GetLevel(int fame)
        {
            int level = 1;
            while (level < _levelToFame.Count && _levelToFame[level] <= fame)
                level++;
            return level;
        }
    }
}
