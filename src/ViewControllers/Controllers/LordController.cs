using System;
using System.Collections.Generic;
using CastleTypes;
using Lobby.GameServer;
using Lobby.Model.Enums;
using Lobby.Tools;
using ModelData.BasicTypes;
using ModelData.Influence2Logic;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Entities.Quests;
using ViewModel.Models;
using Hero = ViewModel.Entities.Hero;

namespace ViewControllers.Controllers
{
    /// <summary>
    /// Fills the lord's view model (who he is, his resources, his level and its rewards, the
    /// account prices, the kinds of complaint) and follows the model; sends the account options
    /// (reporting the answers back to the screen), the taken level rewards, the manoeuvres
    /// setting and the complaints the screens ask for.
    /// </summary>
    public class LordController
    {
        private readonly IComponentsAccessor _accessors;
        private readonly LordViewModel _lord;
        private readonly IAccountInfluence _accountInfluence;
        private readonly IMatchmakingInfluence _matchmakingInfluence;
        private readonly List<int> _levelToFame;
        private readonly List<Constructon> _freeSkipsEventBuildings;
        private readonly IGameScreenDispatcher _dispatcher;
        private readonly LevelToResources _levelToResources;
        private int _rewardedLevel;

        public LordController(IComponentsAccessor accessors, IGameScreenDispatcher dispatcher, IAccountInfluence accountInfluence,
            IMatchmakingInfluence matchmakingInfluence, LevelToFameTable levelToFame, LevelToResources levelToResources,
            List<Constructon> freeSkipsEventBuildings, List<string> reportTypes)
        {
            _accessors = accessors;
            _lord = dispatcher.ViewModels.Lord;
            _accountInfluence = accountInfluence;
            _matchmakingInfluence = matchmakingInfluence;
            _levelToFame = levelToFame.Levels;
            _freeSkipsEventBuildings = freeSkipsEventBuildings;
            _dispatcher = dispatcher;
            _levelToResources = levelToResources;

            FillIdentity();
            FillResources();
            FillLevel();
            FillFreeSkips();
            FillLimits();
            FillAccountPrices();
            _lord.LordConfig.RequiredLevelForTalentUpgrade = _accessors.ConfigData.REQUIRED_LEVEL_FOR_TALENT_UPGRADE;
            _lord.IsNeedToShowBuyConfirmation = _accessors.ConfigData.SHOW_BUY_CONFIRMATION;
            FillReports();
            _lord.CurrentTime = (int)_accessors.ModelData.ServerTime;
            // A complaint's category is the place of its kind in the design data's list.
            for (int i = 0; i < reportTypes.Count; i++)
            {
                _lord.ReportTypes.Types[i] = reportTypes[i];
            }

            _accessors.ModelData.Resources.OnPropertiesChangeEvent += OnResourcesChanged;
            _accessors.ModelData.LordInfo.OnPropertiesChangeEvent += OnLordInfoChanged;
            _accessors.ModelData.OnPropertiesChangeEvent += OnModelChanged;

            dispatcher.GetLevelUpRewards += OnGetLevelUpRewards;
            dispatcher.ManeuversAccepted += OnManeuversAccepted;
            dispatcher.ChangeFraction += OnChangeFraction;
            dispatcher.ResetAccount += OnResetAccount;
            dispatcher.ChangeNickName += OnChangeNickName;
            dispatcher.PlayerReport += OnPlayerReport;
        }

        /// <summary>
        /// The free side is Adornia's and the technocrats' is the Doctrine's, as the side chosen at
        /// the entrance is sent.
        /// </summary>
        private void FillIdentity()
        {
            _lord.UserId = _accessors.UserInfo.AUid;
            _lord.UserIrcId = ChatClient.ChatClient.ToIrcId(_accessors.UserInfo.AUid);
            _lord.UserName = _accessors.UserInfo.Nickname;
            switch (_accessors.UserInfo.Fraction)
            {
                case PlayerFraction.FREE:
                    _lord.Fraction = FractionType.Adorn;
                    break;
                case PlayerFraction.TECHNOCRAT:
                    _lord.Fraction = FractionType.Doct;
                    break;
                default:
                    _lord.Fraction = FractionType.None;
                    break;
            }
            _lord.Gender = _accessors.UserInfo.Gender == PlayerGender.Female ? Gender.Female : Gender.Male;
        }

        private void FillResources()
        {
            ModelData.ResourceTable resources = _accessors.ModelData.Resources;
            _lord.Resources = new ResourcePack
            {
                Silver = resources.Silver,
                Gold = resources.Gold,
                Crystal = resources.Crystal,
                Population = resources.Population,
                Resource1 = resources.Resource1,
                Resource2 = resources.Resource2,
                Resource3 = resources.Resource3
            };
        }

        /// <summary>
        /// The limits are what the standing buildings' levels give: warehouses their resources,
        /// dwellings their population.
        /// </summary>
        private void FillLimits()
        {
            var limits = new ResourcePack();
            foreach (ModelData.Construction construction in _accessors.ModelData.Buildings)
            {
                Constructon plan = construction.GetPlan();
                if (plan == null || construction.Level >= plan.Levels.Count || plan.Levels[construction.Level].Limits == null)
                    continue;
                CastleTypes.ResourceTable table = plan.Levels[construction.Level].Limits;
                limits.Population += table.Population;
                limits.Resource1 += table.Resource1;
                limits.Resource2 += table.Resource2;
                limits.Resource3 += table.Resource3;
            }
            _lord.MaxResources = limits;
        }

        /// <summary>
        /// The lord's free skips count in each building of the free-skips event; its transmutation
        /// and its pine tree are the plans the skip buttons open.
        /// </summary>
        private void FillFreeSkips()
        {
            foreach (Constructon construction in _freeSkipsEventBuildings)
            {
                var plan = new ViewModel.Entities.BuildingPlans.BuildingPlan { Id = construction.Id, Name = construction.Caption };
                if (construction.Type == EConstructionType.Transmutation)
                    _lord.FreeSkipsInfo.TalentsProductionPlan = plan;
                else if (construction.Type == EConstructionType.PineTree)
                    _lord.FreeSkipsInfo.CrystalProductionPlan = plan;
                _lord.FreeSkipsInfo.SetFreeSkips(construction.Id, _accessors.ModelData.LordInfo.FreeSkips);
            }
        }

        private void OnResourcesChanged(ModelDataObject resources)
        {
            FillResources();
        }

        /// <summary>
        /// The level is the last one whose fame the lord has (the table starts at level 1); the
        /// bar runs from that level's fame to the next one's, and is full at the last level.
        /// </summary>
        private void FillLevel()
        {
            int fame = _accessors.ModelData.LordInfo.Fame;
            int level = 1;
            while (level < _levelToFame.Count && _levelToFame[level] <= fame)
            {
                level++;
            }
            _lord.LevelProgressStart = _levelToFame[level - 1];
            _lord.LevelProgressMax = level < _levelToFame.Count ? _levelToFame[level] : _levelToFame[level - 1];
            _lord.LevelProgressCurrent = fame;
            _lord.Level = level;
            FillLevelRewards(level);
        }

        /// <summary>
        /// A level above the last one rewarded brings its resources and the heroes and building
        /// plans it opens; they wait until the lord takes them.
        /// </summary>
        private void FillLevelRewards(int level)
        {
            if (level <= Math.Max(_accessors.ModelData.LordInfo.RewardedLevel, _rewardedLevel) || _lord.LordLevelRewardsInfo.Reward != null)
            {
                return;
            }
            var reward = new Reward();
            if (level - 1 < _levelToResources.Levels.Count)
            {
                ResourceTable resources = _levelToResources.Levels[level - 1];
                reward.Resources = new ResourcePack { Silver = resources.Silver, Gold = resources.Gold };
            }
            foreach (Hero hero in _dispatcher.ViewModels.Heroes)
            {
                if (!hero.IsHired && hero.LordLevelRequire == level)
                {
                    reward.Heroes.Add(hero);
                }
            }
            foreach (ViewModel.Entities.BuildingPlans.BuildingPlan plan in _dispatcher.ViewModels.BuildingPlans)
            {
                if (plan.ConstructionTab == ConstructionTabType.Tower && plan.LevelRequired == level)
                {
                    reward.Buildings.Add(plan);
                }
            }
            _lord.LordLevelRewardsInfo.Reward = reward;
        }

        /// <summary>
        /// What changing the name or the side costs after the free changes, how many were made and
        /// whether the side may change.
        /// </summary>
        private void FillAccountPrices()
        {
            ModelData.ConfigData config = _accessors.ConfigData;
            ModelData.LordInfo lordInfo = _accessors.ModelData.LordInfo;
            _lord.CostNickChanges = config.NICKNAME_CHANGE_COST;
            _lord.FreeNickChanges = config.FREE_NICKNAME_CHANGES;
            _lord.NickChangedTimes = lordInfo.NicknameChanges;
            _lord.CostFractionChanges = config.FRACTION_CHANGE_COST;
            _lord.FreeFractionChanges = config.FREE_FRACTION_CHANGES;
            _lord.FractionChangedTimes = lordInfo.FractionChanges;
            _lord.CanChangeToAdornia = lordInfo.CanChangeToAdornia;
            _lord.CanChangeToDoct = lordInfo.CanChangeToDoct;
        }

        private void OnLordInfoChanged(ModelDataObject lordInfo)
        {
            FillLevel();
            FillFreeSkips();
            FillAccountPrices();
            FillReports();
        }

        /// <summary>
        /// The complaints the lord has left today out of those the server allows a day, and the end
        /// of his guard duty.
        /// </summary>
        private void FillReports()
        {
            _lord.CurrentReportsCount = _accessors.ModelData.LordInfo.ComplaintsLeft;
            _lord.GuardModeInfo.ReleaseTime = _accessors.ModelData.LordInfo.GuardReleaseTime;
            if (_accessors.ConfigData.ComplaintsSettings != null)
                _lord.MaxReportsCount = _accessors.ConfigData.ComplaintsSettings.MAX_COMPLAINTS_PER_DAY;
        }

        /// <summary>
        /// The model's clock, in seconds, is the game time the screens' timers count by; a change of
        /// the standing buildings changes the limits.
        /// </summary>
        private void OnModelChanged(ModelDataObject modelData)
        {
            _lord.CurrentTime = (int)_accessors.ModelData.ServerTime;
            FillLimits();
        }

        /// <summary>
        /// The server gives the level's rewards; taking them leaves the window nothing to show.
        /// </summary>
        private void OnGetLevelUpRewards()
        {
            _rewardedLevel = _lord.Level;
            _accountInfluence.TakeLordLevelRewards(_lord.Level);
            _lord.LordLevelRewardsInfo.Reward = null;
        }

        private void OnManeuversAccepted(bool accepted)
        {
            _matchmakingInfluence.SetManoeuvre(accepted);
        }

        /// <summary>
        /// A changed side or a reset account is told to the player once the server has done it.
        /// </summary>
        private void OnChangeFraction()
        {
            _accountInfluence.ChangeFraction(args => _dispatcher.ShowAccountChangedNotification());
        }

        private void OnResetAccount()
        {
            _accountInfluence.ResetAccount(args => _dispatcher.ShowAccountChangedNotification());
        }

        /// <summary>
        /// The server's answer holds the new name; a refused name gives the dialog back.
        /// </summary>
        private void OnChangeNickName(string nickName)
        {
            _accountInfluence.ChangeNickname(nickName, OnNickNameChanged);
        }

        private void OnNickNameChanged(OnReceivedArgs args, OnErrorReceivedArgs errorArgs)
        {
            if (errorArgs != null)
            {
                _dispatcher.AccountChangeFailed();
                return;
            }
            _lord.UserName = _accessors.UserInfo.Nickname;
            _dispatcher.ShowNickChangedNotification();
        }

        private void OnPlayerReport(ReportPlayer report)
        {
            _accountInfluence.CreateComplaint(report.UserId, report.ReportType, report.Text);
        }
    }
}
