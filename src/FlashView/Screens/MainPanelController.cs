/*
 * Keeps the side container panel (messages, stats, friends, chat) and the main widget's panel
 * buttons in step. Requests to show a panel, whether from panel events, chat or the window
 * manager, go through ShowPanel, which sets the container's view and visibility and then calls
 * UpdateMainPanelButtons to recompute button highlights and blinking. _panelForRestore holds the
 * panel the user last chose, so RestorePanel can bring it back after a window has temporarily
 * swapped it. Three BlinkControllers share that button refresh: invite list changes and new chat
 * messages re-arm them, and each refresh disarms any whose condition has turned false.
 */
using System;
using Flash;
using FlashView.Controls;
using FlashView.Events;
using FlashView.Events.UIEvents;
using FlashView.ViewEntities;
using FlashView.Widgets;
using FlashView.Windows;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Models;

namespace FlashView.Screens
{
    class MainPanelController
    {
        /// <summary>
        /// Latches a blink: NeedBlink holds only while the condition is true and no Reset has
        /// happened since the last Refresh. Once disarmed, a condition that becomes true again does
        /// not blink until Refresh is called.
        /// </summary>
        class BlinkController
        {
            private readonly Func<bool> _condition;
            private readonly Action _refreshAction;

            /// <summary>
            /// Set by Reset and cleared by Refresh; it starts false, so a new controller blinks as
            /// soon as its condition holds.
            /// </summary>
            private bool _reseted;

            public BlinkController(Func<bool> condition, Action refreshAction)
            {
                _condition = condition;
                _refreshAction = refreshAction;
            }

            public bool NeedBlink
            {
                get { return _condition.Invoke() && !_reseted; }
            }

            public void Reset()
            {
                _reseted = true;
            }

            /// <summary>
            /// Clears the latch before running the refresh action, so that action already sees the
            /// re-armed state.
            /// </summary>
            public void Refresh()
            {
                _reseted = false;
                _refreshAction.Invoke();
            }
        }

        private readonly GameScreen _gameScreen;
        private readonly MainWidget _mainWidget;
        private readonly ContainersWidget _containersWidget;
        private readonly FriendsViewModel _friendsViewModel;
        private readonly GuildViewModel _guildViewModel;

        private MainPanelType _panelForRestore;
        private FriendTabType _currentFriendTabType;

        private readonly BlinkController _guildBlinkController;
        private readonly BlinkController _friendInviteBlinkController;
        private readonly BlinkController _chatBlinkController;

        public MainPanelController(GameScreen gameScreen, MainWidget mainWidget, ContainersWidget containersWidget, FriendsViewModel friendsViewModel, GuildViewModel guildViewModel)
        {
            _gameScreen = gameScreen;
            _mainWidget = mainWidget;
            _containersWidget = containersWidget;
            _friendsViewModel = friendsViewModel;
            _guildViewModel = guildViewModel;

            // All three controllers refresh through UpdateMainPanelButtons, which in turn resets
            // any whose NeedBlink is false.
            _guildBlinkController = new BlinkController(GuildBlinkCondition, UpdateMainPanelButtons);
            _friendInviteBlinkController = new BlinkController(FriendInvitesBlinkCondition, UpdateMainPanelButtons);
            _chatBlinkController = new BlinkController(ChatBlinkCondition, UpdateMainPanelButtons);
            // Chat starts disarmed, so the chat button does not blink until OnChatMessageAdded
            // re-arms it.
            _chatBlinkController.Reset();

            gameScreen.AddEventListener<MainPanelEvent>(OnMainPanelEvent);

            _containersWidget.AddEventListener<PanelClosedEvent>(OnPanelClosed);
            gameScreen.AddEventListener<StartWriteToPersonEvent>(SwitchToChat);

            _panelForRestore = MainPanelType.MessagesWindow;

            // Each change to the pending friend or guild invite list re-arms the matching blink
            // and redraws the buttons.
            _friendsViewModel.PendingInvites.ListChanged += (s, n) => _friendInviteBlinkController.Refresh();
            _guildViewModel.Invites.ListChanged += (s, n) => _guildBlinkController.Refresh();

            _containersWidget.FriendsFilterChanged += OnFriendFilterChanged;

            ShowPanel(MainPanelType.MessagesWindow);
        }

        /// <summary>
        /// True when guild invites are pending and the guild members tab is not on screen; e.g. two
        /// invites with the container hidden give true, the same invites with the friends panel
        /// open on GuildMembers give false.
        /// </summary>
        private bool GuildBlinkCondition()
        {
            return _guildViewModel.Invites.Count > 0 && (!_containersWidget.Visible || _containersWidget.ViewType != MainPanelType.FriendsWindow || _currentFriendTabType != FriendTabType.GuildMembers);
        }

        private bool FriendInvitesBlinkCondition()
        {
            return _friendsViewModel.PendingInvites.Count > 0 && (!_containersWidget.Visible || _containersWidget.ViewType != MainPanelType.FriendsWindow || _currentFriendTabType != FriendTabType.Invites);
        }

        /// <summary>
        /// Chat blinks whenever the chat panel is not visible; the latch in BlinkController limits
        /// that to after a new message.
        /// </summary>
        private bool ChatBlinkCondition()
        {
            return !(_containersWidget.Visible && _containersWidget.ViewType == MainPanelType.ChatWindow);
        }

        /// <summary>
        /// A tab change alters the invite and guild conditions, so buttons are recomputed to disarm
        /// a blink whose tab the user is now looking at.
        /// </summary>
        private void OnFriendFilterChanged(FriendTabType friendTabType)
        {
            _currentFriendTabType = friendTabType;
            UpdateMainPanelButtons();
        }

        public void SetPanelState(PanelState panelState)
        {
            _containersWidget.SetPanelState(panelState);
        }

        private void SwitchToChat(StartWriteToPersonEvent evt)
        {
            _containersWidget.ChatControl.StartWriteToPerson(evt.PersonId, evt.FriendName);
            ShowChat();
        }

        /// <summary>
        /// Marks the panel as closed so RestorePanel keeps it closed after a window that showed its
        /// own panel goes away; the event is not passed further up.
        /// </summary>
        private void OnPanelClosed(Event evt)
        {
            _containersWidget.Visible = false;
            UpdateMainPanelButtons();
            _panelForRestore = MainPanelType.Closed;
            evt.StopPropagation();
        }

        /// <summary>
        /// Toggle: a request for the panel that is already visible closes it; any other request
        /// shows the requested panel and remembers it for restore.
        /// </summary>
        private void OnMainPanelEvent(MainPanelEvent evt)
        {
            // Sent before any panel change, for closing requests as well as opening ones.
            _gameScreen.ForceDispatchEvent(new StopMarketingEvent());

            if (_containersWidget.ViewType == evt.Type && _containersWidget.Visible)
            {
                _panelForRestore = MainPanelType.Closed;
                _containersWidget.ViewType = MainPanelType.Closed;
                _containersWidget.Close();
            }
            else
            {
                _panelForRestore = evt.Type;
                ShowPanel(evt.Type);
            }

            UpdateMainPanelButtons();

            evt.StopPropagation();
        }

        /// <summary>
        /// Does not touch _panelForRestore, so window-driven calls show a panel without replacing
        /// the user's remembered choice. ButtonsOnly records the view type but hides the container.
        /// </summary>
        public void ShowPanel(MainPanelType type)
        {
            _containersWidget.ViewType = type;
            _containersWidget.Visible = type != MainPanelType.ButtonsOnly;

            // Opening friends jumps to a tab that has unseen invites; the guild check runs after
            // the invite check, so both calls happen when both blinks are active.
            if (type == MainPanelType.FriendsWindow && _friendInviteBlinkController.NeedBlink)
            {
                _containersWidget.OpenInvitesPanel();
            }

            if (type == MainPanelType.FriendsWindow && _guildBlinkController.NeedBlink)
            {
                _containersWidget.OpenGuildPanel();
            }

            if (type == MainPanelType.ChatWindow)
            {
                _containersWidget.ChatControl.SetFocusOnInput();
            }

            UpdateMainPanelButtons();
        }

        /// <summary>
        /// Called when a window that opened its own panel is removed; either closes the container
        /// or shows the remembered panel again.
        /// </summary>
        public void RestorePanel()
        {
            if (_panelForRestore == MainPanelType.Closed)
            {
                _containersWidget.Close();
            }
            else
            {
                ShowPanel(_panelForRestore);
            }
        }

        /// <summary>
        /// Highlights the button of the visible panel and passes blink flags for friends (either
        /// invite kind) and for chat.
        /// </summary>
        private void UpdateMainPanelButtons()
        {
            _mainWidget.SetWindowButtonState(MainPanelType.MessagesWindow, _containersWidget.Visible && _containersWidget.ViewType == MainPanelType.MessagesWindow);
            _mainWidget.SetWindowButtonState(MainPanelType.StatsWindow, _containersWidget.Visible && _containersWidget.ViewType == MainPanelType.StatsWindow);
            _mainWidget.SetWindowButtonState(MainPanelType.FriendsWindow, _containersWidget.Visible && _containersWidget.ViewType == MainPanelType.FriendsWindow, _friendInviteBlinkController.NeedBlink || _guildBlinkController.NeedBlink);
            _mainWidget.SetWindowButtonState(MainPanelType.ChatWindow, _containersWidget.Visible && _containersWidget.ViewType == MainPanelType.ChatWindow, _chatBlinkController.NeedBlink);

            // Disarms each controller whose condition is now false, e.g. after the user opened the
            // matching tab; it stays quiet until its next Refresh even if the condition turns true
            // again.
            if (!_friendInviteBlinkController.NeedBlink)
            {
                _friendInviteBlinkController.Reset();
            }

            if (!_guildBlinkController.NeedBlink)
            {
                _guildBlinkController.Reset();
            }

            if (!_chatBlinkController.NeedBlink)
            {
                _chatBlinkController.Reset();
            }
        }

        #region Chat
        public void OnChatMessageAdded()
        {
            _chatBlinkController.Refresh();
        }

        public void ShowChat()
        {
            _panelForRestore = MainPanelType.ChatWindow;
            ShowPanel(MainPanelType.ChatWindow);
        }
        #endregion

        public void SetExtension(int extensionLevel)
        {
            UpdateMainPanelButtons();
        }

        /// <summary>
        /// SelectChannel always runs first; chat is then shown if it returned true or if the chat
        /// panel is not currently visible. When it returns false while chat is already open,
        /// nothing else happens.
        /// </summary>
        public void OpenChatChannel(int channelId)
        {
            if (_containersWidget.ChatControl.SelectChannel(channelId) || !_containersWidget.Visible ||
                _containersWidget.ViewType != MainPanelType.ChatWindow)
            {
                ShowChat();
            }
        }
    }
}
