/*
 * Shows the active hero's statistics panel: class, rank, level and experience bar, eight primary
 * stats with increase buttons, derived combat values, rating, budget, courage and development
 * points with a reset button. The constructor subscribes to view-model events, and
 * ActiveHeroParamsChanged drives OnActiveHeroParamsChanged, which fills the hero info and summary
 * texts and then calls ApplyStats. A Low/High combo box chooses whether the numbers come from the
 * hero's current HeroStats or HeroMaxLevelStats, and changing it redraws through the same
 * ApplyStats path. Hover tooltips read the same combo selection through HeroNameMap. Clicks are
 * not applied here; they become dispatched events (HeroStatButtonEvent, a ShowDialogEvent wrapping
 * ResetHeroStatsEvent, tooltip fill and visibility events) for handlers up the display tree.
 */
using System;
using Flash;
using Flash.Controls;
using FlashView.Controls.Heroes;
using FlashView.Events;
using FlashView.Utils;
using FlashView.Windows.DialogStates;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Models;
using ViewModel.NameMaps;

namespace FlashView.Controls.NewHeroManageControls
{
    /// <summary>
    /// Implementing IForceEventDispathcer lets outside code raise events from this panel through
    /// ForceDispatchEvent, so they are dispatched as if the panel had sent them.
    /// </summary>
    internal class StatisticPanel : Control, IForceEventDispathcer
    {
        /// <summary>
        /// The only bound control without an initializer; the constructor creates it because it
        /// needs the lord and events view models.
        /// </summary>
        [Bind("heroSkin")] 
        private readonly HeroSkinControl _heroSkin;

        /// <summary>
        /// Shows frame 1 for physical damage and frame 2 otherwise; its X is recomputed after every
        /// damage text update so it sits just right of the damage value.
        /// </summary>
        [Bind("dmgIcon")]
        private readonly Control _damageTypeIcon = new Control();

        [Bind("heroClass_txt")]
        private readonly TextField _txtHeroClass = new TextField();

        [Bind("heroRank_txt")]
        private readonly TextField _txtHeroRank = new TextField();

        [Bind("rankIconContainer")]
        private readonly RankIcon _icoRank = new RankIcon();

        [Bind("statHealth_mc")]
        private readonly StatisticTextWithBitmap _statHealth = new StatisticTextWithBitmap();

        [Bind("healthVal_txt")]
        private readonly TextField _txtHealthValue = new TextField { Align = TextAlignment.MiddleLeft };

        [Bind("statEnergy_mc")]
        private readonly StatisticTextWithBitmap _statEnergy = new StatisticTextWithBitmap();

        [Bind("energyVal_txt")]
        private readonly TextField _txtEnergyValue = new TextField { Align = TextAlignment.MiddleLeft };

        [Bind("statStrength_mc")]
        private readonly StatisticTextWithBitmap _statStrength = new StatisticTextWithBitmap();

        [Bind("strengthVal_txt")]
        private readonly TextField _txtStrengthValue = new TextField { Align = TextAlignment.MiddleLeft };

        [Bind("statIntelligence_mc")]
        private readonly StatisticTextWithBitmap _statIntellect = new StatisticTextWithBitmap();

        [Bind("intellectVal_txt")]
        private readonly TextField _txtIntellectValue = new TextField { Align = TextAlignment.MiddleLeft };

        /// <summary>
        /// Despite the field name, this row is labelled with and raises StatType.Agility.
        /// </summary>
        [Bind("statAgility_mc")]
        private readonly StatisticTextWithBitmap _statAttackSpeed = new StatisticTextWithBitmap();

        [Bind("attackspeedVal_txt")]
        private readonly TextField _txtAttackSpeedValue = new TextField { Align = TextAlignment.MiddleLeft };

        [Bind("statDexterity_mc")]
        private readonly StatisticTextWithBitmap _statDexterity = new StatisticTextWithBitmap();

        [Bind("dexterityVal_txt")]
        private readonly TextField _txtDexterityValue = new TextField { Align = TextAlignment.MiddleLeft };

        /// <summary>
        /// Despite the field name, this row is labelled with and raises StatType.Fortitude.
        /// </summary>
        [Bind("statFortitude_mc")]
        private readonly StatisticTextWithBitmap _statStamina = new StatisticTextWithBitmap();

        [Bind("staminaVal_txt")]
        private readonly TextField _txtStaminaValue = new TextField { Align = TextAlignment.MiddleLeft };

        [Bind("statWill_mc")]
        private readonly StatisticTextWithBitmap _statWill = new StatisticTextWithBitmap();

        [Bind("willVal_txt")]
        private readonly TextField _txtWillValue = new TextField { Align = TextAlignment.MiddleLeft };

        [Bind("rating_txt")]
        private readonly TextField _txtRating = new TextField();

        [Bind("ratingVal_txt")]
        private readonly TextField _txtRatingValue = new TextField();

        [Bind("budget_txt")]
        private readonly TextField _txtBudget = new TextField();

        [Bind("budgetVal_txt")]
        private readonly TextField _txtBudgetValue = new TextField();

        [Bind("bodr_txt")]
        private readonly TextField _txtCourage = new TextField();

        /// <summary>
        /// Filled with the hero's Energy and MaxEnergy joined by " / ", for example "40 / 100".
        /// </summary>
        [Bind("bodrVal_txt")]
        private readonly TextField _txtCourageValue = new TextField();

        [Bind("movespeed_txt")]
        private readonly TextField _txtMoveSpeed = new TextField();

        [Bind("movespeedVal_txt")]
        private readonly TextField _txtMoveSpeedValue = new TextField();

        [Bind("damage_txt")]
        private readonly TextField _txtDamage = new TextField();

        [Bind("damageVal_txt")]
        private readonly TextField _txtDamageValue = new TextField();

        [Bind("apm_txt")]
        private readonly TextField _txtAttackPerSec = new TextField();

        [Bind("apmVal_txt")]
        private readonly TextField _txtAttackPerSecValue = new TextField();

        [Bind("critChance_txt")]
        private readonly TextField _txtCritChanse = new TextField();

        [Bind("critChanceVal_txt")]
        private readonly TextField _txtCritChanseValue = new TextField();

        [Bind("punching_txt")]
        private readonly TextField _txtPunching = new TextField();

        [Bind("punchingVal_txt")]
        private readonly TextField _txtPunchingValue = new TextField();

        [Bind("phisicalRes_txt")]
        private readonly TextField _txtPhisicalResist = new TextField();

        [Bind("phisicalResVal_txt")]
        private readonly TextField _txtPhisicalResistValue = new TextField();

        [Bind("energyRes_txt")]
        private readonly TextField _txtSpiritResist = new TextField();

        [Bind("energyResVal_txt")]
        private readonly TextField _txtSpiritResistValue = new TextField();

        [Bind("devPoints_txt")]
        private readonly TextField _txtDevPoints = new TextField();

        [Bind("devPointsVal_txt")]
        private readonly TextField _txtDevPointsValue = new TextField();

        /// <summary>
        /// Enabled only when the lord can afford the hero's ResetStatsPrice and the hero has
        /// distributed points; UpdateControlsState recomputes this on hero changes and on lord
        /// resource updates.
        /// </summary>
        [Bind("resetPoints_btn")]
        private readonly Button _btnResetPoints = new Button();

        /// <summary>
        /// This and the seven increase buttons below are visible only while the active hero has
        /// development points; all eight share OnStatButtonClick.
        /// </summary>
        [Bind("healthInc_btn")]
        private readonly Button _btnHealthIncrease = new Button();

        [Bind("energyInc_btn")]
        private readonly Button _btnEnergyIncrease = new Button();

        [Bind("strengthInc_btn")]
        private readonly Button _btnStrengthIncrease = new Button();

        [Bind("intellectInc_btn")]
        private readonly Button _btnIntellectIncrease = new Button();

        [Bind("attackspeedInc_btn")]
        private readonly Button _btnAttackSpeedIncrease = new Button();

        [Bind("dexterityInc_btn")]
        private readonly Button _btnDexterityIncrease = new Button();

        [Bind("staminaInc_btn")]
        private readonly Button _btnStaminaIncrease = new Button();

        [Bind("willInc_btn")]
        private readonly Button _btnWillIncrease = new Button();

        [Bind("nextlevel_txt")]
        private readonly TextField _txtNextLevel = new TextField();

        [Bind("level_txt")]
        private readonly TextField _txtLevel = new TextField();

        /// <summary>
        /// Driven on a 0 to 100 scale by SetHeroInfo and reset to 0 when there is no active hero.
        /// </summary>
        [Bind("heroStatsXP_bar")]
        private readonly AnimatedProgressBar _heroXpBar = new AnimatedProgressBar();

        /// <summary>
        /// Low displays the hero's current HeroStats, High displays HeroMaxLevelStats; High is the
        /// default and is forced, with the box disabled, while the hero has development points.
        /// </summary>
        [Bind("combobox")] 
        private readonly ComboBox<LevelComboboxValue> _levelComboBox = new ComboBox<LevelComboboxValue>();

        [Bind("skinBack")] 
        private readonly MovieClip _skinBack = new MovieClip();

        [Bind("testItem_mc")] 
        private readonly MovieClip _testTalentsControl = new MovieClip();

        private readonly HeroesViewModel _heroes;

        private readonly LordViewModel _lord;
        private readonly TooltipResolver _tooltipResolver;
        private enum LevelComboboxValue
        {
            Low,
            High
        }

        /// <summary>
        /// Three view-model subscriptions: parameter changes redraw the whole panel, lord resource
        /// updates re-evaluate only the reset button, and active-hero switches refresh only the
        /// skin. The tooltip resolver and the skin control both receive the lord.
        /// </summary>
        public StatisticPanel(HeroesViewModel heroes, LordViewModel lord, EventsViewModel events)
        {
            _heroes = heroes;
            _lord = lord;
            _tooltipResolver = new TooltipResolver(_lord);
            _heroSkin = new HeroSkinControl(_lord, events);
            _testTalentsControl.Visible = false;
            _heroes.ActiveHeroParamsChanged += OnActiveHeroParamsChanged;
            _lord.ResourcesUpdated += UpdateControlsState;
            _heroes.ActiveHeroChanged += RefreshHeroSkin;
        }

        /// <summary>
        /// Runs base.Init first, then hides the panel, hides the increase buttons until a hero with
        /// points arrives, writes every static label once from localization, and attaches hover
        /// tooltips, button handlers and the combo box.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            Visible = false;

            _txtRatingValue.EnableFilters = false;

            _txtHealthValue.Align = TextAlignment.MiddleLeft;
            _txtEnergyValue.Align = TextAlignment.MiddleLeft;
            _txtStrengthValue.Align = TextAlignment.MiddleLeft;
            _txtIntellectValue.Align = TextAlignment.MiddleLeft;
            _txtAttackSpeedValue.Align = TextAlignment.MiddleLeft;
            _txtDexterityValue.Align = TextAlignment.MiddleLeft;
            _txtStaminaValue.Align = TextAlignment.MiddleLeft;
            _txtWillValue.Align = TextAlignment.MiddleLeft;

            _txtHeroRank.MultiLine = false;

            // The lambda runs at hover time, so the tooltip follows whichever hero is active then;
            // it yields an empty string when there is no hero or the hero has no rank description.
            _txtHeroRank.AddSystemTooltip(() => _heroes.ActiveHero != null && _heroes.ActiveHero.RankDescription != null ? 
                TooltipResolver.ResolveNameMapText(_heroes.ActiveHero.RankDescription.Tooltip, _heroes.ActiveHero.RankDescription) : string.Empty, this);

            // Buttons stay hidden until OnActiveHeroParamsChanged reports a hero with development
            // points.
            SetStatsButtonState(false);

            _txtRating.Text = UILocalization.TextResources.StatisticWindowRaiting;
            _txtBudget.Text = UILocalization.TextResources.StatisticWindowBudget;
            _txtCourage.Text = UILocalization.TextResources.StatisticWindowBodrost;

            _statHealth.Text(StatTypeNameConverter.GetNameWithDots(StatType.Health));
            _statEnergy.Text(StatTypeNameConverter.GetNameWithDots(StatType.Energy));
            _statStrength.Text(StatTypeNameConverter.GetNameWithDots(StatType.Strength));
            _statIntellect.Text(StatTypeNameConverter.GetNameWithDots(StatType.Intellect));
            _statAttackSpeed.Text(StatTypeNameConverter.GetNameWithDots(StatType.Agility));
            _statDexterity.Text(StatTypeNameConverter.GetNameWithDots(StatType.Dexterity));
            _statStamina.Text(StatTypeNameConverter.GetNameWithDots(StatType.Fortitude));
            _statWill.Text(StatTypeNameConverter.GetNameWithDots(StatType.Wil));

            _txtMoveSpeed.Text = StatTypeNameConverter.GetNameWithDots(StatType.MoveSpeed);

            _txtDamage.Text = UILocalization.TextResources.StatisticWindowDamage;
            _txtAttackPerSec.Text = UILocalization.TextResources.StatisticWindowAtackPerSecond;
            _txtCritChanse.Text = UILocalization.TextResources.StatisticWindowCritChance;
            _txtPunching.Text = UILocalization.TextResources.StatisticWindowPunching;
            _txtPhisicalResist.Text = UILocalization.TextResources.StatisticWindowPhisicalResistance;
            _txtSpiritResist.Text = UILocalization.TextResources.StatisticWindowSpiritResistance;
            _txtDevPoints.Text = UILocalization.TextResources.StatisticWindowDevelopingPoints;

            // UpdateDamageIconPosition places the damage-type icon from this field's measured
            // width.
            _txtDamageValue.AutoWidth = true;

            SubscribeToButtons();

            SubscribeForTooltips();

            _txtBudget.AddSystemTooltip(UILocalization.TextResources.TooltipForce, this);
            _txtBudgetValue.AddSystemTooltip(UILocalization.TextResources.TooltipForce, this);

            // Static font event: after a font reset the measured width of the damage text can
            // differ, so the icon placement is recomputed.
            FontStorage.FontsDataWasReseted += UpdateDamageIconPosition;

            _txtHeroClass.AddSystemTooltip(() => _heroes.ActiveHero == null ? string.Empty : _heroes.ActiveHero.ClassDescription, this);

            _levelComboBox.SetDownDirectionCombo();
            // High is added first, so it is the top entry of the downward list.
            _levelComboBox.AddElement(UILocalization.TextResources.HeroMangeWindowLevelComboboxHigh, LevelComboboxValue.High);
            _levelComboBox.AddElement(UILocalization.TextResources.HeroMangeWindowLevelComboboxLow, LevelComboboxValue.Low);
            // The ValueChanged handler is attached only after this assignment, so the initial
            // selection cannot reach ApplyStats.
            _levelComboBox.SelectedElement = LevelComboboxValue.High;
            
            // Each selection change redraws the stat values from the chosen stats set; the
            // tooltips also pick the new selection up on their next hover.
            _levelComboBox.ValueChanged += obj =>
            {
                ApplyStats(_heroes.ActiveHero);
            };

            // GetPointsTooltip is passed as a delegate and evaluated on each hover, so the text
            // tracks the current point counts.
            _txtDevPoints.AddSystemTooltip(GetPointsTooltip, this);
            _txtDevPointsValue.AddSystemTooltip(GetPointsTooltip, this);
        }

        /// <summary>
        /// Public, and also attached to ActiveHeroChanged in the constructor; passes the current
        /// active hero, which may be null.
        /// </summary>
        public void RefreshHeroSkin()
        {
            _heroSkin.SetHero(_heroes.ActiveHero);
        }

        /// <summary>
        /// Each label and its value field share one tooltip; the damage icon has no value partner,
        /// so it passes null.
        /// </summary>
        private void SubscribeForTooltips()
        {
            SubscribecontrolForStat(_statHealth.TextField, _txtHealthValue, h => h.GetStatTooltipText(StatType.Health));
            SubscribecontrolForStat(_statEnergy.TextField, _txtEnergyValue, h => h.GetStatTooltipText(StatType.Energy));

            SubscribecontrolForStat(_statStrength.TextField, _txtStrengthValue, h => h.GetStatTooltipText(StatType.Strength));
            SubscribecontrolForStat(_statIntellect.TextField, _txtIntellectValue, h => h.GetStatTooltipText(StatType.Intellect));
            SubscribecontrolForStat(_statAttackSpeed.TextField, _txtAttackSpeedValue, h => h.GetStatTooltipText(StatType.Agility));
            SubscribecontrolForStat(_statDexterity.TextField, _txtDexterityValue, h => h.GetStatTooltipText(StatType.Dexterity));
            SubscribecontrolForStat(_statWill.TextField, _txtWillValue, h => h.GetStatTooltipText(StatType.Wil));
            SubscribecontrolForStat(_statStamina.TextField, _txtStaminaValue, h => h.GetStatTooltipText(StatType.Fortitude));

            SubscribecontrolForStat(_txtMoveSpeed, _txtMoveSpeedValue, h => h.GetStatTooltipText(StatType.MoveSpeed));

            SubscribecontrolForStat(_txtDamage, _txtDamageValue, h => h.GetStatTooltipText(DerivativeStatType.Damage));
            SubscribecontrolForStat(_damageTypeIcon, null, h => h.GetStatTooltipText(DerivativeStatType.Damage));
            SubscribecontrolForStat(_txtAttackPerSec, _txtAttackPerSecValue, h => h.GetStatTooltipText(DerivativeStatType.APM));
            SubscribecontrolForStat(_txtCritChanse, _txtCritChanseValue, h => h.GetStatTooltipText(DerivativeStatType.CriticalChance));
            SubscribecontrolForStat(_txtPunching, _txtPunchingValue, h => h.GetStatTooltipText(DerivativeStatType.Bash));
            SubscribecontrolForStat(_txtPhisicalResist, _txtPhisicalResistValue, h => h.GetStatTooltipText(DerivativeStatType.PhisicalDefence));
            SubscribecontrolForStat(_txtSpiritResist, _txtSpiritResistValue, h => h.GetStatTooltipText(DerivativeStatType.SpiritDefence));
        }

        /// <summary>
        /// Attaches shared hover handlers to a label and, when given, its value field. On hover the
        /// tooltip template comes from the active hero's current HeroStats; if it is empty nothing
        /// is shown. Otherwise a HeroNameMap built for the combo selection fills the template, and
        /// a show event follows. Mouse-out rechecks the same conditions, so a hide event is sent
        /// only where a show could have been. Does nothing when desc is null.
        /// </summary>
        private void SubscribecontrolForStat(InteractiveObject desc, InteractiveObject value, Func<HeroStats, string> getTooltip)
        {
            if (desc == null)
                return;

            var overAction = new Action<InteractiveObject>(obj =>
            {
                if (_heroes == null || _heroes.ActiveHero == null)
                    return;

                var tooltipText = getTooltip(_heroes.ActiveHero.HeroStatsContainer.HeroStats);
                if (string.IsNullOrEmpty(tooltipText))
                    return;

                // The second argument is true exactly when the combo box shows Low.
                var nameMap = new HeroNameMap(_heroes.ActiveHero, _levelComboBox.SelectedElement == LevelComboboxValue.Low);
                // Content is filled before the tooltip is made visible, so it never appears with
                // stale text.
                DispatchEvent(new DynamicTooltipFillEvent(nameMap, tooltipText));
                DispatchEvent(new VisibilityTooltipEvent(true, obj));
            });

            var outAction = new Action<InteractiveObject>(obj =>
            {
                if (_heroes == null || _heroes.ActiveHero == null)
                    return;

                var tooltipText = getTooltip(_heroes.ActiveHero.HeroStatsContainer.HeroStats);
                if (string.IsNullOrEmpty(tooltipText))
                    return;

                DispatchEvent(new VisibilityTooltipEvent(false, obj));
            });

            var tempDescription = desc;
            desc.MouseOver += (s, e) => overAction(tempDescription);
            desc.MouseOut += (s, e) => outAction(tempDescription);

            if (value == null)
                return;

            // Hovering the value anchors the tooltip to the label control (tempDescription), so
            // both positions show the same tooltip at the same place.
            value.MouseOver += (s, e) => overAction(tempDescription);
            value.MouseOut += (s, e) => outAction(tempDescription);
        }

        /// <summary>
        /// The eight increase buttons share one handler that tells them apart by sender; the reset
        /// button has its own click and hover handlers.
        /// </summary>
        private void SubscribeToButtons()
        {
            _btnDexterityIncrease.Click += OnStatButtonClick;
            _btnWillIncrease.Click += OnStatButtonClick;
            _btnStrengthIncrease.Click += OnStatButtonClick;
            _btnStaminaIncrease.Click += OnStatButtonClick;
            _btnIntellectIncrease.Click += OnStatButtonClick;
            _btnHealthIncrease.Click += OnStatButtonClick;
            _btnEnergyIncrease.Click += OnStatButtonClick;
            _btnAttackSpeedIncrease.Click += OnStatButtonClick;

            _btnResetPoints.Click += OnResetPointsClicked;
            _btnResetPoints.MouseOver += OnResetMouseOver;
            _btnResetPoints.MouseOut += OnResetMouseOut;
        }

        /// <summary>
        /// With no active hero, only the class, rank, level texts and the XP bar are cleared; stat
        /// values, rating, budget, courage and point counts keep their last text. With a hero, the
        /// order is: combo lock, reset button state, hero info, summary values, stats, point count,
        /// increase buttons.
        /// </summary>
        private void OnActiveHeroParamsChanged()
        {
            if (_heroes.ActiveHero == null)
            {
                _txtHeroClass.Text = string.Empty;
                _txtHeroRank.Text = string.Empty;
                _txtLevel.Text = string.Empty;
                _txtNextLevel.Text = string.Empty;
                _heroXpBar.TooltipText = string.Empty;
                _heroXpBar.Value = 0;
                _heroXpBar.StopChildren();
                return;
            }

            var hasDevPoints = _heroes.ActiveHero.AllDevPoints > 0;

            // Forced to High before ApplyStats below, so while points remain the panel always
            // shows max-level stats and the user cannot switch.
            if (hasDevPoints)
                _levelComboBox.SelectedElement = LevelComboboxValue.High;

            _levelComboBox.Enabled = !hasDevPoints;

            UpdateControlsState();

            SetHeroInfo(_heroes.ActiveHero);

            // The int cast drops any fraction, for example a rating of 1234.9 shows as "1234".
            _txtRatingValue.Text = ((int)_heroes.ActiveHero.Raiting).ToString();
            _txtBudgetValue.Text = _heroes.ActiveHero.Force.ToString();
            _txtCourageValue.Text = _heroes.ActiveHero.Energy + " / " + _heroes.ActiveHero.MaxEnergy;

            ApplyStats(_heroes.ActiveHero);

            _txtDevPointsValue.Text = _heroes.ActiveHero.AllDevPoints.ToString();

            SetStatsButtonState(hasDevPoints);
        }

        /// <summary>
        /// Picks HeroStats for Low and HeroMaxLevelStats for High; if the chosen set is null the
        /// previously shown values stay. Needs a non-null hero, because it reads its stats
        /// container directly.
        /// </summary>
        private void ApplyStats(Hero hero)
        {
            var stats = _levelComboBox.SelectedElement == LevelComboboxValue.Low ? hero.HeroStatsContainer.HeroStats : hero.HeroStatsContainer.HeroMaxLevelStats;
            if (stats == null)
                return;

            ApplyStats(stats);
        }

        /// <summary>
        /// Numbers come from the given stats, but the important-stat highlights and the damage icon
        /// frame come from _heroes.ActiveHero, whichever set was passed in.
        /// </summary>
        private void ApplyStats(HeroStats heroStats)
        {
            _txtHealthValue.Text = heroStats.Round(StatType.Health).ToString();
            _txtEnergyValue.Text = heroStats.Round(StatType.Energy).ToString();
            _txtStrengthValue.Text = heroStats.Round(StatType.Strength).ToString();
            _txtIntellectValue.Text = heroStats.Round(StatType.Intellect).ToString();
            _txtAttackSpeedValue.Text = heroStats.Round(StatType.Agility).ToString();
            _txtDexterityValue.Text = heroStats.Round(StatType.Dexterity).ToString();
            _txtStaminaValue.Text = heroStats.Round(StatType.Fortitude).ToString();
            _txtWillValue.Text = heroStats.Round(StatType.Wil).ToString();
            _txtMoveSpeedValue.Text = heroStats.Round(StatType.MoveSpeed).ToString();

            _statHealth.IsImportant = _heroes.ActiveHero.IsImportant(StatType.Health);
            _statEnergy.IsImportant = _heroes.ActiveHero.IsImportant(StatType.Energy);
            _statStrength.IsImportant = _heroes.ActiveHero.IsImportant(StatType.Strength);
            _statIntellect.IsImportant = _heroes.ActiveHero.IsImportant(StatType.Intellect);
            _statAttackSpeed.IsImportant = _heroes.ActiveHero.IsImportant(StatType.Agility);
            _statDexterity.IsImportant = _heroes.ActiveHero.IsImportant(StatType.Dexterity);
            _statStamina.IsImportant = _heroes.ActiveHero.IsImportant(StatType.Fortitude);
            _statWill.IsImportant = _heroes.ActiveHero.IsImportant(StatType.Wil);

            // Shown as whole numbers "min - max"; the custom "0" format rounds, so 12.4 and 18.6
            // give "12 - 19". Formatting uses the current culture.
            _txtDamageValue.Text = string.Format("{0:0} - {1:0}", heroStats[DerivativeStatType.DamageMin],
                        heroStats[DerivativeStatType.Damage]);

            // Keeps one to two decimals, for example 1.256 gives "1.26" and 1.5 gives "1.5".
            _txtAttackPerSecValue.Text = string.Format("{0:0.0#}", heroStats[DerivativeStatType.APM]);
            // Critical chance is printed as it is stored, while the three values below are
            // fractions scaled by 100, for example a Bash of 0.153 gives "15%".
            _txtCritChanseValue.Text = string.Format("{0:0}%", heroStats[DerivativeStatType.CriticalChance]);
            _txtPunchingValue.Text = string.Format("{0:0}%", heroStats[DerivativeStatType.Bash] * 100f);
            _txtPhisicalResistValue.Text = string.Format("{0:0}%", heroStats[DerivativeStatType.PhisicalDefence] * 100f);
            _txtSpiritResistValue.Text = string.Format("{0:0}%", heroStats[DerivativeStatType.SpiritDefence] * 100f);

            // Set before UpdateDamageIconPosition so the icon width used there belongs to the
            // frame being shown.
            _damageTypeIcon.GotoAndStop(_heroes.ActiveHero.IsPhysicalDamage ? 1 : 2);
            UpdateDamageIconPosition();
        }

        private void UpdateDamageIconPosition()
        {
            // Places the icon after the damage text plus an eighth of the icon's width, for
            // example a text at X 100 with width 60 and an icon 16 wide gives X 162.
            _damageTypeIcon.X = _txtDamageValue.X + _txtDamageValue.TextFieldViewData.Width + _damageTypeIcon.Width / 8f;
        }

        /// <summary>
        /// Level labels show PrevLevel and NextLevel. The bar is full with a max-level tooltip once
        /// Experience reaches ExpNextLevel; otherwise it shows progress between the two thresholds,
        /// for example previous 1000, next 2000 and experience 1500 give 100 * 500 / 1000 = 50.
        /// </summary>
        private void SetHeroInfo(Hero hero)
        {
            _txtHeroClass.Text = hero.ClassName;

            SetHeroRank(hero);
            _txtLevel.Text = hero.PrevLevel.ToString();
            _txtNextLevel.Text = hero.NextLevel.ToString();

            if (hero.Experience >= hero.ExpNextLevel)
            {
                _heroXpBar.TooltipText = UILocalization.TextResources.TooltipHeroManageWindowMaxHeroLevelReached;

                _heroXpBar.Value = 100;
            }
            else
            {
                _heroXpBar.TooltipText = string.Format("{0}/{1}", hero.Experience, hero.ExpNextLevel);

                // Equal thresholds would make the divisor below zero, so the bar shows 0 instead.
                if (hero.ExpNextLevel == hero.ExpPrevLevel)
                {
                    _heroXpBar.Value = 0;
                }
                else
                {
                    _heroXpBar.Value = 100 * (hero.Experience - hero.ExpPrevLevel) / (hero.ExpNextLevel - hero.ExpPrevLevel);
                }
            }

            // Runs in both branches after the value is set.
            _heroXpBar.StopChildren();
        }

        /// <summary>
        /// Leaves the button's enabled state unchanged when there is no active hero.
        /// </summary>
        private void UpdateControlsState()
        {
            if (_heroes.ActiveHero == null)
                return;

            _btnResetPoints.Enabled = _lord.CanBuy(_heroes.ActiveHero.ResetStatsPrice) && _heroes.ActiveHero.IsAnyDistrubutedPoints;
        }

        /// <summary>
        /// Shows or hides all eight increase buttons together. When shown, each button's child
        /// clips are started and then the button's own Stop is called; when hidden, neither call is
        /// made.
        /// </summary>
        private void SetStatsButtonState(bool isOn)
        {
            _btnHealthIncrease.Visible = isOn;
            _btnEnergyIncrease.Visible = isOn;
            _btnStrengthIncrease.Visible = isOn;
            _btnIntellectIncrease.Visible = isOn;
            _btnAttackSpeedIncrease.Visible = isOn;
            _btnDexterityIncrease.Visible = isOn;
            _btnStaminaIncrease.Visible = isOn;
            _btnWillIncrease.Visible = isOn;

            if (!isOn)
                return;

            _btnHealthIncrease.PlayChildren();
            _btnEnergyIncrease.PlayChildren();
            _btnStrengthIncrease.PlayChildren();
            _btnIntellectIncrease.PlayChildren();
            _btnAttackSpeedIncrease.PlayChildren();
            _btnDexterityIncrease.PlayChildren();
            _btnStaminaIncrease.PlayChildren();
            _btnWillIncrease.PlayChildren();

            _btnHealthIncrease.Stop();
            _btnEnergyIncrease.Stop();
            _btnStrengthIncrease.Stop();
            _btnIntellectIncrease.Stop();
            _btnAttackSpeedIncrease.Stop();
            _btnDexterityIncrease.Stop();
            _btnStaminaIncrease.Stop();
            _btnWillIncrease.Stop();
        }

        /// <summary>
        /// Maps the clicking button to its stat; the checks are independent, and a sender that
        /// matches none still dispatches with StatType.None. The event carries the active hero and
        /// performs no change itself.
        /// </summary>
        private void OnStatButtonClick(object sender, MouseEvent e)
        {
            var statType = StatType.None;

            if (sender == _btnDexterityIncrease)
                statType = StatType.Dexterity;
            if (sender == _btnWillIncrease)
                statType = StatType.Wil;
            if (sender == _btnStrengthIncrease)
                statType = StatType.Strength;
            if (sender == _btnStaminaIncrease)
                statType = StatType.Fortitude;
            if (sender == _btnIntellectIncrease)
                statType = StatType.Intellect;
            if (sender == _btnHealthIncrease)
                statType = StatType.Health;
            if (sender == _btnEnergyIncrease)
                statType = StatType.Energy;
            if (sender == _btnAttackSpeedIncrease)
                statType = StatType.Agility;

            DispatchEvent(new HeroStatButtonEvent(_heroes.ActiveHero, statType));
        }

        public void ForceDispatchEvent<T>(T evt) where T : Event
        {
            DispatchEvent(evt);
        }

        /// <summary>
        /// Hides unconditionally, even when the matching mouse-over returned without showing
        /// anything.
        /// </summary>
        private void OnResetMouseOut(object sender, MouseEvent e)
        {
            DispatchEvent(new VisibilityTooltipEvent(false, _btnResetPoints));
        }

        /// <summary>
        /// No tooltip when there is no hero or no current stats. Without distributed points it
        /// shows only the no-points text; otherwise the reset text, plus a matchmaking notice when
        /// the hero is in matchmaking. The reset price is merged in by ResolveResourcePack, then
        /// fill precedes show.
        /// </summary>
        private void OnResetMouseOver(object sender, MouseEvent e)
        {
            if (_heroes.ActiveHero == null || _heroes.ActiveHero.HeroStatsContainer.HeroStats == null)
                return;

            string tooltip;

            if (!_heroes.ActiveHero.IsAnyDistrubutedPoints)
                tooltip = UILocalization.TextResources.TooltipStatisticWindowThereIsNoDevPoints;
            else
                tooltip = UILocalization.TextResources.TooltipStatisticWindowResetButton +
                          (_heroes.ActiveHero.InMatchmaking ? UILocalization.TextResources.TooltipStatisticWindowHeroInMatchmacking : string.Empty);

            var tooltipText = _tooltipResolver.ResolveResourcePack(_heroes.ActiveHero.ResetStatsPrice, tooltip);


            DispatchEvent(new SystemTooltipFillEvent(tooltipText));
            DispatchEvent(new VisibilityTooltipEvent(true, _btnResetPoints));
        }


        /// <summary>
        /// Returns empty for no hero or for zero or negative AllDevPoints; otherwise fills the
        /// localized template with DevPoints and GuildDevPoints as its first and second arguments.
        /// </summary>
        public string GetPointsTooltip()
        {
            if (_heroes.ActiveHero == null || _heroes.ActiveHero.AllDevPoints <= 0)
                return string.Empty;

            return string.Format(UILocalization.TextResources.TooltipStatisticWindowDevPoints, _heroes.ActiveHero.DevPoints, _heroes.ActiveHero.GuildDevPoints);
        }

        /// <summary>
        /// Does not reset directly: it asks in a Yes/No dialog whose message includes the reset
        /// price, and only the confirm callback dispatches ResetHeroStatsEvent. The callback reads
        /// _heroes.ActiveHero when the user confirms, not when the dialog opened.
        /// </summary>
        private void OnResetPointsClicked(object sender, MouseEvent e)
        {
            var dialogCallback = new Action(() => DispatchEvent(new ResetHeroStatsEvent(_heroes.ActiveHero)));
            string message = _tooltipResolver.ResolveResourcePack(_heroes.ActiveHero.ResetStatsPrice, UILocalization.TextResources.StatisticWindowResetStats);

            DispatchEvent(new ShowDialogEvent(new YesNoDialogState(message, dialogCallback), WindowManager.WindowPriority.Important));
        }

        /// <summary>
        /// Makes the rating label and value visible on each refresh. The rank text is empty when
        /// the hero has no rank description, and the rank icon receives that description even when
        /// it is null.
        /// </summary>
        private void SetHeroRank(Hero hero)
        {
            _txtRating.Visible = true;
            _txtRatingValue.Visible = true;

            _txtHeroRank.Text = hero.RankDescription != null ? hero.RankDescription.Name : string.Empty;
            _icoRank.SetRank(hero.RankDescription);
        }


    }
}
