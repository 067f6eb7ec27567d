/*
 * Hosts a bottom panel that switches between hero, building-plan, friends and chat views, each
 * with its own tab row: construction categories, friend filters and chat channels. The constructor
 * builds the containers and subscribes to view-model events, and Init then selects the first
 * container and sets up the friend tabs. Setting ViewType calls SetContainer, which moves the
 * PanelUpdated subscription, then refreshes visibility, scroller state and tab visibility.
 * OnLayout calls RescalePanel, which works out how many slots fit on screen from the hero
 * container's step and gives that count to all three containers. Scroller events go to whichever
 * container is current, and chat tabs come from a pool of clones kept sorted by channel id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flash;
using Flash.Controls;
using FlashView.Controls;
using FlashView.Controls.ContainersWidget.Constructions;
using FlashView.Controls.ContainersWidget.Friends;
using FlashView.Events;
using FlashView.Events.UIEvents;
using CydeRa;
using UILocalization;
using UnityEngine;
using ViewModel.Utils;
using FlashView.ViewEntities;
using ViewModel.Entities;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Entities.Guild;
using ViewModel.Models;

namespace FlashView.Widgets
{
    /// <summary>
    /// Панель, содержащая различные панели в контейнерах.
    /// </summary>
    class ContainersWidget : Widget
    {
        #region binding

        /// <summary>
        /// Used as a template: InitConstructionTabs clones it once per construction tab, and its X
        /// is where the first tab goes.
        /// </summary>
        [Bind("heroPanelTab_sel")] private readonly ContainersTab<ConstructionTabType> _heroPanelTab = new ContainersTab<ConstructionTabType>();
        /// <summary>
        /// These three containers and the construction buttons and chat control are created in the
        /// constructor from the view models passed in.
        /// </summary>
        [Bind("heroPanelContainer_mc")] private readonly HeroPanelContainer _heroContainer;
        [Bind("heroPanelConstuct_mc")] private readonly BuildingPlansContainer _buildingPlansContainer;
        [Bind("friends_mc")] private readonly FriendsContainer _friendsContainer;

        [Bind("heroPanelFrame")] private readonly Control _panelBackground = new Control();

        [Bind("heroPanelHeroList_tb")] private readonly Button _btnHeroList = new Button();
        /// <summary>
        /// Visible only in the Construction view outside tournament mode, and enabled only while
        /// the building plans' ExtensionLevel is above zero.
        /// </summary>
        [Bind("constructionButton_pnl")] private readonly ConstructionButtons _constructButtons;

        [Bind("chat_pnl")] private readonly ChatControl _chatContainer;

        [Bind("heroPanelListButtonsLeft_mc")] private readonly Scroller _leftScroller = new Scroller();
        [Bind("heroPanelListButtonsRight_mc")] private readonly Scroller _rightScroller = new Scroller();

        /// <summary>
        /// One context menu shared by all views; the building plans container also receives it, and
        /// OnPanelContextEvent moves it to the current container.
        /// </summary>
        [Bind("friendContext")] private readonly PanelContextMenu _containerContextMenu = new PanelContextMenu();

        /// <summary>
        /// Each friend filter tab is preset with its FriendTabType; Init gives all five the same
        /// GroupContainer and routes CheckedChanged to UpdateFriendsFilter.
        /// </summary>
        [Bind("heroPanelTabIgnore_sel")] private readonly ContainersTab<FriendTabType> _friendPanelTabIgnored =
            new ContainersTab<FriendTabType> { Type = FriendTabType.Ignored };
        [Bind("heroPanelTabFriends_sel")] private readonly ContainersTab<FriendTabType> _friendPanelTabFriends =
            new ContainersTab<FriendTabType> { Type = FriendTabType.Friends };
        [Bind("heroPanelTabFavorite_sel")] private readonly ContainersTab<FriendTabType> _friendPanelTabFavorits =
            new ContainersTab<FriendTabType> { Type = FriendTabType.Favorites };
        [Bind("heroPanelTabInvites_sel")] private readonly ContainersTab<FriendTabType> _friendPanelTabInvites =
            new ContainersTab<FriendTabType> { Type = FriendTabType.Invites };
        [Bind("heroPanelTabGuild_sel")] private readonly ContainersTab<FriendTabType> _guildPanelTabInvites =
            new ContainersTab<FriendTabType> { Type = FriendTabType.GuildMembers };

        /// <summary>
        /// Template for the chat tab pool: its X is where channel tabs start, and its child index
        /// is where new tabs are inserted.
        /// </summary>
        [Bind("chatTab")] private readonly ChatBarTab _chatPanelTab = new ChatBarTab();

        #endregion binding

        #region Members

        /// <summary>
        /// Container the scrollers, mask and button state act on; most methods use it without a
        /// null check, so Init must set it first through SetContainer.
        /// </summary>
        private NonTemlateBaseContainer _currentContainer;

        /// <summary>
        /// Width of one side scroller tab; RescalePanel subtracts it once from the free width and
        /// counts it twice for the full panel width.
        /// </summary>
        private const float SideTabWidth = 19;

        /// <summary>
        /// Running X for the next construction tab; it starts at the template tab's X and grows by
        /// the width of each tab created.
        /// </summary>
        private float _nextTabPosX;
        private readonly BuildingPlansViewModel _buildingPlans;

        private readonly List<ContainersTab<ConstructionTabType>> _containerTabs = new List<ContainersTab<ConstructionTabType>>();
        private readonly ObjectPool<ChatBarTab> _chatTabs;
        private readonly GuildViewModel _guildViewModel;

        private MainPanelType _viewType = MainPanelType.Hero;

        private readonly LordViewModel _lordViewModel;
        /// <summary>
        /// Only cached when the lord config changes; it takes effect the next time SetContainer,
        /// UpdateTabVisualisation or InitConstructionTabs runs.
        /// </summary>
        private bool _isTournamentMode;

        /// <summary>
        /// Raised after the friends container has switched filter and its stack count has been
        /// recomputed.
        /// </summary>
        public event Action<FriendTabType> FriendsFilterChanged;

        public ChatControl ChatControl
        {
            get { return _chatContainer; }
        }

        public HeroPanelContainer HeroPanelContainer
        {
            get { return _heroContainer; }
        }

        public BuildingPlansContainer BuildingPlansContainer
        {
            get { return _buildingPlansContainer; }
        }

        public FriendsContainer FriendsContainer
        {
            get { return _friendsContainer; }
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Building-plan events refresh button enablement and tab visuals, and TabsInitialized
        /// builds the construction tabs. Guild events refresh tab visibility, and lord config
        /// changes update the tournament flag.
        /// </summary>
        public ContainersWidget(HeroesViewModel heroes, LordViewModel lord, BuildingPlansViewModel buildingPlans, BuildingsViewModel buildingsViewModel, FriendsViewModel friends, IgnoredPlayersViewModel ignoredPlayersViewModel, GuildViewModel guildViewModel, PartyViewModel party, ICursorDescriptorFabric cursorDescriptorFabric, EventsViewModel events)
        {
            _heroContainer = new HeroPanelContainer(heroes, lord, events, cursorDescriptorFabric);
            _buildingPlansContainer = new BuildingPlansContainer(buildingPlans, lord, events, _containerContextMenu);
            _buildingPlans = buildingPlans;
            _buildingPlans.ExtensionLevelChanged += ChangeConstructionButtonsAndTabsVisualisation;
            _buildingPlans.TabsInitialized += () => InitConstructionTabs(_buildingPlans.Tabs);
            _buildingPlans.CollectionChanged += (o, args) => ChangeConstructionButtonsAndTabsVisualisation();

            _friendsContainer = new FriendsContainer(friends, lord, ignoredPlayersViewModel, guildViewModel, party, cursorDescriptorFabric);
            _chatContainer = new ChatControl(friends, lord, ignoredPlayersViewModel, party);
            _constructButtons = new ConstructionButtons(buildingsViewModel);
            Visible = false;
            _leftScroller.Step += OnStepToLeft;
            _leftScroller.Scroll += OnScrollToLeft;
            _rightScroller.Step += OnStepToRight;
            _rightScroller.Scroll += OnScrollToRight;

            _buildingPlansContainer.SetConstructionButtons(_constructButtons);
            // The pool factory clones the chat tab template for each new item.
            _chatTabs = new ObjectPool<ChatBarTab>(()=>DisplayObject.Instantiate(_chatPanelTab));
            _guildViewModel = guildViewModel;
            // UpdateTabVisualisation must run before UpdateGuildTab, because the latter reads the
            // guild tab's Visible value that the former has just set.
            _guildViewModel.Invites.ListChanged += (sender, args) =>
                                                   {
                                                       UpdateTabVisualisation();
                                                       UpdateGuildTab();
                                                   };
            _guildViewModel.Changed += UpdateTabVisualisation;
            _lordViewModel = lord;
            _lordViewModel.LordConfig.Changed += c => OnLordConfigChanged();
        }

        protected override void Init()
        {
            base.Init();
            // Read before any construction tab is cloned, so the tab row starts where the template
            // tab sits.
            _nextTabPosX = _heroPanelTab.X;
            
            // Runs first so _currentContainer is non-null before layout or scroller events use it;
            // _viewType starts as Hero.
            SetContainer(_viewType);
            _btnHeroList.Enabled = false;
            _btnHeroList.Visible = false;

            AddEventListener<PanelContextEvent>(OnPanelContextEvent);

            _friendPanelTabFavorits.TooltipText = TextResources.TooltipFavoritesPlayersTab;            
            _friendPanelTabIgnored.TooltipText = TextResources.TooltipIgnorPlayersTab;   
            _friendPanelTabFriends.TooltipText = TextResources.TooltipFriendsPanelTab;            
            _friendPanelTabInvites.TooltipText = TextResources.TooltipInvitePlayersTab;            
            _guildPanelTabInvites.TooltipText = TextResources.TooltipGuildTab;

            // Handlers are attached before the Friends tab is checked below.
            _friendPanelTabFriends.CheckedChanged += UpdateFriendsFilter; 
            _friendPanelTabIgnored.CheckedChanged += UpdateFriendsFilter; 
            _friendPanelTabFavorits.CheckedChanged += UpdateFriendsFilter; 
            _friendPanelTabInvites.CheckedChanged += UpdateFriendsFilter;
            _guildPanelTabInvites.CheckedChanged += UpdateFriendsFilter;

            // InitConstructionTabs gives the construction tabs the same GroupContainer.
            _friendPanelTabFriends.GroupContainer = this;
            _friendPanelTabIgnored.GroupContainer = this;
            _friendPanelTabFavorits.GroupContainer = this;
            _friendPanelTabInvites.GroupContainer = this;
            _guildPanelTabInvites.GroupContainer = this;
            _friendPanelTabFriends.Checked = true;

            // The search control is added to the widget, then removed from the friends container,
            // shown, and placed at that container's X and Y.
            AddChild(_friendsContainer.SearchFriendControl);
            _friendsContainer.RemoveChild(_friendsContainer.SearchFriendControl);
            _friendsContainer.SearchFriendControl.Visible = true;
            _friendsContainer.SearchFriendControl.X = _friendsContainer.X;
            _friendsContainer.SearchFriendControl.Y = _friendsContainer.Y;
        }

        /// <summary>
        /// The buttons are enabled for any ExtensionLevel above zero; at 0 they are disabled, but
        /// the tab visuals are still refreshed.
        /// </summary>
        private void ChangeConstructionButtonsAndTabsVisualisation()
        {
            _constructButtons.EnableButtons(_buildingPlans.ExtensionLevel > 0);
            _buildingPlansContainer.ChangeTabsVisualisation();
        }

        private void OnPanelContextEvent(PanelContextEvent evt)
        {
            // The menu is placed relative to the current container's origin.
            _containerContextMenu.SetTarget(evt.Target, _currentContainer.X, _currentContainer.Y);
            _containerContextMenu.SetMenuItems(evt.ContextMenuList);
            // Moving the menu to the last child index puts it after every other child of the
            // widget.
            SetChildIndex(_containerContextMenu, NumChildren - 1);
        }

        /// <summary>
        /// Only stores the flag; nothing is shown or hidden here.
        /// </summary>
        private void OnLordConfigChanged()
        {
            _isTournamentMode = _lordViewModel.LordConfig.IsTournamentMode;
        }
        #endregion

        public float MainWidgetWidth { get; set; }

        public MainPanelType ViewType
        {
            get { return _viewType; }
            // SetContainer runs even when the value is unchanged, so assigning the same type
            // re-applies visibility and tabs.
            set
            {
                _viewType = value;
                SetContainer(_viewType);
            }
        }

        private void SetContainer(MainPanelType type)
        {
            if (_currentContainer != null)
                _currentContainer.PanelUpdated -= OnPanelUpdated;

            // _viewType is what both callers pass as type, so this reports whether the chat view
            // is now active.
            DispatchEvent(new ChatActivityChangedEvent(_viewType == MainPanelType.Chat));

            switch (type)
            {
                // None, ButtonsOnly, Chat and Guilds keep the previous _currentContainer. Scrolling,
                // visibility refresh and button state still run against that container.
                case MainPanelType.None:
                case MainPanelType.ButtonsOnly:
                    break;
                case MainPanelType.Hero: { _currentContainer = _heroContainer; } break;
                case MainPanelType.Construction: { _currentContainer = _buildingPlansContainer; } break;
                case MainPanelType.Friends:
                    {
                        _currentContainer = _friendsContainer;
                        // The friends stack count is taken from the hero count so that
                        // SetFriendsContainerStackCount can reserve the invite slot.
                        SetFriendsContainerStackCount(_heroContainer.StackCount);
                    } break;
                case MainPanelType.Chat:
                    {}
                    break;
                case MainPanelType.Guilds:
                    {
                    }
                    break;
                default:
                    // An unknown type is logged, and the rest of the method continues with the
                    // previous container.
                    CLI.Error("Invalid panel type");
                    break;
            }

            UpdateVisibility();

            UpdateButtonsState();

            UpdateTabVisualisation();
            
            if (_currentContainer != null)
            {
                UpdateMaskSize();
                // The handler was removed at the top, so the container has exactly one
                // subscription even when it did not change.
                _currentContainer.PanelUpdated += OnPanelUpdated;
            }
        }

        private void UpdateVisibility()
        {
            // Tournament mode hides the construction panel and its buttons even in the
            // Construction view.
            _buildingPlansContainer.ShowPanel(ViewType == MainPanelType.Construction && !_isTournamentMode);
            _constructButtons.Visible = ViewType == MainPanelType.Construction && !_isTournamentMode;
            _heroContainer.ShowPanel(ViewType == MainPanelType.Hero);
            _friendsContainer.ShowPanel(ViewType == MainPanelType.Friends);
            
            // The chat view hides both scrollers and the panel frame and shows only the chat
            // control.
            _leftScroller.Visible = ViewType != MainPanelType.Chat;
            _rightScroller.Visible = ViewType != MainPanelType.Chat;
            _panelBackground.Visible = ViewType != MainPanelType.Chat;
            _chatContainer.Visible = ViewType == MainPanelType.Chat;

            // In the Chat view this refreshes the container kept from the previous view.
            _currentContainer.Refresh();
        }

        private void OnPanelUpdated(object sender, EventArgs e)
        {
            UpdateButtonsState();
        }

        void OnStepToRight(object sender, EventArgs eventArgs)
        {
            _currentContainer.StepToRight();
        }

        void OnStepToLeft(object sender, EventArgs eventArgs)
        {
            _currentContainer.StepToLeft();
        }

        void OnScrollToRight(object sender, EventArgs eventArgs)
        {
            _currentContainer.ScrollToRight();
        }

        void OnScrollToLeft(object sender, EventArgs eventArgs)
        {
            _currentContainer.ScrollToLeft();
        }

        /// <summary>
        /// Called after every panel update and after each stack count change, so the scrollers
        /// match the current container's bounds.
        /// </summary>
        private void UpdateButtonsState()
        {
            _leftScroller.Enabled = _currentContainer.CanStepLeft;
            _rightScroller.Enabled = _currentContainer.CanStepRight;
        }

        /// <summary>
        /// Example: with a 1280 screen width, MainWidgetWidth 300 and OneStep 60, fullWidth is 1280
        /// − 300 − 19 = 961, which gives 16 slots (961 / 60 truncated). If StackWidth comes out at
        /// 960, X is 300 + (980 − 998) / 2 − 10 = 281.
        /// </summary>
        private void RescalePanel()
        {
            // Returns early if no container has been set yet.
            if (_currentContainer == null)
                return;

            float fullWidth = (UnityEngine.Screen.width - MainWidgetWidth) - SideTabWidth;
            // The hero container's step and start point are used for every container, so all views
            // share one slot grid.
            float oneSlotSize = _heroContainer.OneStep;
            float panelFirstElementOffset = _heroContainer.StackStartPoint;

            int newVisibleSlotsCount = 0;

            // When the step is 0 the count stays 0, which avoids a division by zero.
            if (oneSlotSize != 0)
                newVisibleSlotsCount = (int)(fullWidth / oneSlotSize);

            _heroContainer.StackCount = newVisibleSlotsCount;
            _buildingPlansContainer.StackCount = newVisibleSlotsCount;
            SetFriendsContainerStackCount(newVisibleSlotsCount);

            float panelNewSize = _heroContainer.StackWidth;

            // A zero or negative stack width is clamped to 1 before the frame and buttons are
            // sized.
            if (panelNewSize <= 0) panelNewSize = 1;

            // The right scroller sits just after the panel, past the left side tab.
            _rightScroller.X = panelNewSize + SideTabWidth;

            _panelBackground.X = panelFirstElementOffset;
            _panelBackground.Width = panelNewSize;

            _chatContainer.X = _panelBackground.X;

            // The construction buttons and the hero-list button are right-aligned to the panel's
            // right edge.
            _constructButtons.X = panelNewSize + SideTabWidth - _constructButtons.Width;
            _btnHeroList.X = panelNewSize + SideTabWidth - _btnHeroList.Width;

            UpdateLocalBounds();
            
            _chatContainer.SetWidth(_panelBackground.Width);

            float panelFullSize = 2 * SideTabWidth + panelNewSize;
            float remainsSize = UnityEngine.Screen.width - MainWidgetWidth;
            // Centres the panel, both side tabs included, in the screen width right of the main
            // widget, then shifts it 10 left. Y is set to the screen height.
            X = MainWidgetWidth + (remainsSize - panelFullSize) / 2 - 10;
            Y = UnityEngine.Screen.height;

            _currentContainer.Refresh();

            UpdateMaskSize();
            //Скроллим на шаг, если сдвинулись
            if (_currentContainer.CanStepLeft && !_currentContainer.CanStepRight)
            {
                // When the view can only move left, it steps left once, and if that makes a right
                // step possible it scrolls fully right again.
                _currentContainer.StepToLeft();
                if (_currentContainer.CanStepRight)
                    _currentContainer.ScrollToRight();
            }
        }
        
        /// <summary>
        /// Example: with count 16 and OneStep 60 while the invite control is visible, the friends
        /// container gets 15 slots, a start point 60 further right, and a 60 mask offset.
        /// MoveToIndex then re-applies its anchor position.
        /// </summary>
        private void SetFriendsContainerStackCount(int count)
        {
            _friendsContainer.StackCount = count;
            _friendsContainer.StackStartPoint = _friendsContainer.InitialStackStartPoint;
            if (_friendsContainer.IsInviteControlVisible)
            {
                _friendsContainer.StackCount--;
                _friendsContainer.StackStartPoint += _friendsContainer.OneStep;
                _friendsContainer.MaskOffset = _friendsContainer.OneStep;
            }
            else
            {
                _friendsContainer.MaskOffset = 0;
            }
            _friendsContainer.MoveToIndex(_friendsContainer.AnchorIndex);

            UpdateButtonsState();

            // UpdateMaskSize uses the current container, so the friends offset only affects the
            // mask while Friends is the current view.
            UpdateMaskSize();

            UpdateLocalBounds();
        }

        /// <summary>
        /// Example: with a 960-wide frame and a 60 offset, the mask is 900 wide and starts 60 right
        /// of the frame.
        /// </summary>
        private void UpdateMaskSize()
        {
            _currentContainer.Mask.Width = _panelBackground.Width - _currentContainer.MaskOffset;
            _currentContainer.Mask.X = _panelBackground.X + _currentContainer.MaskOffset;
        }

        /// <summary>
        /// The width and height arguments are ignored; RescalePanel reads the screen size itself.
        /// </summary>
        protected override void OnLayout(int width, int height)
        {
            UpdateLocalBounds();
            RescalePanel();
        }

        /// <summary>
        /// Only dispatches PanelClosedEvent; the widget does not hide itself here.
        /// </summary>
        public override void Close()
        {
            DispatchEvent(new PanelClosedEvent());
        }

        public void SelectBuilding(BuildingPlan buildingPlan)
        {
            _buildingPlansContainer.SelectBuilding(buildingPlan);
        }

        public void ClearSelectedBuildings()
        {
            _buildingPlansContainer.ClearSelection();
        }

        /// <summary>
        /// The construction buttons' height is added whatever the current view is.
        /// </summary>
        public float ContainerHeight
        {
            get { return _currentContainer.Height + _constructButtons.Height; }
        }

        /// <summary>
        /// A hero drag or switch state resets the friends container to Default and the reverse, so
        /// at most one container is in a non-default state. Any state not listed here is ignored.
        /// </summary>
        public void SetPanelState(PanelState panelState)
        {
            switch (panelState)
            {
                case PanelState.Default:
                    {
                        _heroContainer.SetPanelState(panelState);
                        _friendsContainer.SetPanelState(panelState);
                        break;
                    }
                case PanelState.HeroPanelDragAndDropState:
                case PanelState.HeroPanelHeroSwitchState:
                    {
                        _heroContainer.SetPanelState(panelState);
                        _friendsContainer.SetPanelState(PanelState.Default);
                        break;
                    }
                case PanelState.FriendsPanelDragAndDropState:
                    {
                        _friendsContainer.SetPanelState(panelState);
                        _heroContainer.SetPanelState(PanelState.Default);
                        break;
                    }
            }
        }

        /// <summary>
        /// Each description becomes a clone of the template tab laid out left to right. The full
        /// list is then passed to the building plans container and the button and tab visuals are
        /// refreshed.
        /// </summary>
        private void InitConstructionTabs(IEnumerable<ConstructionTabsDescription> tabs)
        {
            foreach (var tab in tabs)
            {                
                var containersTab = DisplayObject.Instantiate(_heroPanelTab);
                containersTab.TooltipText = tab.Tooltip;                
                containersTab.Type = tab.TabType;
                containersTab.Image = tab.IconPath;
                containersTab.X = _nextTabPosX;
                containersTab.GroupContainer = this;
                _nextTabPosX += containersTab.Width;
                _containerTabs.Add(containersTab);
                containersTab.Visible = true;
                // Same visibility rule as UpdateTabVisualisation: Construction view and not
                // tournament mode.
                containersTab.Visible = (_viewType == MainPanelType.Construction) && !_isTournamentMode;
            }
            _buildingPlansContainer.AddTabs(_containerTabs);
            ChangeConstructionButtonsAndTabsVisualisation();
        }

        /// <summary>
        /// Recomputes tab visibility from _viewType. The guild tab appears in the Friends view only
        /// while there are guild invites or a guild exists.
        /// </summary>
        private void UpdateTabVisualisation()
        {
            foreach (ContainersTab<ConstructionTabType> ct in _containerTabs)
            {
                ct.Visible = (_viewType == MainPanelType.Construction) && !_isTournamentMode;
            }

            foreach (var chatBarTab in _chatTabs.ActiveItems)
            {
                chatBarTab.Visible = (_viewType == MainPanelType.Chat);
            }

            _friendPanelTabFriends.Visible = (_viewType == MainPanelType.Friends);
            _friendPanelTabIgnored.Visible = (_viewType == MainPanelType.Friends);
            _friendPanelTabFavorits.Visible = (_viewType == MainPanelType.Friends);
            _friendPanelTabInvites.Visible = (_viewType == MainPanelType.Friends);
            _guildPanelTabInvites.Visible = (_viewType == MainPanelType.Friends)
                && (_guildViewModel.Invites.Count > 0 || _guildViewModel.Exist);
        }

        /// <summary>
        /// If the guild tab was just hidden, for example when the last invite is gone and there is
        /// no guild, it is unchecked.
        /// </summary>
        private void UpdateGuildTab()
        {
            if (!_guildPanelTabInvites.Visible)
            {
                _guildPanelTabInvites.Checked = false;
            }
        }

        /// <summary>
        /// The stack count is recomputed after SetTab, using the hero count, so it reads the invite
        /// control visibility for the new filter.
        /// </summary>
        private void UpdateFriendsFilter(FriendTabType type)
        {
            _friendsContainer.SetTab(type);
            SetFriendsContainerStackCount(_heroContainer.StackCount);
            EventHelper.Invoke(FriendsFilterChanged, type);
        }

        /// <summary>
        /// Checks Invites and clears the other four tabs explicitly; OpenGuildPanel does the same
        /// for the guild tab.
        /// </summary>
        public void OpenInvitesPanel()
        {
            _friendPanelTabInvites.Checked = true;
            _friendPanelTabFavorits.Checked = false;
            _friendPanelTabFriends.Checked = false;
            _friendPanelTabIgnored.Checked = false;
            _guildPanelTabInvites.Checked = false;
        }

        public void OpenGuildPanel()
        {
            _friendPanelTabInvites.Checked = false;
            _friendPanelTabFavorits.Checked = false;
            _friendPanelTabFriends.Checked = false;
            _friendPanelTabIgnored.Checked = false;
            _guildPanelTabInvites.Checked = true;
        }

        /// <summary>
        /// The tab is added before the channel reaches the chat control; RemoveChannel undoes this
        /// in the reverse order.
        /// </summary>
        public void AddChannel(ChannelDescription channelDescription, ChannelUsageType usageType)
        {
            AddChannelTab(channelDescription);
            ChatControl.AddChannel(channelDescription, usageType);
        }

        private void AddChannelTab(ChannelDescription channelDescription)
        {
            // Channels with no icon get no tab, and a second channel with an id that already has a
            // tab is ignored.
            if (String.IsNullOrEmpty(channelDescription.ChannelIcon))
                return;

            if (_chatTabs.ActiveItems.Any(chatBarTab => chatBarTab.Type == channelDescription.ChannelID))
                return;

            // A pooled tab is shown only in the Chat view and takes the template's child index.
            var t = _chatTabs.GetNew();
            
            t.SetChannelDescription(channelDescription);
            t.Visible = (_viewType == MainPanelType.Chat);
            _chatContainer.AddTab(t);

            SetChildIndex(t, GetChildIndex(_chatPanelTab));

            ArrangeChannelTabs();
        }

        public void RemoveChannel(int channelId)
        {
            ChatControl.RemoveChannel(channelId);
            RemoveChannelTab(channelId);
        }

        private void RemoveChannelTab(int channelId)
        {
            // Returns if no tab has this id, as with an icon-less channel.
            var t = _chatTabs.ActiveItems.FirstOrDefault(x => x.Type == channelId);
            if (t == null)
                return;

            // The tab goes back to the pool, is hidden and removed from the chat control, and the
            // remaining tabs are laid out again.
            _chatTabs.ReleaseObject(t);
            t.Visible = false;
            _chatContainer.RemoveTab(t);

            ArrangeChannelTabs();
        }

        /// <summary>
        /// Sorts active tabs by Type (the channel id) and lays them out from the template's X.
        /// Example: ids 3 and 1 with widths 40 and 50 put id 1 at X and id 3 at X + 50.
        /// </summary>
        private void ArrangeChannelTabs()
        {
            var start = _chatPanelTab.X;
            _chatTabs.SortActiveItems((a, b) => a.Type.CompareTo(b.Type));
            foreach (var tab in _chatTabs.ActiveItems)
            {
                tab.X = start;
                start += tab.GetTabWidth();
            }
        }
    }
}
