/*
 * Base control for one production cycle card of a process building, showing its title, clock,
 * progress bar, price, produced resource and a start or hurry-up block. SetModels supplies the
 * lord and events models. The owner then calls UpdateVisual with a cycle and whether it is the
 * active one, which caches that state in fields and runs UpdateTime and UpdateProductionCondition;
 * resource and free-skip change events rerun UpdateProductionCondition. Subclasses supply the
 * resource and price data through two abstract methods. They change behavior by overriding hooks
 * such as CanBeHurryUpped, IsPremium and IsEnoughResourcesForSkip, which all return false by
 * default. Start, cancel and speed-up clicks become dispatched production events or a refill
 * dialog.
 */
#region Using

using System;
using Flash;
using Flash.Controls;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Entities.Buildings;
using ViewModel.Models;
using FlashView;
using FlashView.Events;
using FlashView.Utils;
using FlashView.ViewEntities;
using UILocalization;
using FlashView.Windows.DialogStates;
using FlashView.WindowManager;
using Button = Flash.Controls.Button;

#endregion

namespace FlashView.Controls.Bath
{
    internal abstract class CycleControl<TBuilding, TCycle, TIncrementControl> : Control, IForceEventDispathcer
        where TCycle : Cycle
        where TBuilding : ProcessBuilding
        where TIncrementControl : Control, new()
    {
        #region Init

        [Bind("title")]
        private readonly TextField _txtTitle = new TextField();

        [Bind("clock_txt")]
        private readonly TextField _txtClock = new TextField();

        [Bind("res_txt")]
        private readonly TextField _produceResourceCount = new TextField();

        [Bind("bathProgress_bar")]
        private readonly AnimatedProgressBar _progressBar = new AnimatedProgressBar();

        [Bind("cash")]
        private readonly MultiPriceControl _price = new MultiPriceControl();
        
        [Bind("free")]
        private readonly FrameText _freeText = new FrameText();

        [Bind("startFinishBlock_mc")]
        private readonly StartFinishBlock _startFinish = new StartFinishBlock();

        [Bind("closeS_btn")]
        private readonly Button _btnCancel = new Button();
        
        [Bind("titleFrame")]
        private readonly Control _titleBack = new Control();

        [Bind("glow")]
        private readonly Control _backGlow = new Control();

        [Bind("bathItemSize")]
        private readonly Control _size = new Control();

        [Bind("produceIcon_mc")]
        private readonly ResourceIcon _produceResourceIcon = new ResourceIcon();

        [Bind("anim_mc")]
        private readonly Flash.MovieClip _noHurryUpAnim = new Flash.MovieClip();

        [Bind("top_line")]
        private readonly Control _topLine = new Control();

        [Bind("paShields_mc")]
        private readonly Controls.Premium.PremiumIconAvatar _premiumIconAvatar = new Premium.PremiumIconAvatar();

        [Bind("paLight_mc")]
        private readonly Control _premiumAccountLight = new Control();

        /// <summary>
        /// Subclass-specific counter shown in place of the produced resource icon and count when
        /// ShowCustomIncrementBlock(true) is called.
        /// </summary>
        [Bind("plusMinus_mc")] 
        protected readonly TIncrementControl ResourcesCounter = new TIncrementControl();

        protected CycleControl()
        {
        }
        #endregion

        #region IForceEventDispathcer members

        /// <summary>
        /// Explicit implementation, so outside code can dispatch events through this control only
        /// when it holds it as IForceEventDispathcer.
        /// </summary>
        void IForceEventDispathcer.ForceDispatchEvent<T>(T evt)
        {
            DispatchEvent(evt);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Subclasses report the resource icon and amount this cycle produces; isActiveWorking is
        /// true while this cycle is the one running.
        /// </summary>
        protected abstract void GetProduceIconAndCount(TCycle cycle, bool isActiveWorking, LordViewModel lordViewModel, out ResourceIconType iconType, out int resCount);

        /// <summary>
        /// The return value decides whether the price is shown: false hides the price control in
        /// UpdatePriceControl.
        /// </summary>
        protected abstract bool GetPriceIconAndCount(TCycle cycle, bool isActiveWorking, LordViewModel lordViewModel, out ResourceIconType iconType, out int resCount);
        
        #endregion

        #region Fields
        
        /// <summary>
        /// Cached by UpdateVisual so event handlers and UpdateProductionCondition can redraw
        /// without arguments.
        /// </summary>
        private bool _isActive;
        private bool _isWorking;
        private bool _isEnoughConditions;

        private TCycle _cycle;
        private LordViewModel _lordViewModel;
        private EventsViewModel _events;

        /// <summary>
        /// Target for status text. It must be set before the start block or the maximize button is
        /// hovered, because only ClearStatusLine checks it for null.
        /// </summary>
        public IScrollerWithStatusLine ScrollerWithStatusLine;

        /// <summary>
        /// Last value applied by SetHurryUpAnimation, so the clip is only restarted or stopped on a
        /// change.
        /// </summary>
        private bool _isAnimationPlaying;
        
        #endregion

        #region Properties

        /// <summary>
        /// Run by OnStartClick after a non-left click or when ShouldCloseAfterStart is true; when
        /// it is null, nothing happens.
        /// </summary>
        public Action CloseActionIfCantBeHurryUp { get; set; }

        public TBuilding Building { get; set; }

        /// <summary>
        /// By default the card closes after a start only when the cycle cannot be hurried up.
        /// </summary>
        protected virtual bool ShouldCloseAfterStart
        {
            get { return !CanBeHurryUpped(_cycle); }
        }

        #endregion

        #region Init

        protected override void Init()
        {
            base.Init();

            // The clock shows a zero time until a cycle is set.
            _txtClock.Text = TimeFormat.ConvertSecondsToStopedTime(new TimeSpan(0, 0, 0));
            _startFinish.State = StartFinishBlockState.Start;

            _startFinish.StartClick += OnStartClick;

            _btnCancel.Click += OnCancelClick;
            // The lambda reads _lordViewModel and _cycle when the event fires, so it uses whatever
            // SetModels and UpdateVisual set last.
            _startFinish.HurryUp += (() => OnSpeedUpClick(_lordViewModel, _cycle));
            _startFinish.MouseOver += ((o, e) => FillStatusLine(true));
            _startFinish.MouseOut += ((o, e) => ClearStatusLine());

            _price.MouseOverMaximizeButton += OnMouseOverMaximizeButton;
            _price.Maximized += OnMaximizedClick;

            _backGlow.Visible = false;
            _btnCancel.Visible = false;
            _premiumIconAvatar.Visible = false;
            _premiumAccountLight.Visible = false;

            _btnCancel.TooltipText = TextResources.ProductionCycleCloseTooltip;

            _produceResourceIcon.MouseOver += OnMouseOverProduceResource;
            _produceResourceCount.MouseOver += OnMouseOverProduceResource;
            _produceResourceIcon.MouseOut += OnMouseOutProduceResource;
            _produceResourceCount.MouseOut += OnMouseOutProduceResource;

            _freeText.FrameTextMode = FrameTextMode.KeepMinWidth;
            _freeText.SetText(TextResources.FreeSkipButtonText);
            
            // Cards start with the standard resource icon and count; subclasses switch to
            // ResourcesCounter when they need it.
            ShowCustomIncrementBlock(false);
        }

        protected void ShowCustomIncrementBlock(bool show)
        {
            ResourcesCounter.Visible = show;
            _produceResourceCount.Visible = !show;
            _produceResourceIcon.Visible = !show;
        }

        private void OnMouseOutProduceResource(object sender, MouseEvent e)
        {
            DispatchEvent(new VisibilityTooltipEvent(false, _produceResourceCount));
        }

        private void OnMouseOverProduceResource(object sender, MouseEvent e)
        {
            var tooltip = GetProduceResourceIconTooltip(_cycle, _lordViewModel.Fraction);
            // With the default GetProduceResourceIconTooltip, hovering shows no tooltip at all.
            if (string.Empty == tooltip)
                return;

            DispatchEvent(new SystemTooltipFillEvent(tooltip));
            DispatchEvent(new VisibilityTooltipEvent(true, _produceResourceCount));
        }

        protected virtual string GetProduceResourceIconTooltip(TCycle cycle, FractionType fractionType)
        {
            return string.Empty;
        }

        #endregion

        #region Form Update

        /// <summary>
        /// Each call adds another set of handlers, and this class never removes them, so repeated
        /// calls run each update once per call.
        /// </summary>
        public virtual void SetModels(LordViewModel lordViewModel, EventsViewModel events)
        {
            _events = events;
            _lordViewModel = lordViewModel;

            _lordViewModel.ResourcesUpdated += UpdateProductionCondition;
            _lordViewModel.IdentityUpdated += UpdatePremium;
            _lordViewModel.PremiumInfo.Changed += UpdatePremium;
            _lordViewModel.FreeSkipsInfo.Changed += UpdateProductionCondition;
        }

        private void UpdatePremium()
        {
            _premiumIconAvatar.SwitchToFaction(_lordViewModel.Fraction);
            _premiumIconAvatar.SetTiming(_lordViewModel.PremiumInfo.ActiveUntill);
        }

        /// <summary>
        /// Does nothing until Building is set and a cycle is given. The premium avatar shows only
        /// for a premium cycle that is running, active and cannot be hurried up.
        /// </summary>
        public void UpdateVisual(TCycle cycle, bool isActive, bool isEnoughConditions)
        {
            if (Building == null || cycle == null)
                return;

            _cycle = cycle;
            _isActive = isActive;
            _isWorking = Building.IsWorking;
            _isEnoughConditions = isEnoughConditions;

            _txtTitle.Text = _cycle.CycleDescription;

            _txtTitle.Visible = !string.IsNullOrEmpty(_cycle.CycleDescription);
            _titleBack.Visible = _txtTitle.Visible;

            UpdateCycleVisual(cycle);

            _backGlow.Visible = _isWorking && _isActive;
            _premiumAccountLight.Visible = IsPremium(_cycle);
            _premiumIconAvatar.Visible = IsPremium(_cycle) && _isWorking && _isActive && !CanBeHurryUpped(_cycle);
            UpdateTime();
            UpdateProductionCondition();
            FillStatusLine(_startFinish.IsMouseOver());
        }

        protected virtual void UpdateCycleVisual(TCycle cycle)
        {
            
        }

        public void UpdateTime()
        {
            if (_isWorking && _isActive)
            {
                // Example: 90061 seconds left is 1 day and more, so the days-and-hours format is
                // used, while 3600 uses hours and minutes. Outside InProcess a running card shows
                // zero time.
                var secondsLeft = Building.WorkingState==WorkingState.InProcess? Building.SecondsLeft:0;
                var time = new TimeSpan(0, 0, secondsLeft);
                _txtClock.Text = (time.Days > 0) 
                    ?TimeFormat.ConvertSecondsToStopedTime(time) //if days show days+hours
                        : TimeFormat.ConvertSecondsToHoursMinutes(time); //else show hours +mins
            }
            else
            {
                // Idle cards show the cycle's full duration.
                _txtClock.Text = TimeFormat.ConvertSecondsToStopedTime(new TimeSpan(0, 0, _cycle.CycleDuration));
            }

            // ProcessProgress is multiplied by 100 and truncated, so 0.257 gives 25; the bar is 0
            // while the building is not working.
            _progressBar.Value = _isWorking ? (int) (Building.ProcessProgress * 100f) : 0;
        }

        protected virtual bool IsPremium(TCycle cycle)
        {
            return false;
        }

        /// <summary>
        /// Has two modes. A running, active cycle shows hurry-up, with the price or the free label
        /// only if it can be hurried up. Otherwise the card shows start with its price. When the
        /// building works but this card is not active, start stays disabled. The status line is
        /// refreshed last because its text depends on these values.
        /// </summary>
        protected void UpdateProductionCondition()
        {
            if (Building == null || _cycle == null)
                return;

            var startEnabled = false;

            _topLine.Visible = !(_isWorking && _isActive);
            _freeText.Visible = false;
            _price.Visible = false;

            UpdateWorkingState(_isWorking, _cycle);

            if (_isWorking && _isActive)
            {
                startEnabled = IsEnoughResourcesForSkip(_lordViewModel, _cycle);

                var canHurryUpped = CanBeHurryUpped(_cycle);
                // The price and the free label never show together: any free skip for the building
                // plan hides the price.
                _price.Visible = canHurryUpped && !HasFreeSkips(_cycle);
                _price.CanMaximize = false;

                _freeText.Visible = canHurryUpped && HasFreeSkips(_cycle);
                _startFinish.Visible = canHurryUpped;
                _startFinish.Enabled = true;
                _startFinish.State = StartFinishBlockState.HurryUp;

                _progressBar.Visible = true;
                _btnCancel.Visible = true;
            }
            else
            {
                // startEnabled is only passed to the price control. The start block's enabled
                // state comes from _isEnoughConditions and IsEnoughResourcesToStart.
                startEnabled = _lordViewModel.CanBuy(_cycle.Price);
                _progressBar.Visible = false;
                _startFinish.State = StartFinishBlockState.Start;
                _btnCancel.Visible = false;
                _startFinish.Enabled = _isEnoughConditions && IsEnoughResourcesToStart(_lordViewModel, _cycle);

                _price.CanMaximize = CanBeMaximized(_cycle);
                _price.Visible = true;
                _startFinish.Visible = true;
            }

            if (_isWorking && !_isActive)
            {
                _startFinish.Enabled = false;
            }
            
            // The no-hurry-up animation runs while this cycle is running and cannot be sped up.
            SetHurryUpAnimation(_isWorking && _isActive && !CanBeHurryUpped(_cycle));

            EnableFilters = _isWorking && _isActive;

            UpdateProducingResources(_cycle, _isWorking, _isActive);

            // UpdatePriceControl may hide the price again when the subclass reports no price.
            if (_price.Visible)
                UpdatePriceControl(_cycle, _price, _isWorking, _isActive, startEnabled, _lordViewModel);

            if (_startFinish.IsMouseOver())
                FillStatusLine(true);
        }

        protected virtual void OnMaximizedClick()
        {
           
        }

        protected virtual bool CanBeMaximized(TCycle cycle)
        {
            return false;
        }

        protected virtual void UpdateWorkingState(bool isWorking, TCycle cycle)
        {   
        }

        private void UpdateProducingResources(TCycle cycle, bool isWorking, bool isActive)
        {
            ResourceIconType iconType;
            int resCount;
            var processed = isWorking && isActive;
            GetProduceIconAndCount(cycle, processed, _lordViewModel, out iconType, out resCount);
            _produceResourceIcon.SwitchToResource(iconType);
            _produceResourceCount.SetFormatedText(GetResourceBounsText(resCount, IsPremium(cycle)));
        }

        protected virtual string GetResourceBounsText(int resCount, bool isPremium)
        {
            return FormattingUtils.GetResourceBounsText(resCount, isPremium);
        }

        protected virtual bool CanBeHurryUpped(TCycle cycle)
        {
            return false;
        }
        protected virtual bool HasFreeSkips(TCycle cycle)
        {
            // Free skips are counted per building plan, not per cycle.
            return _lordViewModel.FreeSkipsInfo.GetFreeSkips(Building.BuildingPlan) > 0;
        }
        
        #region AnimTime
        private void SetHurryUpAnimation(bool playAnimation)
        {
            if (_noHurryUpAnim == null)
                return;

            // Acts only on a change, so repeated updates do not restart the clip from frame 1.
            if (_isAnimationPlaying == playAnimation)
                return;
            _isAnimationPlaying = playAnimation;

            _noHurryUpAnim.Visible = playAnimation;
            if (playAnimation)
                _noHurryUpAnim.GotoAndPlay(1);
            else
                _noHurryUpAnim.GotoAndStop(1);
        }
        #endregion

        #endregion
        #region StatusLine

        public float GetWidth()
        {
            return _size.Width;
        }

        private void ClearStatusLine()
        {
            if(ScrollerWithStatusLine != null)
            {
                ScrollerWithStatusLine.SetStatusLine(string.Empty);
            }
        }

        /// <summary>
        /// Checks run in order: cannot afford to start, cannot afford the skip, then an idle cycle
        /// that can be hurried up gets click-to-start; anything else clears the line. Nothing
        /// happens unless the cursor is over the start button and a cycle is set.
        /// </summary>
        protected virtual void FillStatusLine(bool isOverStartButton)
        {
            if (!isOverStartButton || _cycle == null)
                return;

            if (!_isWorking && !IsEnoughResourcesToStart(_lordViewModel, _cycle))
            {
                ScrollerWithStatusLine.SetStatusLine(TextResources.BuildingItemScrollerStatusNotEnougthResources);
                return;
            }
            if (_isWorking && _isActive && !IsEnoughResourcesForSkip(_lordViewModel, _cycle))
            {
                ScrollerWithStatusLine.SetStatusLine(TextResources.BuildingItemScrollerStatusNotEnougthResourcesForHurryUp);
                return;
            }
            if (!_isWorking && CanBeHurryUpped(_cycle))
            {
                ScrollerWithStatusLine.SetStatusLine(TextResources.BuildingItemScrollerStatusClickToStart);
                return;
            }

            ScrollerWithStatusLine.SetStatusLine(string.Empty);
        }

        protected virtual bool IsEnoughResourcesForSkip(LordViewModel lordViewModel, TCycle cycle)
        {
            return false;
        }

        private void OnMouseOverMaximizeButton(bool over)
        {
            var text = over ? TextResources.BuildingItemScrollerStatus_OverMaximize : string.Empty;
            this.ScrollerWithStatusLine.SetStatusLine(text);
        }

        #endregion
     
        /// <summary>
        /// Empty and gold-bearing prices count as affordable, so start stays enabled and
        /// OnStartClick can offer a refill dialog instead; other prices need CanBuy. Example: a
        /// price with Gold 10 returns true even with 0 gold in stock.
        /// </summary>
        private static bool IsEnoughResourcesToStart(LordViewModel lordViewModel, TCycle cycle)
        {
            if ((cycle.Price == ResourcePack.Empty) || (cycle.Price.Gold > 0))
                return true;
            return lordViewModel.CanBuy(cycle.Price);
        }

        private void UpdatePriceControl(TCycle cycle, MultiPriceControl price, bool isWorking, bool isActive, bool startEnabled, LordViewModel lordViewModel)
        {
            ResourceIconType iconType;
            int resCount;
            var processed = isWorking && isActive;
            var hasPrice = GetPriceIconAndCount(cycle, processed, lordViewModel, out iconType, out resCount);
            price.Visible = hasPrice;
            price.SetPrice(resCount, iconType, startEnabled, isWorking);
        }

        /// <summary>
        /// When the gold in stock is below the cycle's gold price, a refill dialog opens at
        /// Important priority instead of starting. Otherwise a start event is dispatched if the
        /// subclass creates one. The close action runs afterwards in either case.
        /// </summary>
        protected virtual void OnStartClick(MouseButton mouseButton)
        {
            if (_cycle == null || Building == null)
                return;

            if (_cycle.Price.Gold > 0 && _lordViewModel.Resources.Gold < _cycle.Price.Gold)
            {
                DispatchEvent(new ShowDialogEvent(new RefillAccountDialogState(_cycle.Price.Gold, _lordViewModel, _events, this), WindowPriority.Important));
            }
            else
            {
                var startProductionEvent = CreateStartProductionEvent(_cycle);
                if(startProductionEvent != null)
                {
                    DispatchEvent(startProductionEvent);
                }
            }
            
            if (ShouldCloseAfterStart || mouseButton != MouseButton.Left)
            {
                if (CloseActionIfCantBeHurryUp != null)
                    CloseActionIfCantBeHurryUp();
            }
       }

        /// <summary>
        /// Subclasses may return null, and OnStartClick then dispatches nothing.
        /// </summary>
        protected virtual StartProductionEvent CreateStartProductionEvent(TCycle cycle)
        {
            return new StartProductionEvent(Building, _cycle.Index);
        }

        /// <summary>
        /// Cancel is visible only while this cycle is running and active.
        /// </summary>
        private void OnCancelClick(object sender, MouseEvent e)
        {
            DispatchEvent(new StopProductionEvent(Building));
        }

        /// <summary>
        /// Does nothing by default; subclasses that allow hurry-up put the speed-up action here.
        /// </summary>
        protected virtual void OnSpeedUpClick(LordViewModel lordViewModel, TCycle cycle)
        {
        }
    }
}
