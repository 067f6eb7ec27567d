/*
 * Lets the lord choose amounts of three resources to donate to the guild, previews the guild
 * experience those amounts would give, and sends the donation as an InvestResourcesEvent. The
 * constructor wires the lord, guild-experience and donation-control events. Init fills the texts
 * and scrollbars, then runs the identity handler once so the resource types and coat of arms match
 * the lord's faction. Every change to a donation control runs UpdateExperienceBarAndLimits, which
 * first trims any amount past the top experience threshold and then redraws the level texts, bar
 * and remaining-need text. BuildingChanged and ProcessChanged pass guild building state on to the
 * production block and the bonus list.
 */
using System.Collections.Generic;
using System.Linq;
using Flash;
using Flash.Controls;
using FlashView.Controls.TalentsUpgrade;
using FlashView.Events;
using ViewModel.Entities;
using ViewModel.Entities.Buildings;
using ViewModel.Models;
using ViewModel.Utils;
using Entities = ViewModel.Entities;

namespace FlashView.Controls.Guild
{
    internal class GuildUpgradePanel : Control
    {
        #region Controls

        [Bind("production")] private readonly GuildProductionBlock _guildProductionBlock;

        #region Info

        [Bind("upgradeTitle")] private readonly TextField _txtGuildUpgradeTitle = new TextField();
        /// <summary>
        /// Its frame is set from the lord's fraction value in the identity handler, and it is
        /// hidden while the guild building is processing.
        /// </summary>
        [Bind("gerb"), FramesCountConstraint(2)] private readonly MovieClip _guildProductionGerb = new MovieClip();
        [Bind("title2")] private readonly TextField _txtGuildUpgradeTitle2 = new TextField();

        [Bind("needTitle_txt")] private readonly TextField _txtGuildUpgradeNeeds = new TextField();
        [Bind("needVal_txt")] private readonly TextField _txtGuildUpgradeNeedsValue = new TextField();
        [Bind("level_txt")] private readonly TextField _txtGuildLevel = new TextField();
        [Bind("nextlevel_txt")] private readonly TextField _txtGuildNextLevel = new TextField();

        [Bind("guildLevel_bar")] private readonly ExperienceProgressBar _barGuildLevel = new ExperienceProgressBar();

        [Bind("msgScroll")] private readonly ScrollBar _guildInvestLogScrollbar = new ScrollBar();

        [Bind("give_btn")] private readonly TextButton _btnGiveResources = new TextButton();

        [Bind("logContainer")] private readonly GuildInvestLogContainer _logContainer;

        #endregion

        #region Bonuses

        /// <summary>
        /// The bind names run opposite to the field numbers: counter1 feeds _guildGiveControl3 and
        /// counter3 feeds _guildGiveControl1.
        /// </summary>
        [Bind("counter1")] private readonly GuildBonusControl _guildGiveControl3 = new GuildBonusControl();
        [Bind("counter2")] private readonly GuildBonusControl _guildGiveControl2 = new GuildBonusControl();
        [Bind("counter3")] private readonly GuildBonusControl _guildGiveControl1 = new GuildBonusControl();

        [Bind("rewardContainer")] private readonly GuildBonusContainer _guildBonusContainer = new GuildBonusContainer();

        [Bind("listScroll")] private readonly ScrollBar _guildRewardScrollbar = new ScrollBar();
    
        #endregion
        #endregion

        /// <summary>
        /// Holds the three donation controls in the order 1, 2, 3. UpdateResourcesLimits trims
        /// overflow in this order, so control 1 is checked first.
        /// </summary>
        private readonly List<GuildBonusControl> _guildBonusControls;
        private readonly LordViewModel _lord;
        private readonly GuildViewModel _guildViewModel;
        /// <summary>
        /// The guild building level last received through BuildingChanged. It is passed to the
        /// bonus container together with the guild level.
        /// </summary>
        private int _buildingLevel;
        /// <summary>
        /// Kept as a field so Init can run the same handler once without waiting for
        /// IdentityUpdated.
        /// </summary>
        private readonly System.Action _identityUpdated;

        public GuildUpgradePanel(LordViewModel lord, GuildViewModel guildViewModel)
        {
            _lord = lord;
            _guildViewModel = guildViewModel;
            _lord.ResourcesUpdated += OnLordResourcesUpdated;

            _guildBonusControls = new List<GuildBonusControl>
            {
                _guildGiveControl1,
                _guildGiveControl2,
                _guildGiveControl3
            };

            // Resets each donation control to its faction's resource type with amount 0: Ore,
            // Mercury and Crystal for Dwarf, otherwise Wood, Sulfur and Gems.
            _identityUpdated = () =>
            {
                _guildGiveControl1.SetResource(_lord.Fraction == FractionType.Dwarf ? ResourceType.Ore : ResourceType.Wood, 0);
                _guildGiveControl2.SetResource(_lord.Fraction == FractionType.Dwarf ? ResourceType.Mercury : ResourceType.Sulfur, 0);
                _guildGiveControl3.SetResource(_lord.Fraction == FractionType.Dwarf ? ResourceType.Crystal : ResourceType.Gems, 0);
                if (_lord.Fraction != FractionType.None)
                {
                    // The frame number is the numeric value of the fraction.
                    _guildProductionGerb.GotoAndStop((int) _lord.Fraction);
                }
                else
                {
                    _guildProductionGerb.Visible = false;
                }
                // Pushes the lord's current resources back into every control after the types
                // change.
                OnLordResourcesUpdated();
            };
            _lord.IdentityUpdated += _identityUpdated;

            _guildViewModel.GuildExperienceInfo.Changed += OnExpirienceChanged;
            // Any change to a donation amount recomputes the preview and the limit.
            foreach (var guildControl in _guildBonusControls)
                guildControl.ResourceControlUpdated += UpdateExperienceBarAndLimits;

            // Both take constructor arguments, so they are built here instead of in field
            // initializers.
            _guildProductionBlock = new GuildProductionBlock(lord);
            _logContainer = new GuildInvestLogContainer(guildViewModel.Investments);
        }

        private void OnLordResourcesUpdated()
        {
            // Every control receives the same _lord.Resources value.
            foreach (var guildControl in _guildBonusControls)
                guildControl.Cash = _lord.Resources;
        }

        protected override void Init()
        {
            base.Init();
            _txtGuildUpgradeTitle.Text = UILocalization.TextResources.GuildUpgradeTitle;
            _txtGuildUpgradeTitle2.Text = UILocalization.TextResources.GuildUpgradeTitle2;
            _txtGuildUpgradeNeeds.Text = UILocalization.TextResources.GuildUpgradeNeedsMessage;
            _btnGiveResources.Text = UILocalization.TextResources.GuildUpgradeGiveButtonText;

            _guildRewardScrollbar.ScrollableItem = _guildBonusContainer;
            // Each line step of the scrollbar equals the full height of the container.
            _guildRewardScrollbar.LineHeight = (int)_guildBonusContainer.Height;

            _guildInvestLogScrollbar.ScrollableItem = _logContainer;
            _guildInvestLogScrollbar.LineHeight = (int)_logContainer.Height;
            // After each new log entry, the scrollbar recalculates and jumps to the end so the
            // latest investment stays in view.
            _logContainer.LogUpdated += () =>
            {
                _guildInvestLogScrollbar.Update();
                _guildInvestLogScrollbar.ScrollToEnd();
            };
        
            _btnGiveResources.Click += new System.EventHandler<MouseEvent>(OnGiveResourceClick);

            _btnGiveResources.TooltipText = UILocalization.TextResources.GuildUpgradePanelDonateResourcesTooltip;

            UpdateExperienceBarAndLimits();
            // The lord's identity was filled before the panel was made.
            _identityUpdated();


            // Stays hidden until BuildingChanged reports that the building is processing.
            _guildProductionBlock.Visible = false;
        }

        /// <summary>
        /// Recomputes the preview. It sums the pending amounts, removes the part past the top
        /// threshold, then finds the level band the result falls in.
        /// </summary>
        private void UpdateExperienceBarAndLimits()
        {
            int startVal = 0;
            int endVal = 0;
            // Negative experience is treated as 0 for the preview.
            int currentExpirience = System.Math.Max(_guildViewModel.GuildExperienceInfo.Experience, 0);
            var toAddInfo = GetAddition();
            int toAddSumm = toAddInfo.Resource1 + toAddInfo.Resource2 + toAddInfo.Resource3;
            // UpdateResourcesLimits returns how far the sum goes past the last threshold, and it
            // may lower one control by that amount.
            toAddSumm -= UpdateResourcesLimits(toAddSumm);

            List<int> expirienceLevels = _guildViewModel.GuildExperienceInfo.LevelToExperience;
            int guildLevel = _guildViewModel.GuildExperienceInfo.Level;
            int currentLevel = 0;
            int nextLevel = 0;

            // Looks for the index i where LevelToExperience[i] <= total < LevelToExperience[i+1].
            // Example: with thresholds 0, 100 and 300, experience 50 and 100 pending give a total
            // of 150; i=1 matches, so the bar spans 100..300 and the texts show levels 2 and 3. If
            // no band matches, the loop ends on the last index, the texts show levels Count-1 and
            // Count, and both bar ends stay 0.
            for (int i = 0; i < expirienceLevels.Count; i++)
            {
                currentLevel = (i == expirienceLevels.Count - 1) ? i - 1 : i;
                nextLevel = (i == expirienceLevels.Count - 1) ? i : i + 1;
                if ((currentExpirience + toAddSumm >= expirienceLevels[i]) && i != expirienceLevels.Count - 1 &&
                    (currentExpirience + toAddSumm < expirienceLevels[i + 1]))
                {
                    startVal = expirienceLevels[i];
                    // Inside this branch i is never the last index, so endVal is the next
                    // threshold.
                    endVal = (i == expirienceLevels.Count - 1) ? expirienceLevels[i] : expirienceLevels[i + 1];
                    break;
                }
            }

            // Levels are zero-based in the list and shown one-based.
            _txtGuildLevel.Text = (currentLevel + 1).ToString();
            _txtGuildNextLevel.Text = (nextLevel + 1).ToString();
            _barGuildLevel.SetValues(startVal, endVal, currentExpirience, toAddSumm, true);
            // Uses the guild's stored level and experience without the pending amounts. With level
            // 0, thresholds 0 and 100, and 50 experience, it shows 50; at the top level it shows
            // 0.
            _txtGuildUpgradeNeedsValue.Text = guildLevel < expirienceLevels.Count - 1
                                              ? (expirienceLevels[guildLevel + 1] - currentExpirience).ToString()
                                              : "0";

        }

        /// <summary>
        /// Caps the donation at the experience still missing to the last threshold. Example: with a
        /// last threshold of 1000, experience 900 and pending amounts 30, 50 and 40, dif is 100 and
        /// the overflow is 20. Control 1 holds 30, so it drops to 10 and 20 is returned. Only the
        /// first control holding at least the overflow is reduced. If none holds that much, no
        /// amount changes, yet the full overflow is still returned.
        /// </summary>
        private int UpdateResourcesLimits(int addValue)
        {
            // LastOrDefault gives 0 for an empty threshold list.
            int dif = _guildViewModel.GuildExperienceInfo.LevelToExperience.LastOrDefault() -
                      _guildViewModel.GuildExperienceInfo.Experience;
            int allowedLimit = addValue - dif;
            int allowedLimitUsable = System.Math.Max(0, allowedLimit);

            foreach (var guildControl in _guildBonusControls)
            {
                if (allowedLimit > 0 && guildControl.CurrentValue >= allowedLimit)
                {
                    guildControl.SetValue(guildControl.CurrentValue - allowedLimit);
                    allowedLimit = 0;
                }
                // Every control is flagged once the pending amounts reach or pass the remaining
                // experience.
                guildControl.ReachedLimit = addValue >= dif;
            }
            return allowedLimitUsable;
        }

        private void OnGiveResourceClick(object sender, MouseEvent e)
        {
            // The pack is read before the amounts are zeroed, so the event carries what the lord
            // chose.
            DispatchEvent(new InvestResourcesEvent(GetAddition()));
            _guildGiveControl1.SetValue(0);
            _guildGiveControl2.SetValue(0);
            _guildGiveControl3.SetValue(0);
            UpdateExperienceBarAndLimits();
        }

        private void SetBuildingLevel(int level)
        {
            _buildingLevel = level;
            SetGuildLevels();
        }

        private void OnExpirienceChanged()
        {
            SetGuildLevels();
            UpdateExperienceBarAndLimits();
        }

        /// <summary>
        /// Sends the guild level list, the guild's current level and the building level to the
        /// bonus list.
        /// </summary>
        private void SetGuildLevels()
        {
            _guildBonusContainer.SetLevels(_guildViewModel.GuildLevels,_guildViewModel.GuildExperienceInfo.Level, _buildingLevel);
        }

        /// <summary>
        /// Resource1..3 follow controls 1..3, matching the faction resource order set in the
        /// identity handler.
        /// </summary>
        private ResourcePack GetAddition()
        {
            var result = new ResourcePack
            {
                Resource1 = _guildGiveControl1.CurrentValue,
                Resource2 = _guildGiveControl2.CurrentValue,
                Resource3 = _guildGiveControl3.CurrentValue
            };
            return result;
        }

        public void ProcessChanged(Entities.Buildings.Guild guildBuilding)
        {
            _guildProductionBlock.BuildingProcessChanged(guildBuilding);
        }

        /// <summary>
        /// Shows the production block while the building is processing and the coat of arms
        /// otherwise.
        /// </summary>
        public void BuildingChanged(Entities.Buildings.Guild guildBuilding)
        {
            SetBuildingLevel(guildBuilding.Level);
            _guildProductionBlock.Visible = guildBuilding.IsProcessing;
            _guildProductionGerb.Visible = !guildBuilding.IsProcessing;
            _guildProductionBlock.BuildingChanged(guildBuilding);
        }
    }
}
