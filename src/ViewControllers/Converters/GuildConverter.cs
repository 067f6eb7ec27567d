using System;
using CastleTypes;
using ModelData;
using ViewModel.Entities;
using ViewModel.Entities.Guild;
using GuildInvite = ModelData.GuildInvite;
using GuildMember = ModelData.GuildMember;

namespace ViewControllers.Converters
{
    /// <summary>
    /// Fills the guild's invitations, members and gifts from the model.
    /// </summary>
    public class GuildConverter
    {
        private readonly GuildData _guild;
        private readonly HeroesTable _heroes;

        public GuildConverter(GuildData guild, HeroesTable heroes, ModelData.ModelData modelData)
        {
            _guild = guild;
            _heroes = heroes;
        }

        public void FillInvite(ViewModel.Entities.Guild.GuildInvite view, GuildInvite invite)
        {
            view.GuildName = invite.guildName;
            view.PhotoUrl = invite.photoUrl;
        }

        /// <summary>
        /// The member's player is filled as a friend is, by the guild controller; his best hero is
        /// named and pictured by its class.
        /// </summary>
        public void FillGuildMember(ViewModel.Entities.Guild.GuildMember view, GuildMember member)
        {
            view.Rank = (GuildRank)member.rank;
            view.AveragePeriodRaiting = member.rating;
            view.BestHeroRaitingToday = member.bestHeroRating;
            view.BestHeroClassName = string.Empty;
            view.BestHeroClassIcon = member.bestHeroClass;
            foreach (CastleTypes.Hero hero in _heroes.heroes)
            {
                if (hero.persistentId == member.bestHeroClass)
                    view.BestHeroClassName = hero.heroName;
            }
            view.InvestedResources = member.invested;
            view.TakeTalentsCount = member.takenTalents;
            view.DonateTalentsCount = member.donatedTalents;
            view.IsNewMember = member.newMember;
        }

        /// <summary>
        /// The giver is named as the guild's member of that account id; the time is shown in the
        /// computer's local time.
        /// </summary>
        public void FillGuildInvestment(GuildInvestment view, GuildInvestEvent invest)
        {
            var player = new Player { UserId = invest.auid };
            foreach (GuildMember member in _guild.Members)
            {
                if (member.Person.person_uid == invest.auid)
                {
                    player.NickName = member.Person.nickName;
                    player.ShortNickName = member.Person.nickName;
                }
            }
            view.Friend = player;
            view.Amount = invest.amount;
            view.Timestamp = DateTimeOffset.FromUnixTimeSeconds(invest.timestamp).LocalDateTime;
        }
    }
}
