/*
 * Bottom-anchored main panel that shows the lord's name, avatar, level, experience progress and
 * premium badge, and turns button clicks into dispatched events. The constructor subscribes to
 * LordViewModel updates and wires the button handlers. Init then sets tooltips, click sounds and
 * the avatar fallback, and subscribes to full-screen changes. The Hero, Build, Friends and Chat
 * buttons do not check themselves on click; code outside this widget sets their checked and
 * blinking state through SetWindowButtonState. Tournament mode from the lord config keeps Build
 * disabled, and EnableZoomButtons saves and later restores the zoom buttons' enabled state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Flash;
using Flash.Controls;
using Flash.Utils;
using FlashView.Controls;
using FlashView.Events;
using FlashView.Events.UIEvents;
using FlashView.Utils;
using FlashView.Windows;
using FlashView.Widgets;
using Render;
using UILocalization;
using ViewModel.Entities;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Models;

namespace FlashView.Widgets
{
    internal class MainWidget : Widget, IForceEventDispathcer
    {
        /// <summary>
        /// Fallback image used when the model has no avatar URL and when the avatar image fails to
        /// load.
        /// </summary>
        private const string UNKNOWN_MAIN_AVATAR = "UI/Textures/UnknownMain";

        #region Binds

        [Bind("zoomIn_btn")] private readonly Button _btnZoomIn = new Button();

        [Bind("zoomOut_btn")] private readonly Button _btnZoomOut = new Button();

        [Bind("fullScreen_tb")] private readonly ToggleButton _tbFullScreen = new ToggleButton();

        [Bind("hero_tb")] private readonly AnimatedToggleButton _tbHero = new AnimatedToggleButton();

        [Bind("build_tb")] private readonly AnimatedToggleButton _tbBuild = new AnimatedToggleButton();

        [Bind("friends_tb")] private readonly AnimatedToggleButton _tbFriends = new AnimatedToggleButton();

        [Bind("chat_tb")] private readonly AnimatedToggleButton _tbChat = new AnimatedToggleButton();

        [Bind("name_txt")] private readonly TextField _txtUserName = new TextField();
        /// <summary>
        /// UserName reads and writes through this wrapper rather than the raw field, so the text
        /// shown in _txtUserName can differ from UserName; the name tooltip in Init depends on that
        /// difference.
        /// </summary>
        private readonly FormatedTextField _formattedUserName;

        [Bind("playerAvatar_mcz")] private readonly ImageBox _imgUserAvatar = new ImageBox();

        [Bind("premiumIcon_mc")]
        private readonly FlashView.Controls.Premium.PremiumIconAvatar _premiumIcon = new FlashView.Controls.Premium.PremiumIconAvatar();

        [Bind("level_txt")] private readonly TextField _txtUserLevel = new TextField();

        [Bind("xp_bar")] private readonly ProgressBar _barLevel = new ProgressBar();

        [Bind("inv_tb")] private readonly Button _tbInventory = new Button();

        [Bind("esc_btn")] private readonly Button _btnEsc = new Button();

        [Bind("mainPanelBack_img")] private readonly Control _back = new Control();

        [Bind("rating")] private readonly Control _icoRating = new Control();

        #endregion

        private readonly LordViewModel _lordViewModel;

        /// <summary>
        /// Filled in the constructor with exactly four entries (Hero, Build, Friends, Chat);
        /// SetWindowButtonState indexes it directly, so any other MainPanelType throws
        /// KeyNotFoundException.
        /// </summary>
        private Dictionary<MainPanelType, AnimatedToggleButton> _windowButtons = new Dictionary<MainPanelType, AnimatedToggleButton>();

        private int _level;

        /// <summary>
        /// Last value passed to EnableZoomButtons; it starts true, so a first call with true
        /// returns at once.
        /// </summary>
        private bool _currentZoomButtonState = true;

        /// <summary>
        /// Cached from LordConfig in OnLordConfigChanged and ANDed into the BuildEnabled setter.
        /// </summary>
        private bool _isTournamentMode;

        /// <summary>
        /// A single shared slot: it holds the hovered button's original child index between
        /// MouseOver and MouseOut.
        /// </summary>
        private int _lastButtonIndex;

        /// <summary>
        /// Enabled state of each zoom button captured when EnableZoomButtons(false) disabled them,
        /// put back by EnableZoomButtons(true).
        /// </summary>
        private bool _zoomInCurState;
        private bool _zoomOutCurState;

        public MainWidget(LordViewModel lordViewModel)
        {
            _lordViewModel = lordViewModel;

            _formattedUserName = new FormatedTextField(_txtUserName, 2, this);

            _lordViewModel.IdentityUpdated += OnIdentityUpdate;
            _lordViewModel.RPGUpdated += OnRPGUpdate;
            _lordViewModel.LordConfig.Changed += c => OnLordConfigChanged();
            _lordViewModel.PremiumInfo.Changed += UpdatePremium;
            _btnZoomIn.Click += OnZoomIn;
            _btnZoomOut.Click += OnZoomOut;
            _tbFullScreen.Click += OnFullScreen;
            _tbHero.Click += OnHero;
            // With AutoCheck off, a click only dispatches a MainPanelEvent and the checked state
            // changes only through SetWindowButtonState.
            _tbHero.AutoCheck = false;
            _windowButtons[MainPanelType.Hero] = _tbHero;
            _tbBuild.Click += OnBuildClick;
            _tbBuild.AutoCheck = false;
            _windowButtons[MainPanelType.Build] = _tbBuild;
            _tbFriends.Click += OnFriendsClick;
            _tbFriends.AutoCheck = false;
            _windowButtons[MainPanelType.Friends] = _tbFriends;
            _tbChat.Click += OnChatClick;
            _tbChat.AutoCheck = false;
            _windowButtons[MainPanelType.Chat] = _tbChat;
            _tbInventory.Click += Inventory_Click;
            _btnEsc.Click += OnEsc;
            // An empty sound name turns off the click sound for these two buttons; the four panel
            // buttons get "UiOpenSmall" in Init.
            _tbInventory.ClickSound = string.Empty;
            _btnEsc.ClickSound = string.Empty;
            // Hovering raises the button to the top of the child list, and leaving restores its
            // place (see button_MouseOver and button_MouseOut).
            _tbHero.MouseOver += button_MouseOver;
            _tbBuild.MouseOver += button_MouseOver;
            _tbFriends.MouseOver += button_MouseOver;
            _tbChat.MouseOver += button_MouseOver;
            _tbHero.MouseOut += button_MouseOut;
            _tbBuild.MouseOut += button_MouseOut;
            _tbFriends.MouseOut += button_MouseOut;
            _tbChat.MouseOut += button_MouseOut;
        }

        #region Public properties

        public string UserName
        {
            get
            {
                return _formattedUserName.Text;
            }
            set
            {
                _formattedUserName.Text = value;
            }
        }

        public string UserAvatar
        {
            get { return _imgUserAvatar.Image; }
            set { _imgUserAvatar.Image = value; }
        }

        public int Level
        {
            get { return _level; }
            set
            {
                _level = value;
                _txtUserLevel.Text = _level.ToString();
            }
        }

        public int LevelProgress
        {
            get { return _barLevel.Value; }
            set { _barLevel.Value = value; }
        }

        public bool FullScreenEnabled
        {
            get { return _tbFullScreen.Enabled; }
            set { _tbFullScreen.Enabled = value; }
        }

        public bool ZoomInEnabled
        {
            get { return _btnZoomIn.Enabled; }
            set { _btnZoomIn.Enabled = value; }
        }

        public bool ZoomOutEnabled
        {
            get { return _btnZoomOut.Enabled; }
            set { _btnZoomOut.Enabled = value; }
        }

        public bool HeroEnabled
        {
            get { return _tbHero.Enabled; }
            set { _tbHero.Enabled = value; }
        }

        public bool HeroChecked
        {
            get { return _tbHero.Checked; }
            set { _tbHero.Checked = value; }
        }

        public bool BuildEnabled
        {
            get { return _tbBuild.Enabled; }
            // Tournament mode overrides the caller, so setting true while _isTournamentMode is set
            // still leaves Build disabled.
            set { _tbBuild.Enabled = value && !_isTournamentMode; }
        }

        public bool FriendsEnabled
        {
            get { return _tbFriends.Enabled; }
            set { _tbFriends.Enabled = value; }
        }

        public bool ChatEnabled
        {
            get { return _tbChat.Enabled; }
            set { _tbChat.Enabled = value; }
        }

        #endregion

        protected override void Init()
        {
            base.Init();

            // The tooltip is empty when the shown text equals the full name and shows the full
            // UserName only when the two differ.
            _txtUserName.AddSystemTooltip(() => UserName == _txtUserName.Text ? string.Empty : UserName, this);

            _tbInventory.Enabled = false;
            _back.MouseEnabled = false;

            _btnZoomIn.TooltipText = TextResources.TooltipMainPanelZoomInBtn;
            _btnZoomOut.TooltipText = TextResources.TooltipMainPanelZoomOutBtn;
            _tbInventory.TooltipText = TextResources.TooltipMainPanelInventoryBtn;
            // The tooltip names the action of the next click: when the castle is already full
            // screen it offers the windowed mode.
            _tbFullScreen.TooltipText = PerformanceController.FullScreenCastle ? TextResources.TooltipMainPanelZoomWindowScreenBtn : TextResources.TooltipMainPanelZoomFullScreenBtn;
            _tbFullScreen.Checked = PerformanceController.FullScreenCastle;
            PerformanceController.FullScreenChanged += OnFullScreenChanged;
            _btnEsc.TooltipText = TextResources.TooltipMainPanelEscBtn;
            _tbBuild.TooltipText = TextResources.TooltipMainPanelConstructionPanelBtn;
            _tbHero.TooltipText = TextResources.TooltipMainPanelHeroPanelBtn;
            _tbFriends.TooltipText = TextResources.TooltipMainPanelFriendsPanelBtn;
            _tbChat.TooltipText = TextResources.TooltipMainPanelChatPanelBtn;

            _imgUserAvatar.SetImageSize(64, 64);
            _imgUserAvatar.SizeMode = ImageSizeMode.Stretch;
            // On a load error the fallback path is assigned, so an unreachable avatar URL leaves
            // the placeholder visible.
            _imgUserAvatar.OnError += (s, a) => _imgUserAvatar.Image = UNKNOWN_MAIN_AVATAR;
            UserAvatar = UNKNOWN_MAIN_AVATAR;

            _txtUserName.AutoHeight = true;
            _txtUserName.Align = TextAlignment.MiddleCenter;

            _tbBuild.ClickSound = "UiOpenSmall";
            _tbChat.ClickSound = "UiOpenSmall";
            _tbFriends.ClickSound = "UiOpenSmall";
            _tbHero.ClickSound = "UiOpenSmall";

            // The rating is floored before display, for example 123.9 shows as 123; the icon
            // starts hidden.
            _icoRating.AddSystemTooltip(() => TextResources.LordRating + (int)Math.Floor(_lordViewModel.LordStats.Raiting), this);
            _icoRating.Visible = false;

            UpdatePremium();
            // A second identity subscription: UpdatePremium reads Fraction, so the premium badge
            // is refreshed whenever identity changes as well as when PremiumInfo changes.
            _lordViewModel.IdentityUpdated += UpdatePremium;
        }

        private void OnLordConfigChanged()
        {
            _isTournamentMode = _lordViewModel.LordConfig.IsTournamentMode;
            // The flag is written straight to the button, so leaving tournament mode re-enables
            // Build even if BuildEnabled was last set to false.
            _tbBuild.Enabled = !_isTournamentMode;
        }

        private void OnIdentityUpdate()
        {
            UserName = _lordViewModel.UserName;
            // A null or empty avatar URL falls back to the placeholder instead of clearing the
            // image.
            var avataUrl = string.IsNullOrEmpty(_lordViewModel.AvatarImage) ? UNKNOWN_MAIN_AVATAR : _lordViewModel.AvatarImage;
            UserAvatar = avataUrl;
        }

        private void OnRPGUpdate()
        {
            Level = _lordViewModel.Level;
            UpdateLevelProgress(_lordViewModel.LevelProgressStart, _lordViewModel.LevelProgressCurrent, _lordViewModel.LevelProgressMax);
        }

        private void UpdatePremium()
        {
            // The faction and timer are updated only while premium is active; an inactive premium
            // just hides the icon.
            _premiumIcon.Visible = _lordViewModel.PremiumInfo.IsActive;
            if (!_premiumIcon.Visible)
                return;

            _premiumIcon.SwitchToFaction(_lordViewModel.Fraction);
            _premiumIcon.SetTiming(_lordViewModel.PremiumInfo.ActiveUntill);
        }

        public void SetWindowButtonState(MainPanelType type, bool isChecked)
        {
            SetWindowButtonState(type, isChecked, false);
        }

        public void SetWindowButtonState(MainPanelType type, bool isChecked, bool blink)
        {
            // Each call sets both checked and blink, so the two-argument overload also stops any
            // blinking.
            _windowButtons[type].Checked = isChecked;

            _windowButtons[type].ShowBlinkin(blink);
        }

        /// <summary>
        /// Progress is the percentage of the way from start to max, computed with integer division.
        /// For example, start 100, current 150 and max 300 give 100*50/200 = 25. Any current at or
        /// above max shows 100 and the maximum-level tooltip.
        /// </summary>
        public void UpdateLevelProgress(int start, int current, int max)
        {
            if (current >= max)
            {
                LevelProgress = 100;
                _barLevel.TooltipText = TextResources.TooltipMainPanelMaximumLevelReached;
            }
            else
            {
                // The tooltip shows the absolute current and max values, not the offset from
                // start, so it reads "150/300" in the example above.
                _barLevel.TooltipText = string.Format("{0}/{1}", current, max);
                // When max equals start the span is zero, so progress is set to 0 to avoid
                // dividing by zero.
                if (max == start) LevelProgress = 0;
                else LevelProgress = 100*(current - start)/(max - start);
            }
        }

        protected override void OnLayout(int width, int height)
        {
            // The panel is pinned to the left edge with its bottom on the bottom of the layout
            // area; width is ignored.
            X = 0;
            Y = height - Height;
        }

        private void OnZoomIn(object sender, MouseEvent e)
        {
            DispatchEvent(new ZoomInEvent());
        }

        private void OnZoomOut(object sender, MouseEvent e)
        {
            DispatchEvent(new ZoomOutEvent());
        }

        private void OnFullScreen(object sender, MouseEvent e)
        {
            // This toggles the setting, applies it and persists it. The button's Checked state and
            // tooltip are updated in OnFullScreenChanged, which Init subscribed to
            // FullScreenChanged.
            PerformanceController.FullScreenCastle = !PerformanceController.FullScreenCastle;
            PerformanceController.ApplySettings();
            PerformanceController.SaveSettings();
        }

        private void OnHero(object sender, MouseEvent e)
        {
            DispatchEvent(new MainPanelEvent(MainPanelType.Hero));
        }

        private void OnBuildClick(object sender, MouseEvent e)
        {
            DispatchEvent(new MainPanelEvent(MainPanelType.Build));
        }

        private void OnFriendsClick(object sender, MouseEvent e)
        {
            DispatchEvent(new MainPanelEvent(MainPanelType.Friends));
        }

        private void OnChatClick(object sender, MouseEvent e)
        {
            DispatchEvent(new MainPanelEvent(MainPanelType.Chat));
        }

        private void Inventory_Click(object sender, MouseEvent e)
        {
        }

        private void OnEsc(object sender, MouseEvent e)
        {
            // Switch lets the same button both open and close the escape menu window.
            DispatchEvent(new WindowEvent<EscMenuWindow>(WindowActionType.Switch));
        }

        private void button_MouseOver(object sender, MouseEvent e)
        {
            // The cast depends on this handler being attached only to the four panel buttons in
            // the constructor.
            var dspObj = (DisplayObject)sender;
            _lastButtonIndex = GetChildIndex(dspObj);
            // Moving the button to the last index draws it above its siblings; for example, a
            // button at index 2 among 6 children moves to index 5, and 2 is saved.
            SetChildIndex(dspObj, NumChildren - 1);
        }

        private void button_MouseOut(object sender, MouseEvent e)
        {
            // This restores the index saved on MouseOver and relies on MouseOut following the same
            // button's MouseOver before another button is hovered.
            SetChildIndex((DisplayObject)sender, _lastButtonIndex);
        }

        private void OnFullScreenChanged(bool fullScreen)
        {
            _tbFullScreen.Checked = fullScreen;
            _tbFullScreen.TooltipText = fullScreen ? TextResources.TooltipMainPanelZoomWindowScreenBtn : TextResources.TooltipMainPanelZoomFullScreenBtn;
        }

        public void EnableZoomButtons(bool enable)
        {
            // Without this guard, a second call with false would overwrite the saved states with
            // the already-disabled false values.
            if (_currentZoomButtonState == enable)
                return;
            _currentZoomButtonState = enable;
            if (!enable)
            {
                _zoomInCurState = ZoomInEnabled;
                _zoomOutCurState = ZoomOutEnabled;
                ZoomInEnabled =
                    ZoomOutEnabled = false;
            }
            else
            {
                // Restores the states saved at disable time, so any ZoomInEnabled or
                // ZoomOutEnabled values set while the buttons were disabled are overwritten here.
                ZoomInEnabled = _zoomInCurState;
                ZoomOutEnabled = _zoomOutCurState;
            }
        }

        /// <summary>
        /// Implements IForceEventDispathcer so that code outside the widget can dispatch any event
        /// through it as if the widget had raised the event.
        /// </summary>
        public void ForceDispatchEvent<T>(T evt) where T : Event
        {
            DispatchEvent(evt);
        }
    }
}
