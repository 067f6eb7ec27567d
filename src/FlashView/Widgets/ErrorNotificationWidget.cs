/*
 * Keeps a vertical column of notification buttons on the right edge of the screen: marketing
 * events, golden lamp, free talent and crystal skips, library over limit, guard mode leave, and
 * lost connection. The constructor subscribes to view-model change events. Each handler recomputes
 * whether its button is shown and then calls ArrangeButtons, which stacks only the visible buttons
 * in the fixed _errorsOrder sequence. Init measures the gap between buttons and then runs every
 * refresh once. Clicks dispatch dialog or window events, and OnOpenEvent and TryOpenNewEvent
 * choose which marketing event window to open.
 */
using System;
using System.Linq;
using FlashView.Animations;
using FlashView.Controls;
using FlashView.Controls.Actions;
using FlashView.Events;
using FlashView.Windows;
using FlashView.Windows.DialogStates;
using FlashView.WindowManager;
using Flash;
using Flash.Controls;
using ViewModel.Entities;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Entities.MarketingEvents;
using ViewModel.Models;
using FlashView.Controls.StartGame;

namespace FlashView.Widgets
{
    internal class ErrorNotificationWidget : Widget, IForceEventDispathcer
    {
        #region Components

        [Bind("theLamp")]
        private readonly GoldenLampButton _goldenLamp;

        [Bind("libFull_btn")]
        private readonly Button _errorButton = new Button();

        [Bind("salesContainer")]
        private readonly EventSalesButton _eventSaleButton = new EventSalesButton();

        [Bind("eliteLeaveContainer_mc")]
        private readonly GuardModeLeaveButton _guardModeLeaveButton = new GuardModeLeaveButton();

        [Bind("diconnect_btn")]
        private readonly Button _disconnectButton = new Button();

        [Bind("crystall")]
        private readonly FreeSkipsButton _crystalSkipsButton = new FreeSkipsButton();

        [Bind("brokenCrystall")]
        private readonly FreeSkipsButton _talentSkipsButton = new FreeSkipsButton();

        #endregion

        private readonly LibraryViewModel _libraryViewModel;
        private readonly EventsViewModel _eventsViewModel;
        private readonly LordViewModel _lordViewModel;
        private readonly GuardModeInfo _guardModeInfo;
        /// <summary>
        /// Top-to-bottom stacking order used by ArrangeButtons; the sale button is first, so
        /// whenever it is visible it sits at Y 0.
        /// </summary>
        private readonly System.Collections.Generic.List<DisplayObject> _errorsOrder;
        /// <summary>
        /// Gap between stacked buttons, measured in Init; it stays zero until then, so any
        /// arrangement triggered before Init packs the buttons with no gap.
        /// </summary>
        private float _offsetBetween;

        public ErrorNotificationWidget(LibraryViewModel libraryViewModel, EventsViewModel eventsViewModel, LordViewModel lordViewModel)
        {
            _libraryViewModel = libraryViewModel;
            _eventsViewModel = eventsViewModel;
            _lordViewModel = lordViewModel;

            _guardModeInfo = lordViewModel.GuardModeInfo;
            _guardModeInfo.Changed += UpdateGuardInfoVisual;

            // The lamp button is created here rather than with a field initializer because it
            // needs the lord and events view models.
            _goldenLamp = new GoldenLampButton(lordViewModel, eventsViewModel);

            _libraryViewModel.ListChanged += (o, e) => UpdateLibraryLimit();
            _libraryViewModel.LimitsUpdated += UpdateLibraryLimit;

            _eventsViewModel.EventsChanged += UpdateEventsVisual;
            // The lamp handler runs before UpdateEventsVisual, whose ArrangeButtons call then also
            // places the lamp, since OnLampChanged never arranges by itself.
            _eventsViewModel.GoldenLampEvent.Changed += () =>
                {
                    OnLampChanged();
                    UpdateEventsVisual();
                };
            _eventsViewModel.Events.ListChanged += (sender, args) => UpdateEventsVisual();
            // OnLampChanged reads the lamp event through the button, so the button must hold the
            // view model's event before any change arrives.
            _goldenLamp.GoldenLampEvent = _eventsViewModel.GoldenLampEvent;

            _errorButton.Click += OnClick;

            _eventSaleButton.OpenBtnClick += OnOpenEvent;

            _errorsOrder = new System.Collections.Generic.List<DisplayObject>
                {
                    _eventSaleButton, _goldenLamp, _talentSkipsButton, _crystalSkipsButton, _errorButton, _guardModeLeaveButton, _disconnectButton
                };

            // On every lord time tick the lamp countdown is advanced only while the lamp is shown.
            // Guard info is always recomputed, because the release time may just have passed,
            // which hides that button and restacks the column.
            _lordViewModel.TimeChanged += (time) =>
                {
                    if (_goldenLamp.Visible)
                    {
                        _goldenLamp.SetCurrentTime(time);
                        OnLampChanged();
                    }
                    UpdateGuardInfoVisual();

                    if (_guardModeLeaveButton.Visible)
                    {
                        _guardModeLeaveButton.SetCurrentTime(time);
                    }
                };

            _lordViewModel.FreeSkipsInfo.Changed += UpdateFreeSkips;
        }

        /// <summary>
        /// Only OnLayout reads this, as the widget's Y position.
        /// </summary>
        public float OffsetY { private get; set; }

        protected override void Init()
        {
            // Gap taken from the designer positions before anything in this method moves the
            // buttons, e.g. sale Y 60, error Y 10, error height 40 gives 10.
            _offsetBetween = _eventSaleButton.Y - _errorButton.Y - _errorButton.Height;

            base.Init();
            _goldenLamp.Visible = false;
            _errorButton.TooltipText = UILocalization.TextResources.LibraryOverLimitButtonTooltip;
            ErrorButtonAnimation.StartButtonErrorAnimations(_errorButton);

            _guardModeLeaveButton.Visible = false;

            _disconnectButton.Visible = false;
            _disconnectButton.TooltipText = UILocalization.TextResources.ConnectionLost;
            _disconnectButton.Click += (o, s) => DispatchEvent(new ShowDialogEvent(new OkDialogState(UILocalization.TextResources.ConnectionLost), WindowPriority.Important));

            // Every refresh runs again now that the gap is known, so the initial stack uses the
            // real spacing.
            UpdateLibraryLimit();
            UpdateGuardInfoVisual();
            OnLampChanged();
            UpdateFreeSkips();
            UpdateEventsVisual();
            _crystalSkipsButton.OpenWindowName = "productionCrystal";
            _crystalSkipsButton.TooltipText = UILocalization.TextResources.ErrorWidget_CrystalSkipsTooltip;
            _talentSkipsButton.OpenWindowName = "transmutation";
            _talentSkipsButton.TooltipText = UILocalization.TextResources.ErrorWidget_TalentSkipsTooltip;
        }

        private void OnOpenEvent()
        {
            // Prefers a new visible event and otherwise takes any visible one; with none,
            // OpenMarketingEvent does nothing.
            OpenMarketingEvent(GetNewNotHiddenEvent() ?? GetFirstNotHidden());
        }

        private void OpenMarketingEvent(MarketingEvent marketingEvent)
        {
            if (marketingEvent == null)
                return;

            // The window is prepared with the chosen event through the callback when it opens.
            DispatchEvent(new WindowEvent<MarketingEventWindow>(WindowActionType.Open, window => window.Prepare(marketingEvent)));
        }

        private MarketingEvent GetFirstNotHidden()
        {
            return _eventsViewModel.Events.FirstOrDefault(e => !e.Hidden);
        }

        private MarketingEvent GetNewNotHiddenEvent()
        {
            return _eventsViewModel.Events.FirstOrDefault(e => e.Status == EventStatus.New && !e.Hidden);
        }

        private void OnClick(object sender, MouseEvent e)
        {
            // The widget hands itself to the dialog state along with the message.
            DispatchEvent(new ShowDialogEvent(new LibraryOverLimitDialogState(this, UILocalization.TextResources.LibraryOverLimitForBattle), WindowPriority.General));
        }

        private void UpdateGuardInfoVisual()
        {
            // Shown only while the release time is strictly in the future; equal times hide it.
            _guardModeLeaveButton.Visible = _guardModeInfo.ReleaseTime > _lordViewModel.CurrentTime;
            if (_guardModeLeaveButton.Visible)
            {
                _guardModeLeaveButton.SetVisual(_guardModeInfo, _lordViewModel);
            }

            ArrangeButtons();
        }

        private void UpdateFreeSkips()
        {
            SetSkipCount(_talentSkipsButton, _lordViewModel.FreeSkipsInfo.TalentsProductionPlan);
            SetSkipCount(_crystalSkipsButton, _lordViewModel.FreeSkipsInfo.CrystalProductionPlan);
            ArrangeButtons();
        }

        /// <summary>
        /// A null plan gives a count of 0, which hides the button, but the null plan is still
        /// stored on it.
        /// </summary>
        private void SetSkipCount(FreeSkipsButton btn, BuildingPlan plan)
        {
            var skipsCount = 0;
            if (plan != null)
            {
                skipsCount = _lordViewModel.FreeSkipsInfo.GetFreeSkips(plan);
            }
            btn.Visible = skipsCount > 0;
            btn.BuildingPlan = plan;
            btn.SetSkipsCount(skipsCount);
        }

        private void UpdateLibraryLimit()
        {
            _errorButton.Visible = _libraryViewModel.IsLibraryOverflowed;
            ArrangeButtons();
        }

        /// <summary>
        /// Hidden buttons are skipped and keep their old Y. Example: only the lamp (height 50) and
        /// the error button (height 40) are visible, with a gap of 10; the lamp gets Y 0 and the
        /// error button Y 60.
        /// </summary>
        private void ArrangeButtons()
        {
            var offset = 0f;
            foreach (var error in _errorsOrder)
            {
                if (!error.Visible)
                    continue;

                error.Y = offset;
                offset += error.Height + _offsetBetween;
            }
        }

        private void OnLampChanged()
        {
            var lamp = _goldenLamp.GoldenLampEvent;
            // The previous visibility is kept so the auto-open below fires only when the lamp goes
            // from hidden to shown, not on every later change.
            var visible = _goldenLamp.Visible;
            _goldenLamp.Visible = lamp != null && !lamp.Hidden;

            if (!visible && _goldenLamp.Visible && _goldenLamp.GoldenLampEvent.Status == EventStatus.New)
            {
                OpenMarketingEvent(_goldenLamp.GoldenLampEvent);
            }

            // End time and icon are copied even while the lamp is hidden, so they are already
            // current when it appears.
            if (lamp != null)
            {
                _goldenLamp.EndTime = lamp.EndTime;
                
                _goldenLamp.Icon = lamp.LampIcon;
            }
        }

        private void UpdateEventsVisual()
        {
            // The badge counts only new, visible events, while the button's visibility below
            // depends on any visible event.
            var newItemsCount = _eventsViewModel.Events.Count(e => e.Status == EventStatus.New && !e.Hidden);
            _eventSaleButton.SetNewItemsCount(newItemsCount);
            _eventSaleButton.Visible = GetSaleButtonVisible();
            ArrangeButtons();
        }

        private bool GetSaleButtonVisible()
        {
            var hasEvents = _eventsViewModel.Events.FirstOrDefault(x => !x.Hidden) != null;
            return hasEvents;
        }

        protected override void OnLayout(int width, int height)
        {
            base.OnLayout(width, height);
            // Aligns to the right of the Unity screen width instead of the width passed to
            // OnLayout.
            X = UnityEngine.Screen.width - Width;
            Y = OffsetY;
        }
        #region IForceEventDispathcer Members
        /// <summary>
        /// Lets other objects dispatch events through this widget's DispatchEvent.
        /// </summary>
        public void ForceDispatchEvent<T>(T evt) where T : Event
        {
            DispatchEvent(evt);
        }
        #endregion

        public void SetConnectionLost(bool isConnectionLost)
        {
            _disconnectButton.Visible = isConnectionLost;
            ArrangeButtons();
        }

        /// <summary>
        /// Returns whether an event window was opened. Below the auto-open level, only new
        /// visible events with a nonzero minimum level the lord has reached qualify.
        /// </summary>
        public bool TryOpenNewEvent()
        {
            var marketingEvent = GetNewNotHiddenEvent();

            // Below the auto-open level the default choice is replaced by the filtered one.
            // Example: at lord level 3, new visible events with MinLordLevel 0 or 5 are skipped,
            // and one with 2 is opened.
            if (_lordViewModel.Level < _eventsViewModel.AutoOpenLordLevel)
            {
                marketingEvent = _eventsViewModel.Events.FirstOrDefault(
                    e =>
                    e.Status == EventStatus.New && !e.Hidden && e.MinLordLevel != 0 &&
                    !(e.MinLordLevel > _lordViewModel.Level));
            }
            if (marketingEvent == null)
            {
                return false;
            }
            OpenMarketingEvent(marketingEvent);
            return true;

        }
    }
}
