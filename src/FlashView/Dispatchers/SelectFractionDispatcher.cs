/*
 * Runs the fraction-selection screen: a selection widget between two clickable hero backdrops,
 * each with a grey overlay animation, plus an exit button and a dialog layer. A single state field
 * drives the screen. Every change goes through SwitchToState, which stores the state and sets
 * visibility and enabled flags with a bitwise flag test. The Play button raises
 * AccountActivationRequest with the chosen fraction and name. Entering NameConfirmation opens a
 * yes/no dialog: yes raises OnNicknameAccepted and no returns to selection. Backdrop clicks and
 * widget fraction changes keep the selected hero and the grey overlays in step.
 */
namespace FlashView.Dispatchers
{
    using System;
    using Flash;
    using Flash.Controls;
    using Flash.Utils;
    using FlashView.Events;
    using FlashView.Utils;
    using FlashView.Widgets;
    using FlashView.Windows;
    using FlashView.Windows.DialogStates;
    using FlashView.WindowManager;
    using UILocalization;
    using ViewModel;
    using ViewModel.Entities;

    [Root]
    internal class SelectFractionDispatcher : Widget, ISelectFractionDispatcher
    {
        /// <summary>
        /// Each member is its own bit, so IsNeededState can test the current state against several
        /// states in one mask. None is 0 and matches no mask.
        /// </summary>
        [Flags]
        public enum SelectFractionState
        {
            None = 0,
            SelectFraction = 1,
            SelectFractionResponseLoading = 1 << 1,
            NameConfirmation = 1 << 2,
        }

        /// <summary>
        /// Starts as None. Init applies whatever value the field holds at that point, so a Switch
        /// call made before Init still takes effect.
        /// </summary>
        private SelectFractionState _currentState;
        
        [Bind("dialog_pnl")]
        private readonly DialogWindow _dialog = new DialogWindow();

        [Bind("choiseFraction_pnl")]
        private readonly SelectFractionWidget _selectFractionWidget = new SelectFractionWidget();

        /// <summary>
        /// Left backdrop; clicking it selects Hierophant.
        /// </summary>
        [Bind("leftRock_mc")]
        private readonly FractionHeroWidget _doctBack = new FractionHeroWidget(false);

        /// <summary>
        /// Right backdrop; clicking it selects Brute.
        /// </summary>
        [Bind("rightRock_mc")]
        private readonly FractionHeroWidget _adornBack = new FractionHeroWidget(true);

        [Bind("out_btn")]
        private readonly TextButton _btnExit = new TextButton();

        [Bind("opaque_mc")]
        private readonly NonClickableWidget _transparent = new NonClickableWidget();
        
        [Bind("animationBack_mc")]
        private readonly Control _animationBack = new Control();

        /// <summary>
        /// Grey overlay animations for the two sides. Init turns off mouse input for both so they
        /// never take clicks.
        /// </summary>
        [Bind("hitTestDoct_mc")]
        private readonly Control _doctGreyBack = new Control();

        [Bind("hitTestAdorn_mc")]
        private readonly Control _adornGreyBack = new Control();

        /// <summary>
        /// Raised by OnPlayGame with the widget's current fraction and player name.
        /// </summary>
        public event Action<FractionType, string> AccountActivationRequest;

        /// <summary>
        /// Raised with the widget's player name when the yes action of the name-confirmation dialog
        /// runs.
        /// </summary>
        public event Action<string> OnNicknameAccepted;

        public void ShowError(string errorText, bool isFatalError)
        {
            if (isFatalError)
            {
                this.DispatchEvent(new ShowDialogEvent(new ExitDialogState(errorText), WindowPriority.ALARM));
            }
            else
            {
                // When the OK dialog is closed, its callback goes back to SelectFraction only if
                // the state still equals SelectFractionResponseLoading. Closing it in any other
                // state changes nothing.
                var errorState = new OkDialogState(errorText, () =>
                {
                    if (_currentState == SelectFractionState.SelectFractionResponseLoading)
                    {
                        SwitchToState(SelectFractionState.SelectFraction);
                    }
                });

                this.DispatchEvent(new ShowDialogEvent(errorState, WindowPriority.Important));
            }
        }

        public void SwitchToSelectFraction()
        {
            SwitchToState(SelectFractionState.SelectFraction);
        }

        public void SwitchToSelectFraction(string nickname, Gender gender)
        {
            // Gender goes to both backdrops before the state switch. The nickname is stripped of
            // characters rejected by RemoveInvalidChars before the widget shows it.
            _doctBack.Gender = gender;
            _adornBack.Gender = gender;
            SwitchToState(SelectFractionState.SelectFraction);
            _selectFractionWidget.Nickname = UserValidation.RemoveInvalidChars(nickname);
        }

        public void SwitchToNameConfirmation()
        {
            // Switching into this state opens the confirmation dialog unless a dialog is already
            // visible.
            SwitchToState(SelectFractionState.NameConfirmation);
        }

        public void SetDefaultFraction(FractionType faction)
        {
            // Sets the widget's fraction directly; backdrop highlighting follows only if the
            // widget raises FractionChanged.
            _selectFractionWidget.Fraction = faction;
        }

        public void SwitchToLoading()
        {
            SwitchToState(SelectFractionState.SelectFractionResponseLoading);
        }

        public void SwitchToDefaultState()
        {
            SwitchToState(SelectFractionState.None);
        }

        protected override void Init()
        {
            base.Init();

            new WindowManager(this, _transparent, _dialog, new System.Collections.Generic.List<DisplayObject>(), new System.Collections.Generic.List<DisplayObject>());

            _btnExit.Text = TextResources.LoginScreen_ExitButton;
            _btnExit.Click += (s, a) => UnityEngine.Application.Quit();

            // Play and fraction-change events from the widget are the only routes from the widget
            // back into this class.
            _selectFractionWidget.PlayGamePressed += OnPlayGame;
            _selectFractionWidget.FractionChanged += () =>
            {
                UpdateBackFactionVisual(_selectFractionWidget.Fraction);
            };

            // A backdrop click starts that side's grey animation first, then sets the widget's
            // fraction. Any FractionChanged raised by the widget then updates the Selected flags
            // as well.
            _doctBack.Click += (s, a) =>
                {
                    SetGreyBack(FractionType.Hierophant);
                    _selectFractionWidget.Fraction = FractionType.Hierophant;
                };

            _adornBack.Click += (s, a) =>
                {
                    SetGreyBack(FractionType.Brute);
                    _selectFractionWidget.Fraction = FractionType.Brute;
                };

            // The overlay starts hidden and the background animation starts playing. The stored
            // state is applied at once.
            _transparent.Visible = false;
            _animationBack.PlayChildren();
            SwitchToState(_currentState);

            _doctGreyBack.MouseEnabled = _doctGreyBack.MouseChildren = false;
            _adornGreyBack.MouseEnabled = _adornGreyBack.MouseChildren = false;
        }

        private void SwitchToState(SelectFractionState state)
        {
            // Must be stored first, because each IsNeededState call below reads the field, not the
            // argument.
            _currentState = state;

            // In any state other than None, the widget, both backdrops and the exit button are
            // visible.
            _selectFractionWidget.Visible = IsNeededState(SelectFractionState.SelectFraction | SelectFractionState.SelectFractionResponseLoading | SelectFractionState.NameConfirmation);
            _doctBack.Visible = IsNeededState(SelectFractionState.SelectFraction | SelectFractionState.SelectFractionResponseLoading | SelectFractionState.NameConfirmation);
            _adornBack.Visible = IsNeededState(SelectFractionState.SelectFraction | SelectFractionState.SelectFractionResponseLoading | SelectFractionState.NameConfirmation);
            _btnExit.Visible = IsNeededState(SelectFractionState.SelectFraction | SelectFractionState.SelectFractionResponseLoading | SelectFractionState.NameConfirmation);

            // Only SelectFraction enables the widget and the backdrops. During loading and name
            // confirmation they stay visible but disabled.
            _selectFractionWidget.Enabled = IsNeededState(SelectFractionState.SelectFraction);
            _selectFractionWidget.SetPlayButtonState(_currentState);
            _doctBack.Enabled = IsNeededState(SelectFractionState.SelectFraction);
            _adornBack.Enabled = IsNeededState(SelectFractionState.SelectFraction);

            _doctGreyBack.Visible = _adornGreyBack.Visible = IsNeededState(SelectFractionState.SelectFraction | SelectFractionState.SelectFractionResponseLoading | SelectFractionState.NameConfirmation);

            // An exact comparison, so only a switch into NameConfirmation opens the dialog.
            if (_currentState == SelectFractionState.NameConfirmation)
            {
                ShowNameConfirmationDialog();
            }

            // The background animation is hidden only in None.
            _animationBack.Visible = state != SelectFractionState.None;
        }

        private bool IsNeededState(SelectFractionState states)
        {
            // Example: current state SelectFractionResponseLoading (2) against the mask
            // SelectFraction|Loading|NameConfirmation (7) gives 2, which is true. State None (0)
            // gives false for any mask.
            var result = (states & _currentState) != 0;
            return result;
        }

        private void OnPlayGame()
        {
            EventHelper.Invoke(AccountActivationRequest, _selectFractionWidget.Fraction, _selectFractionWidget.PlayerName);
        }

        private void ShowNameConfirmationDialog()
        {
            // Returning early when a dialog is already shown stops repeated switches into
            // NameConfirmation from stacking dialogs.
            if (_dialog.Visible)
            {
                return;
            }

            var message = string.Format(TextResources.NicknameConfirmationDialogMessage, _selectFractionWidget.PlayerName);
            // Yes raises OnNicknameAccepted and leaves the state as NameConfirmation. No switches
            // back to SelectFraction.
            var state = new YesNoDialogState(
                message,
                () =>
                {
                    EventHelper.Invoke(OnNicknameAccepted, _selectFractionWidget.PlayerName);
                },
                () =>
                {
                    SwitchToState(SelectFractionState.SelectFraction);
                });

            this.DispatchEvent(new ShowDialogEvent(state, WindowPriority.Important));
            return;
        }

        private void UpdateBackFactionVisual(FractionType fraction)
        {
            // At most one backdrop is Selected. A fraction that is neither Brute nor Hierophant
            // clears both, and SetGreyBack then treats it like Hierophant.
            _adornBack.Selected = fraction == FractionType.Brute;
            _doctBack.Selected = fraction == FractionType.Hierophant;
            SetGreyBack(fraction);
        }

        private void SetGreyBack(FractionType fraction)
        {
            // For any fraction other than Brute, the right overlay plays from frame 1 and the left
            // one stops on frame 1. For Brute it is the reverse, so the side that was not chosen
            // plays.
            if (fraction != FractionType.Brute)
            {
                _adornGreyBack.GotoAndPlay(1);
                _doctGreyBack.GotoAndStop(1);
            }
            else
            {
                _doctGreyBack.GotoAndPlay(1);
                _adornGreyBack.GotoAndStop(1);
            }
        }

        protected override void OnLayout(int width, int height)
        {
            // The overlay covers the whole screen.
            _transparent.X = 0;
            _transparent.Y = 0;
            _transparent.Width = width;
            _transparent.Height = height;

            _btnExit.X = width - _btnExit.Width - 10;
            _btnExit.Y = height - _btnExit.Height - 10;

            // The animation is centred horizontally and rests on the bottom edge; a width of 1280
            // and bounds width of 800 give X = 240.
            _animationBack.X = (width - _animationBack.MouseBounds.width) / 2;
            _animationBack.Y = height - _animationBack.MouseBounds.height;

            _doctGreyBack.X = 0;
            _doctGreyBack.Height = height;

            _doctGreyBack.X = 0;
            _doctGreyBack.Height = height;

            // The grey overlays stretch to full height, one at the left edge and one with its
            // origin at the right edge.
            _adornGreyBack.X = width;
            _adornGreyBack.Height = height;
        }
    }
}
