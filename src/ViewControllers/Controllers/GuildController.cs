/*
 * Mirrors the guild data provider into the guild view model and turns the screen's guild requests
 * into IGuildInfluence calls. The constructor writes the config limits and the level table, then
 * calls Fill now and again on every provider Changed event. Fill copies the plain fields and keeps
 * three dictionaries from model objects to their views, so each view object survives refills and
 * stays the one the screen holds. Requests that arrive with a view (a member, an invite, a bank
 * talent) are turned back into the model object by searching those dictionaries by reference. A
 * view that is no longer in them makes the request do nothing.
 */
using System;
using System.Collections.Generic;
using CastleTypes;
using ModelData;
using ModelData.Influence2Logic;
using ViewControllers.EventProviders;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Models;
using Friend = ModelData.Friend;
using GuildInvite = ModelData.GuildInvite;
using GuildMember = ModelData.GuildMember;

namespace ViewControllers.Controllers
{
    /// <summary>
    /// Keeps the guild window in step with the lord's guild and his guild invitations, and sends
    /// what it asks: creating and renaming, ranks, kicking, leaving, destroying, invitations and
    /// their answers, the message of the day, gifts, the guild premium and the talent bank. The
    /// guild's size, rating and bank limits and its rename price come from the config, its levels
    /// from the static data.
    /// </summary>
    public class GuildController
    {
        private readonly IGuildInfluence _influence;
        private readonly GuildDataProvider _provider;
        private readonly IIgnoreListStorage _ignoreListStorage;
        private readonly ObjectMapper<GuildMember, ViewModel.Entities.Guild.GuildMember> _memberMapper;
        private readonly ObjectMapper<GuildInvite, ViewModel.Entities.Guild.GuildInvite> _inviteMapper;
        private readonly ObjectMapper<GuildInvestEvent, ViewModel.Entities.Guild.GuildInvestment> _investmentMapper;
        private readonly ObjectMapper<Friend, ViewModel.Entities.Friend> _friendMapper;
        private readonly ObjectMapper<ModelData.Talent, ViewModel.Entities.Talent> _talentMapper;
        private readonly GuildViewModel _guild;
        /// <summary>
        /// _bank, _members and _invites each map a model object to the view shown for it. Sync
        /// keeps each dictionary and its view-model list holding the same views, and the request
        /// handlers search the dictionaries to find the model object behind a view.
        /// </summary>
        private readonly Dictionary<GuildTalent, ViewModel.Entities.Talent> _bank = new Dictionary<GuildTalent, ViewModel.Entities.Talent>();
        private readonly Dictionary<GuildMember, ViewModel.Entities.Guild.GuildMember> _members = new Dictionary<GuildMember, ViewModel.Entities.Guild.GuildMember>();
        private readonly Dictionary<GuildInvite, ViewModel.Entities.Guild.GuildInvite> _invites = new Dictionary<GuildInvite, ViewModel.Entities.Guild.GuildInvite>();

        public GuildController(IGameScreenDispatcher dispatcher, ConfigData configData, GuildLevels guildLevels,
            ObjectMapper<GuildMember, ViewModel.Entities.Guild.GuildMember> memberMapper,
            ObjectMapper<GuildInvite, ViewModel.Entities.Guild.GuildInvite> inviteMapper,
            ObjectMapper<GuildInvestEvent, ViewModel.Entities.Guild.GuildInvestment> investmentMapper,
            ObjectMapper<Friend, ViewModel.Entities.Friend> friendMapper, IGuildInfluence influence,
            GuildDataProvider provider, IIgnoreListStorage ignoreListStorage,
            ObjectMapper<ModelData.Talent, ViewModel.Entities.Talent> talentMapper)
        {
            _talentMapper = talentMapper;
            _influence = influence;
            _provider = provider;
            _ignoreListStorage = ignoreListStorage;
            _memberMapper = memberMapper;
            _inviteMapper = inviteMapper;
            _investmentMapper = investmentMapper;
            _friendMapper = friendMapper;
            _guild = dispatcher.ViewModels.Guild;

            // These limits and the rename price are only written here, in the constructor; Fill
            // does not touch them.
            _guild.MaxGuildSize = configData.GUILD_MAX_SIZE;
            _guild.TopPlayersCount = configData.GUILD_TOP_PLAYERS;
            _guild.RenamePrice = new ResourcePack { Gold = configData.GUILD_RENAME_PRICE };
            _guild.GuildBank.Limit = configData.GUILD_BANK_SIZE;
            _guild.GuildBank.TakeTalentLimit = configData.GUILD_BANK_TAKE_LIMIT;
            _guild.GuildBank.DonateTalentLimit = configData.GUILD_BANK_DONATE_LIMIT;
            // Levels are added in static-data order, so LevelToExperience[i] is the experience
            // value of the level the view shows as i, which matches the zero-based Level that Fill
            // sets.
            foreach (GuildLevelDesc level in guildLevels.levels)
            {
                _guild.GuildExperienceInfo.LevelToExperience.Add(level.experience);
                _guild.GuildLevels.Add(new ViewModel.Entities.Guild.GuildLevel { Title = level.caption, Tooltip = level.tooltip });
            }
            // Fill runs once now, so the view is complete before any request arrives; the
            // subscription then repeats it on every provider change.
            Fill();
            provider.Changed += Fill;

            dispatcher.CreateGuildRequest += OnCreateGuild;
            dispatcher.RenameGuildRequest += OnRenameGuild;
            dispatcher.LeaveGuild += influence.LeaveGuild;
            dispatcher.DestroyGuild += influence.DestroyGuild;
            // The screen hands over a player view, and only its UserId goes to the request.
            dispatcher.InvitePlayerToGuild += p => influence.InviteToGuildByPlayerAuid(p.UserId);
            dispatcher.InviteToGuildByNick += influence.InviteToGuildByNick;
            dispatcher.SetNewMessageOfTheDay += influence.GuildMessage;
            // Member and invite requests carry views, which CallWithMember and CallWithInvite map
            // back to the model objects.
            dispatcher.SetGuildMaster += m => CallWithMember(m, influence.ChangeGuildOwner);
            dispatcher.RemoveFromGuild += m => CallWithMember(m, influence.GuildKick);
            dispatcher.IncreaseGuildRank += m => CallWithMember(m, influence.PromoteToOfficer);
            dispatcher.DecreaseGuildRank += m => CallWithMember(m, influence.DemoteToMember);
            // Accepting always passes null as the second argument of AcceptGuild.
            dispatcher.AcceptGuildInvite += i => CallWithInvite(i, invite => influence.AcceptGuild(invite, null));
            dispatcher.DeclineGuildInvite += i => CallWithInvite(i, influence.DeclineGuild);
            dispatcher.IgnoreGuildInvite += i => CallWithInvite(i, influence.IgnoreGuild);
            dispatcher.InvestResources += OnInvestResources;
            dispatcher.PlaceTalentToBank += OnPlaceTalentToBank;
            dispatcher.TakeTalentFromBank += OnTakeTalentFromBank;
            dispatcher.StartGuildPremium += influence.StartGuildPremium;
        }

        /// <summary>
        /// The lord is in a guild when it has a tag.
        /// </summary>
        private void Fill()
        {
            GuildData guild = _provider.Guild;
            _guild.Exist = !string.IsNullOrEmpty(guild.shortName);
            // WaitingCreation is only cleared once a tag arrives, so a create request that has not
            // come back yet keeps it true. An empty tag never clears it.
            if (_guild.Exist)
                _guild.WaitingCreation = false;
            _guild.ShortName = guild.shortName;
            _guild.FullName = guild.fullName;
            _guild.MessageOfTheDay = guild.messageOfTheDay;
            _guild.EmblemUrl = guild.emblemUrl;
            _guild.Raiting = guild.rating;
            _guild.RaitingToday = guild.ratingToday;
            _guild.RaitingYesterday = guild.ratingYesterday;
            _guild.ClanWarRaiting = guild.clanWarRating;
            _guild.Place = guild.place;
            // nextPremiumTime is read as Unix seconds and shown as a UTC DateTime.
            _guild.DayToStartPremium = DateTimeOffset.FromUnixTimeSeconds(guild.nextPremiumTime).UtcDateTime;
            _guild.IsCanStartPremium = guild.canStartPremium;
            // The server counts the guild's levels from 1, the view from 0.
            _guild.GuildExperienceInfo.Level = guild.level - 1;
            _guild.GuildExperienceInfo.Experience = guild.experience;
            // Bank talents are keyed by their GuildTalent objects, so a talent's view survives a
            // refill only if the provider returns an equal key, by the dictionary's equality, each
            // time.
            Sync(guild.Bank, _bank, _guild.GuildBank, t => _talentMapper.Create(t), (v, t) => _talentMapper.Fill(v, t));

            // Member views are made by CreateMember and refreshed by FillMember, so the nested
            // Player view is kept and refilled as well.
            Sync(guild.Members, _members, _guild.Members, CreateMember, FillMember);
            // Invites from people on the ignore list are filtered out before Sync, so an invite
            // whose sender becomes ignored has its view removed on the next Fill.
            var invites = new List<GuildInvite>();
            foreach (GuildInvite invite in _provider.Invites)
            {
                if (!_ignoreListStorage.IsIgnored(invite.person_uid))
                    invites.Add(invite);
            }
            Sync(invites, _invites, _guild.Invites, _inviteMapper.Create, _inviteMapper.Fill);

            // Investments are not keyed: the list is rebuilt from scratch on every Fill, so its
            // views are new objects each time.
            _guild.Investments.Clear();
            foreach (GuildInvestEvent investment in _provider.Investments)
                _guild.Investments.Add(_investmentMapper.Create(investment));
        }

        /// <summary>
        /// The member's player is shown as a friend is.
        /// </summary>
        private ViewModel.Entities.Guild.GuildMember CreateMember(GuildMember member)
        {
            ViewModel.Entities.Guild.GuildMember view = _memberMapper.Create(member);
            view.Player = _friendMapper.Create(member.Person);
            return view;
        }

        private void FillMember(ViewModel.Entities.Guild.GuildMember view, GuildMember member)
        {
            _memberMapper.Fill(view, member);
            // The cast relies on Player being the Friend view that CreateMember put there.
            _friendMapper.Fill((ViewModel.Entities.Friend)view.Player, member.Person);
        }

        /// <summary>
        /// Views of sources that left are removed, the others filled again, and new ones added.
        /// </summary>
        private static void Sync<TSource, TView>(IEnumerable<TSource> sources, Dictionary<TSource, TView> views,
            IList<TView> list, Func<TSource, TView> create, Action<TView, TSource> fill)
        {
            // The sources are copied once, because they are walked twice and Contains is called on
            // them for every known key.
            var current = new List<TSource>(sources);
            // The keys are copied so entries can be removed inside the loop without breaking the
            // dictionary's enumerator.
            foreach (TSource source in new List<TSource>(views.Keys))
            {
                if (!current.Contains(source))
                {
                    // The view leaves the list before its key is dropped, while views[source] can
                    // still find it.
                    list.Remove(views[source]);
                    views.Remove(source);
                }
            }
            // Surviving views keep their place in the list and new ones are appended, so the list
            // follows the sources' order only when every view is new. Example: with views for A
            // and B and sources B and C, the list ends as [B view, C view] and B's view is
            // refilled. A source listed twice is created once and then filled.
            foreach (TSource source in current)
            {
                TView view;
                if (views.TryGetValue(source, out view))
                {
                    fill(view, source);
                    continue;
                }
                view = create(source);
                views.Add(source, view);
                list.Add(view);
            }
        }

        /// <summary>
        /// The view is looked up by reference among the member views. A view with no entry, such as
        /// one of a member already removed, sends nothing.
        /// </summary>
        private void CallWithMember(ViewModel.Entities.Guild.GuildMember view, Action<GuildMember> action)
        {
            foreach (KeyValuePair<GuildMember, ViewModel.Entities.Guild.GuildMember> pair in _members)
            {
                if (pair.Value == view)
                {
                    action(pair.Key);
                    return;
                }
            }
        }

        /// <summary>
        /// Same reference lookup over the invite views; an unknown invite view sends nothing.
        /// </summary>
        private void CallWithInvite(ViewModel.Entities.Guild.GuildInvite view, Action<GuildInvite> action)
        {
            foreach (KeyValuePair<GuildInvite, ViewModel.Entities.Guild.GuildInvite> pair in _invites)
            {
                if (pair.Value == view)
                {
                    action(pair.Key);
                    return;
                }
            }
        }

        /// <summary>
        /// The screen gives the tag first, the request takes the full name first. The guild is
        /// waiting until the model holds it.
        /// </summary>
        private void OnCreateGuild(string shortName, string fullName)
        {
            // Set before the request is sent, so the screen shows waiting at once; Fill clears it
            // when a tag arrives.
            _guild.WaitingCreation = true;
            _influence.CreateGuild(fullName, shortName, null);
        }

        /// <summary>
        /// The screen gives the tag first, the request takes the full name first.
        /// </summary>
        private void OnRenameGuild(string shortName, string fullName)
        {
            _influence.RenameGuild(fullName, shortName, null);
        }

        private void OnInvestResources(ResourcePack pack)
        {
            // Only these five fields of the pack are copied into the request's table.
            var resources = new ModelData.ResourceTable
            {
                Silver = pack.Silver,
                Gold = pack.Gold,
                Resource1 = pack.Resource1,
                Resource2 = pack.Resource2,
                Resource3 = pack.Resource3
            };
            _influence.InvestResources(resources);
        }

        private void OnTakeTalentFromBank(ViewModel.Entities.Talent talent)
        {
            // Found by reference among the bank views; a view that is not in the bank sends
            // nothing.
            foreach (KeyValuePair<GuildTalent, ViewModel.Entities.Talent> pair in _bank)
            {
                if (pair.Value == talent)
                {
                    _influence.TakeGuildTalent(pair.Key);
                    return;
                }
            }
        }

        /// <summary>
        /// A view talent's id is the kind of the lord's talent it shows.
        /// </summary>
        private void OnPlaceTalentToBank(ViewModel.Entities.Talent talent)
        {
            // The Id is cast to int for the lookup. A null from the provider means nothing is
            // sent.
            ModelData.Talent mdTalent = _provider.GetInventoryTalent((int)talent.Id);
            if (mdTalent != null)
                _influence.AddGuildTalent(mdTalent);
        }
    }
}
