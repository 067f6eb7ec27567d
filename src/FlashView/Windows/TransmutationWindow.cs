/*
 * Runs the window for a Transmutation building, where the player puts crystals into slots, starts
 * the process for silver, hurries it up with gold or a free skip, and collects the talents it
 * produces. Model changes come in through OnBuildingChanged and the resources-updated handler, and
 * both end in UpdateVisual. UpdateVisual rebuilds the state of every control from the building's
 * WorkingState (Free, InProcess, Finished) and the lord's resources. User actions change the
 * building itself only through UICrystalCount and LastCycleCrystalCount; otherwise they dispatch
 * events such as SetTransmutationCountEvent, StartProductionEvent or CollectTalentEvent for other
 * handlers. _transmutation stays null until the first OnBuildingChanged, and the click handlers
 * expect a building to be set by then.
 */
using System.Collections.Generic;
using FlashView.Controls;
using FlashView.Controls.Bath;
using FlashView.DragNDrop;
using FlashView.Events;
using FlashView.Utils;
using FlashView.WindowManager;
using Flash;
using Flash.Controls;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Entities.Buildings;
using ViewModel.Models;
using Button = Flash.Controls.Button;
using UILocalization;


namespace FlashView.Windows
{
	internal class TransmutationWindow : SinlgeProcessWindow<Transmutation>, IForceEventDispathcer
	{
		/// <summary>
		/// Assigned in the constructor rather than inline because the scroller needs the
		/// LordViewModel.
		/// </summary>
		[Bind("list_mc")]
		private readonly CrystalItemsScroller _crystalItemsScroller;

		[Bind("bonus_txt")]
		private readonly TextField _talentsBonus = new TextField();

		[Bind("price_mc")]
		private readonly CostControl _price = new CostControl();

		[Bind("priceControl")]
		private readonly IncrementResourceControl _priceControl = new IncrementResourceControl();

		[Bind("end_R")]
		private readonly Button _btnFillCrystals = new Button();

		[Bind("end_L")]
		private readonly Button _btnRemoveCrystals = new Button();

		[Bind("free")]
		private readonly FrameText _freeText = new FrameText();

		[Bind("startFinishBlock_mc")]
		private readonly StartFinishBlock _startFinish = new StartFinishBlock();

		[Bind("closeS_btn")]
		private readonly Button _btnCancelTransmutation = new Button();

		[Bind("skips")]
		private readonly FrameText _skips = new FrameText();

		[Bind("buy_btn")]
		private readonly Button _buyBtn = new Button();

		[Bind("anim_mc")] private readonly MovieClip _noHurryUpAnim = new MovieClip();

		/// <summary>
		/// Scratch list reused across refreshes; FillItems clears and repopulates it on each
		/// UpdateVisual.
		/// </summary>
		private readonly List<CrystalScrollerItem> _crystalScrollerItems = new List<CrystalScrollerItem>();
		private readonly EventsViewModel _events;
		private Transmutation _transmutation;
		/// <summary>
		/// Last hover state of the upgrade button, kept so that a building change re-applies the
		/// same slot highlight.
		/// </summary>
		private bool _isUpgradeButtonOver;

		public TransmutationWindow(BuildingsViewModel buildingsViewModel, LordViewModel lordViewModel, EventsViewModel events)
			: base(buildingsViewModel, lordViewModel, autocollectResources: false)
		{
			_events = events;
			// Registered in the constructor, before Init, and runs on every resource update for
			// the window's lifetime.
			LordViewModel.ResourcesUpdated += () =>
			                                	{
			                                		// Caps the crystal selector at 999 or at the
			                                		// crystals owned, whichever is lower: 1500 crystals
			                                		// give 999, 420 give 420.
			                                		_priceControl.Max = LordViewModel.Resources.Crystal >= 1000 ? 999 : LordViewModel.Resources.Crystal;
			                                		UpdateVisual();
			                                	};
			_crystalItemsScroller = new CrystalItemsScroller(lordViewModel);
		}

		protected override void Init()
		{
			base.Init();
			// The animation keeps playing while hidden; UpdateVisual shows it only when a running
			// process cannot be skipped.
			_noHurryUpAnim.Visible = false;
			_noHurryUpAnim.Play();
			_talentsBonus.Visible = false;
			_btnRemoveCrystals.Visible = false;
			_startFinish.State = StartFinishBlockState.Start;
			_btnCancelTransmutation.Visible = false;
			_startFinish.StartClick += OnStartClick;
			_startFinish.Collect += OnCollect;
			_startFinish.HurryUp += OnSpeedUp;
			_startFinish.Fill += OnFillCrystalsClick;
			_btnCancelTransmutation.Click += OnCancelClick;
			_startFinish.MouseOver += (o, e) => FillStatusLine();
			_startFinish.MouseOut += (o, e) => _crystalItemsScroller.SetStatusLine(string.Empty);
			this.AddEventListener<DropEvent>(OnDropEvent);
			_btnCancelTransmutation.TooltipText = TextResources.TooltipStopTransmutation;
			_freeText.FrameTextMode = FrameTextMode.KeepMinWidth;
			_freeText.SetText(TextResources.FreeSkipButtonText);
			_priceControl.SetLordViewModel(LordViewModel);
			_priceControl.Max = 999;
			// Setting the control's value raises ValueChanged, so the fill button also reaches
			// OnValueChanged.
			_btnFillCrystals.Click += (o, s) => _priceControl.Value = _priceControl.Max;
			_crystalItemsScroller.CrystalItemClicked += OnCrystalItemClicked;
			_crystalItemsScroller.CollectTalents += OnCollect;
			// Every change of the selector, from the user or from code, records UICrystalCount and
			// dispatches SetTransmutationCountEvent.
			_priceControl.ValueChanged += () => OnValueChanged(_priceControl.Value);
			_skips.Visible = false;
			_skips.FrameTextMode = FrameTextMode.KeepMinWidth;
		}

		/// <summary>
		/// Repeats the previous cycle's crystal count if there was one, otherwise fills every slot,
		/// capped by the crystals owned. With LastCycleCrystalCount 0, SlotsCount 6 and 4 crystals,
		/// the value becomes 4.
		/// </summary>
		private void OnFillCrystalsClick()
		{
			var count = _transmutation.LastCycleCrystalCount > 0
			            	? _transmutation.LastCycleCrystalCount
			            	: _transmutation.SlotsCount;
			_priceControl.Value = count > LordViewModel.Resources.Crystal
			                      	? LordViewModel.Resources.Crystal
			                      	: count;
		}

		/// <summary>
		/// Slot clicks do nothing while a process runs. An empty slot adds one crystal, a filled
		/// slot without a talent sets the count to the slot argument, and a slot holding a talent
		/// collects.
		/// </summary>
		private void OnCrystalItemClicked(CrystalScrollerItem crystalItem, int slot)
		{
			if (_transmutation.WorkingState == WorkingState.InProcess)
			{
				return;
			}

			if (crystalItem.Empty)
			{
				// Adds a crystal only while owned crystals exceed the filled slots: with 3
				// crystals and 3 filled slots, the not-enough-crystals dialog is shown instead.
				if (LordViewModel.Resources.Crystal - _crystalItemsScroller.FIlledSlotsCount > 0)
				{
					OnValueChanged(_priceControl.Value + 1);
				}
				else
				{
					this.DispatchEvent(
						new ShowDialogEvent(
							new DialogStates.OkDialogState(TextResources.BuildingItemScrollerStatusNotEoughCrystalsDialog),
							WindowPriority.Important));
				}
				
			}
			else if (!crystalItem.Empty && crystalItem.Talent == null)
			{
				OnValueChanged(slot);
			}
			else
			{
				OnCollect();
			}
		}

		/// <summary>
		/// Records the count on the building first, then dispatches an event carrying the same
		/// value.
		/// </summary>
		private void OnValueChanged(int value)
		{
			_transmutation.UICrystalCount = value;
			this.DispatchEvent(new SetTransmutationCountEvent(_transmutation, value));
		}

		private void OnCancelClick(object sender, Flash.MouseEvent e)
		{
			this.DispatchEvent(new StopProductionEvent(_transmutation));
		}

		/// <summary>
		/// A drop ends whatever drag is in progress and is ignored when nothing is being dragged.
		/// </summary>
		private void OnDropEvent(DropEvent obj)
		{
			if (!DnDController.IsDragging)
			{
				return;
			}
			DnDController.EndDrag();
		}

		/// <summary>
		/// Acts only while the pointer is over the start/finish block. Messages are checked in
		/// order: an empty free building, then too little silver to start, then too little gold to
		/// hurry. If none applies, the current line is left as it is.
		/// </summary>
		private void FillStatusLine()
		{
			if (!_startFinish.IsMouseOver()) return;

			if (_transmutation.WorkingState == WorkingState.Free && _transmutation.FIlledSlotsCount == 0)
			{
				_crystalItemsScroller.SetStatusLine(TextResources.BuildingItemScrollerStatusPutCrystalInScroller);
				return;
			}

			if (_transmutation.WorkingState == WorkingState.Free)
			{
				if (LordViewModel.Resources.Silver < _transmutation.SilverPrice)
				{
					_crystalItemsScroller.SetStatusLine(TextResources.BuildingItemScrollerStatusNotEnougthResources);
					return;
				}
			}

			if (_transmutation.WorkingState == WorkingState.InProcess)
			{
				if (LordViewModel.Resources.Gold < _transmutation.HurryUpPrice)
				{
					_crystalItemsScroller.SetStatusLine(TextResources.BuildingItemScrollerStatusNotEnougthResourcesForHurryUp);
					return;
				}
			}
		}

		/// <summary>
		/// Remembers how many slots were filled so the next fill repeats that count, then zeroes
		/// the UI count before asking for the collect.
		/// </summary>
		private void OnCollect()
		{
			_transmutation.LastCycleCrystalCount = _transmutation.FIlledSlotsCount;
			_transmutation.UICrystalCount = 0;
			this.DispatchEvent(new CollectTalentEvent(_transmutation));
		}

		private void OnSpeedUp()
		{
			// && binds tighter than ||, so the refill dialog appears when the connection is lost,
			// or when gold is short and no free skip applies.
			if (LordViewModel.IsConnectionLost
			    || LordViewModel.Resources.Gold < _transmutation.HurryUpPrice && !HasFreeSkips())
			{
				var state = new DialogStates.RefillAccountDialogState(_transmutation.HurryUpPrice, LordViewModel, _events, this);
				this.DispatchEvent(new ShowDialogEvent(state, WindowPriority.Important));
			}
			else
			{
				// Stays disabled until UpdateVisual re-enables it from IsWaitingHurryUpResponse.
				_btnCancelTransmutation.Enabled = false;
				this.DispatchEvent(new HurryUpProductionEvent(_transmutation));
			}
		}

		/// <summary>
		/// A free skip counts only when the plan has skips left and the hurry-up price is 0.
		/// </summary>
		private bool HasFreeSkips()
		{
			return LordViewModel.FreeSkipsInfo.GetFreeSkips(_transmutation.BuildingPlan) > 0 && _transmutation.HurryUpPrice == 0;
		}

		/// <summary>
		/// The start event carries the filled slot count. The window stays open only after a left
		/// click on a process that can be hurried; otherwise it closes.
		/// </summary>
		private void OnStartClick(MouseButton mouseButton)
		{
			this.DispatchEvent(new StartProductionEvent(_transmutation) { CustomValue = _transmutation.FIlledSlotsCount });

			if (!CanBeHurryUpped() || mouseButton != MouseButton.Left)
			{
				Close();
			}
		}

		/// <summary>
		/// Closing while the building is still Free sends a count of 0, which withdraws crystals
		/// that were placed but never started.
		/// </summary>
		public override void OnClosed()
		{
			_crystalItemsScroller.StopTutorialHighlight();

			if (_transmutation != null && _transmutation.WorkingState == WorkingState.Free)
			{
				OnValueChanged(0);
			}

			base.OnClosed();
		}

		protected override void OnBuildingChanged(Transmutation building)
		{
			// Stored first because the highlight and UpdateVisual both read _transmutation.
			_transmutation = building;
			HighLightNextOpenedSlot(building);
			_startFinish.SetWaitingHurryUpResponseAnimation(_transmutation.IsWaitingHurryUpResponse);
			UpdateVisual();
		}

		protected override int GetProcessEstimate(Transmutation building)
		{
			return building.Estimate;
		}

		/// <summary>
		/// Resets the price, free text and animation to hidden, then shows what the current state
		/// needs. The shared controls and the scroller are updated afterwards, whatever the state.
		/// </summary>
		private void UpdateVisual()
		{
			if(_transmutation==null)
				return;
			_price.Visible = false;
			_freeText.Visible = false;
			_startFinish.Visible = true;
			_noHurryUpAnim.Visible = false;

			UpdateFreeSkips();

			switch (_transmutation.WorkingState)
			{
				case WorkingState.Free:
					bool hasEnoughSilver = LordViewModel.Resources.Silver >= _transmutation.SilverPrice;
					// With no crystals placed, the block becomes a Fill button that is enabled
					// when any crystal is owned. Otherwise it becomes Start, enabled by silver,
					// with the silver price shown.
					if (_transmutation.FIlledSlotsCount == 0)
					{
						_startFinish.State = StartFinishBlockState.Fill;
						_startFinish.Enabled = LordViewModel.Resources.Crystal > 0;
					}
					else
					{
						_startFinish.Enabled = hasEnoughSilver;
						_startFinish.State = StartFinishBlockState.Start;
						_price.Visible = true;
					}
					_price.SetCost(_transmutation.SilverPrice);
					_price.UpdatePriceColor(hasEnoughSilver, CostControl.PriceType.Silver);
				break;
				case WorkingState.InProcess:
					_startFinish.State = StartFinishBlockState.HurryUp;
					var hasFreeSkips = HasFreeSkips();
					// Hurry-up needs a positive price or a free skip, and no hurry-up response may
					// be pending; the block is shown only when the process can be skipped.
					_startFinish.Enabled = CanBeHurryUpped() && !_transmutation.IsWaitingHurryUpResponse;
					_startFinish.Visible = _transmutation.CanBeSkipped;
                    if (!hasFreeSkips)
				    {
                        _price.SetCost(_transmutation.HurryUpPrice);
                        _price.UpdatePriceColor(LordViewModel.Resources.Gold >= _transmutation.HurryUpPrice, CostControl.PriceType.Gold);
					}
					// Exactly one of the gold price and the free label is visible when skipping is
					// possible; neither is shown when it is not.
					_price.Visible = !hasFreeSkips && _transmutation.CanBeSkipped;
					_freeText.Visible = hasFreeSkips && _transmutation.CanBeSkipped;

					_noHurryUpAnim.Visible = !_transmutation.CanBeSkipped;
					break;
				case WorkingState.Finished:
					_startFinish.State = StartFinishBlockState.Collect;
					_startFinish.Enabled = true;
					break;
			}

			_btnCancelTransmutation.Visible = _transmutation.WorkingState == WorkingState.InProcess;
			_btnCancelTransmutation.Enabled = !_transmutation.IsWaitingHurryUpResponse;
			_priceControl.Value = _transmutation.FIlledSlotsCount;
			_priceControl.Enabled = _transmutation.WorkingState == WorkingState.Free;
			// Enabled only in Free, with crystals owned, and when the selector is not already at
			// the owned amount: with 5 crystals and a value of 5 it is disabled.
			_btnFillCrystals.Enabled = _transmutation.WorkingState == WorkingState.Free
			                           && LordViewModel.Resources.Crystal != 0 &&
			                           LordViewModel.Resources.Crystal != _priceControl.Value;
			_crystalItemsScroller.Building = _transmutation;
			_crystalItemsScroller.FIlledSlotsCount = _transmutation.FIlledSlotsCount;
			FillItems(_crystalScrollerItems, _transmutation);
			_crystalItemsScroller.UpdatePanel(
				_transmutation.SlotsCount,
				_crystalScrollerItems,
				_transmutation.WorkingState == WorkingState.InProcess,
				Visible);
			FillStatusLine();
		}

		/// <summary>
		/// Hides the label when no free skips remain, and recomputes its X from the current widths
		/// after the text changes.
		/// </summary>
		private void UpdateFreeSkips()
		{
			var skipsCount = LordViewModel.FreeSkipsInfo.GetFreeSkips(_transmutation.BuildingPlan);
			_skips.Visible = skipsCount > 0;

			var text = string.Format(TextResources.FreeSkipTitleText, skipsCount);
			_skips.SetText(text);
			// Keeps the skips label right-aligned next to the buy button.
			_skips.X = Width - _buyBtn.Width - _skips.Width;
		}

		private void FillItems(List<CrystalScrollerItem> crystalScrollerItems, Transmutation transmutation)
		{
			// After Clear the count is 0, so the loop below creates SlotsCount new items on every
			// call.
			crystalScrollerItems.Clear();
			for (var i = transmutation.SlotsCount - crystalScrollerItems.Count; i > 0; i--)
				crystalScrollerItems.Add(new CrystalScrollerItem());
			for (int i = 0; i < transmutation.SlotsCount; i++)
			{
				// Talents map to slots by index, and slots at or past FIlledSlotsCount are marked
				// empty. SlotsCount 4, 2 filled and 1 talent give: talent+filled, filled, empty,
				// empty.
				crystalScrollerItems[i].Talent = i < transmutation.CraftedTalents.Count ? transmutation.CraftedTalents[i] : null;
				crystalScrollerItems[i].Empty = i >= transmutation.FIlledSlotsCount;
			}
		}

		/// <summary>
		/// True for a paid hurry-up or when a free skip applies.
		/// </summary>
		private bool CanBeHurryUpped()
		{
			return _transmutation.HurryUpPrice > 0 || HasFreeSkips();
		}

		/// <summary>
		/// Lets outside code dispatch an event as if it came from this window.
		/// </summary>
		public void ForceDispatchEvent<T>(T evt) where T : Event
		{
			this.DispatchEvent(evt);
		}

		public TutorialHighlightHelper.HighlightDescriptor HighLightCrystalSlot()
		{
			return _crystalItemsScroller.StartTutorialHighlight();
		}

		public override void OnOpened()
		{
			base.OnOpened();
			UpdateVisual();
		}

		/// <summary>
		/// Reads the active building as a Transmutation, and the highlight then dereferences it, so
		/// it expects that building type to be active.
		/// </summary>
		protected override void OnUpgradeBtnOver(bool isOver)
		{
			_isUpgradeButtonOver = isOver;
			var transmutation = BuildingsViewModel.ActiveBuilding as Transmutation;
			HighLightNextOpenedSlot(transmutation);
		}

		/// <summary>
		/// The slot is highlighted only when an upgrade opens a new slot and the pointer is over
		/// the upgrade button.
		/// </summary>
		private void HighLightNextOpenedSlot(Transmutation building)
		{
			_crystalItemsScroller.HighlightSlotThatWillBeOpened(building.NewSlotWillBeOpenedWithUpgrade && _isUpgradeButtonOver);
		}
	}
}
