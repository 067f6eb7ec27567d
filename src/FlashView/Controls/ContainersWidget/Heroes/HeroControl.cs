/*
 * Panel tile for one hero that shows name, avatar, level, rank, energy and hire price, and
 * switches among frames for the hired, hireable and level-locked states. Prepare binds the tile to
 * a hero and the lord. After that, hero updates redraw through UpdateHero, lord RPG updates
 * through UpdateControlState and resource updates through UpdateHeroCostControls. Clicks open the
 * hero window or pick the hero depending on PanelState. A marketing offer replaces the silver
 * price with a gold override and routes hiring through a gold confirmation.
 */
using System;
using Flash;
using Flash.Controls;
using FlashView.DragNDrop;
using FlashView.Events;
using FlashView.Events.Skins;
using FlashView.Utils;
using FlashView.ViewEntities;
using FlashView.Windows;
using CydeRa;
using UILocalization;
using ViewModel.Entities;
using ViewModel.Entities.Buildings;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Controls.ContainersWidget.Heroes
{
	[FramesCountConstraint(3)]
	internal class HeroControl : AnimatedPanelItem<Hero>, IForceEventDispathcer
	{
		/// <summary>
		/// Values double as frame numbers through GotoAndStop((int)state): Hired shows frame 1,
		/// NotHired 2 and CantBeHired 3.
		/// </summary>
		private enum HeroState
		{
			Hired = 1,
			NotHired,
			CantBeHired
		}

		[Bind("level_plate")]
		private readonly HeroPanelLevel _heroLevel = new HeroPanelLevel();

		[Bind("heroPanelQuest_btn")]
		private readonly Button _btnQuest = new Button();

		[Bind("heroPanelInfo_btn")]
		private readonly Button _btnInfo = new Button();

		[Bind("rankIconContainer")]
		private readonly RankIcon _icoRank = new RankIcon();

		[Bind("heroPanelHeroIcon_icn")]
		private readonly ImageBox _icoHero = new ImageBox();

		[Bind("roundBarControl")]
		private readonly HeroEnergyControl _heroRoundBar = new HeroEnergyControl();

		[Bind("name_txt")]
		private readonly TextField _txtHeroName = new TextField();

		[Bind("heroPanelBuy_btn")]
		private readonly Button _btnBuy = new Button();

		[Bind("priceControl")]
		private readonly PriceControl _priceControl = new PriceControl();

		[Bind("heroPanelFrame")]
		private readonly Control _heroFrame = new Control();

		[Bind("lowLevel")]
		private readonly HeroLowLevelControl _lowLevelControl = new HeroLowLevelControl();

		[Bind("heroPanelConditionQuest_img")]
		private readonly Control _questRequireControl = new Control();

		[Bind("levelAnim_mc")]
		private readonly Control _heroInTavernAnim = new Control();

		private LordViewModel _lord;
		private EventsViewModel _events;
		/// <summary>
		/// Last state passed to SetState; IsLegalForBuy reads it to block buying below the required
		/// level.
		/// </summary>
		private HeroState _currentState;
		private ICursorDescriptor _handCursorDescriptor;
		private bool _isSelected;
		private PanelState _panelState;
		/// <summary>
		/// True while a marketing gold price overrides the silver cost.
		/// </summary>
		private bool _isMarketingAction;
		private System.Action<Hero> _buyMarketingEventAction;
		private ResourcePack _marketingPrice = default(ResourcePack);

		/// <summary>
		/// The base selection shows only in HeroPanelHeroSwitchState. For example, selecting in
		/// Default stores true but sets the base to false, and a later switch to
		/// HeroPanelHeroSwitchState then shows it.
		/// </summary>
		public override bool IsSelected
		{
			get
			{
				return _isSelected;
			}
			set
			{
				_isSelected = value;
				base.IsSelected = (_panelState == PanelState.HeroPanelHeroSwitchState && value);
			}
		}

		public override PanelState PanelState
		{
			get
			{
				return _panelState;
			}
			set
			{
				_panelState = value;
				// Reassigning reruns the IsSelected setter so the base selection follows the new
				// state.
				IsSelected = IsSelected;
				if (_panelState != PanelState.HeroPanelDragAndDropState && _handCursorDescriptor != null)
				{
					_handCursorDescriptor.Pop();
				}
			}
		}

		protected override void Init()
		{
			base.Init();
			// The tavern animation keeps running but stays hidden until UpdateHero finds the hero
			// busy in a Tavern.
			_heroInTavernAnim.Play();
			_heroInTavernAnim.Visible = false;
			_txtHeroName.Align = TextAlignment.MiddleCenter;
			_btnQuest.Enabled = false;
			MouseEnabled = false;
			_btnInfo.TooltipText = TextResources.TooltipHeroControlInfo;
			_heroLevel.MouseChildren = false;
			_heroLevel.MouseEnabled = false;
			_icoHero.MouseOver += OnIconOver;
			_icoHero.MouseOut += OnIconOut;
			_icoHero.MouseDown += OnHeroIconMouseDown;
			_heroRoundBar.MouseChildren = false;
			_heroRoundBar.MouseEnabled = false;
			_icoHero.Click += OnHeroControlClick;
			_heroFrame.Click += OnHeroControlClick;
			_btnInfo.Click += OnInfoBtnClick;
			_btnBuy.Click += OnHireHeroBtnClick;
			_icoRank.Click += OnHeroControlClick;
			_btnInfo.ClickSound = string.Empty;
			_btnQuest.ClickSound = string.Empty;
			_btnBuy.TooltipText = TextResources.TooltipHeroControlBuyBtn;
		}

		/// <summary>
		/// Must run before the tile is used, since the handlers read the lord, hero and cursor
		/// descriptor set here. UpdateHero runs once immediately so the tile is drawn before the
		/// first HeroUpdated.
		/// </summary>
		public void Prepare(Hero hero, LordViewModel lord, EventsViewModel events, float requiredEnergyForSession, ICursorDescriptorFabric cursorDescriptorFabric)
		{
			if (CLI.Assert(lord != null, "can't set null lord"))
			{
				return;
			}
			_heroRoundBar.RequiredEnergyForSession = requiredEnergyForSession;
			_lord = lord;
			_events = events;
			_priceControl.SetLord(_lord);
			_lord.ResourcesUpdated += UpdateHeroCostControls;
			_lord.RPGUpdated += UpdateControlState;
			ViewModelItem = hero;
			UpdateHero();
			ViewModelItem.HeroUpdated += OnHeroUpdated;
			_handCursorDescriptor = cursorDescriptorFabric.Create(CursorType.Link);
		}

		private void UpdateHero()
		{
			_txtHeroName.Text = ViewModelItem.Name;
			_txtHeroName.TextColor = new UnityEngine.Color(ViewModelItem.ForceColor[0], ViewModelItem.ForceColor[1], ViewModelItem.ForceColor[2]);
			_icoHero.Image = ViewModelItem.Avatar;
			_lowLevelControl.Value = ViewModelItem.LordLevelRequire;
			// During a marketing offer the gold override stays in place; otherwise only the silver
			// part of HeroCost is shown.
			if (!_isMarketingAction)
			{
				_priceControl.SetResources(new ResourcePack
				{
					Silver = ViewModelItem.HeroCost.Silver
				});
			}
			_heroRoundBar.Energy = ViewModelItem.Energy;
			_heroRoundBar.MaxEnergy = ViewModelItem.MaxEnergy;
			// Busy in a non-Tavern building shows the charge animation, and busy in a Tavern shows
			// the tavern animation, so at most one is on.
			_heroRoundBar.ShowChargeAnimation(ViewModelItem.IsBusyInBuilding && !(ViewModelItem.BusyInBuilding is Tavern));
			_heroInTavernAnim.Visible = (ViewModelItem.IsBusyInBuilding && ViewModelItem.BusyInBuilding is Tavern);
			_heroLevel.Level = ViewModelItem.Level;
			_icoRank.SetRank(ViewModelItem.RankDescription);
			// With unspent development points the level plate animates, restarting only when it
			// sits at frame 1 or earlier so a running animation keeps going; with none it rests on
			// frame 1.
			if (ViewModelItem.AllDevPoints > 0)
			{
				if (_heroLevel.CurrentFrame <= 1)
				{
					_heroLevel.GotoAndPlay(1);
				}
			}
			else
			{
				_heroLevel.GotoAndStop(1);
			}
			UpdateControlState();
		}

		private void OnHeroUpdated(Hero hero)
		{
			UpdateHero();
		}

		private void OnIconOut(object sender, MouseEvent e)
		{
			_handCursorDescriptor.Pop();
		}

		private void OnIconOver(object sender, MouseEvent e)
		{
			if (ViewModelItem.IsHired && PanelState == PanelState.HeroPanelDragAndDropState)
			{
				_handCursorDescriptor.Push();
			}
		}

		/// <summary>
		/// Default opens the hero window on statistics and picks the hero, HeroPanelHeroSwitchState
		/// only picks it and plays a click, and other states ignore the click.
		/// </summary>
		private void OnHeroControlClick(object sender, MouseEvent e)
		{
			if (e.Button != MouseButton.Left)
			{
				return;
			}
			switch (PanelState)
			{
			case PanelState.Default:
                DispatchEvent(new WindowEvent<NewHeroManageWindow>(WindowActionType.Open, delegate(NewHeroManageWindow w)
                {
                    w.SwitchToStatistic();
                }));
                DispatchEvent(new HeroPanelChoseEvent(ViewModelItem));
				break;
			case PanelState.HeroPanelHeroSwitchState:
				DispatchEvent(new HeroPanelChoseEvent(ViewModelItem));
                Unity.Components.SoundsManager.Sound.PlayUI("Click");
				break;
			}
		}

		private void OnHeroIconMouseDown(object sender, MouseEvent e)
		{
			if (e.Button != MouseButton.Left)
			{
				return;
			}
			if (PanelState != PanelState.HeroPanelDragAndDropState)
			{
				return;
			}
			if (!ViewModelItem.IsHired)
			{
				return;
			}
			HeroPanelDragObject dragObject = new HeroPanelDragObject(ViewModelItem, _icoHero);
			DnDController.TryStartDrag(dragObject);
		}

		private void OnInfoBtnClick(object sender, MouseEvent e)
		{
			if (e.Button != MouseButton.Left)
			{
				return;
			}
            DispatchEvent(new WindowEvent<NewHeroManageWindow>(WindowActionType.Open, delegate(NewHeroManageWindow w)
            {
                w.SwitchToStatistic();
            }));
			DispatchEvent(new PlayAskEvent(ViewModelItem.AskSound));
			DispatchEvent(new HeroPanelChoseEvent(ViewModelItem));
		}

		private void OnHireHeroBtnClick(object sender, MouseEvent e)
		{
			if (e.Button != MouseButton.Left)
			{
				return;
			}
			// A normal hire with enough resources and level dispatches HireHeroEvent. Otherwise
			// the price control's gold amount goes into a confirmation, with HireHeroByGold as the
			// confirm action.
			if (!_isMarketingAction && IsLegalForBuy())
			{
				DispatchEvent(new HireHeroEvent(ViewModelItem));
				return;
			}
			int gold = _priceControl.Gold;
			BuyForGoldUtils.AskGoldConfirmation(this, _lord, _events, string.Format(TextResources.HireHeroByMarketingEventConfirmation, ViewModelItem.Name, gold), gold, HireHeroByGold, null);
		}

		private void HireHeroByGold()
		{
			if (_isMarketingAction)
			{
				if (_buyMarketingEventAction != null)
				{
					_buyMarketingEventAction(ViewModelItem);
				}
				DispatchEvent(new StopMarketingEvent());
			}
		}

		/// <summary>
		/// IsHaveLevelForBuy against the lord's level separates hireable heroes from level-locked
		/// ones.
		/// </summary>
		private void UpdateControlState()
		{
			if (ViewModelItem.IsHired)
			{
				SetState(HeroState.Hired);
			}
			else
			{
				SetState(HeroesUtils.IsHaveLevelForBuy(ViewModelItem, _lord.Level) ? HeroState.NotHired : HeroState.CantBeHired);
			}
		}

		/// <summary>
		/// The price control judges the lord's resources against the shown price, and a marketing
		/// offer keeps the buy button enabled regardless.
		/// </summary>
		private void UpdateHeroCostControls()
		{
			_priceControl.Cash = _lord.Resources;
			_btnBuy.Enabled = (_isMarketingAction || IsLegalForBuy());
		}

		private bool IsLegalForBuy()
		{
			return _priceControl.IsResourcesEnough && _currentState != HeroState.CantBeHired;
		}

		private void SetState(HeroState state)
		{
			// Set before the cost controls update, since IsLegalForBuy reads it.
			_currentState = state;
			GotoAndStop((int)_currentState);
			switch (_currentState)
			{
			case HeroState.Hired:
				_heroRoundBar.ShowChargeAnimation(ViewModelItem.IsBusyInBuilding && !(ViewModelItem.BusyInBuilding is Tavern));
				_heroInTavernAnim.Visible = (ViewModelItem.IsBusyInBuilding && ViewModelItem.BusyInBuilding is Tavern);
				break;
			case HeroState.NotHired:
				UpdateHeroCostControls();
				_btnQuest.Enabled = false;
				break;
			case HeroState.CantBeHired:
				UpdateHeroCostControls();
				// Shown only outside a marketing offer when the required level exceeds the lord's,
				// e.g. required 10 with the lord at 8.
				_lowLevelControl.Visible = (!_isMarketingAction && ViewModelItem.LordLevelRequire > _lord.Level);
				_questRequireControl.Visible = false;
				break;
			}
		}

		protected override void OnMouseOver(MouseEvent args)
		{
			base.OnMouseOver(args);
			if (OverHightlight != null && _currentState == HeroState.Hired)
			{
				OverHightlight.StartHightligh();
			}
		}

		/// <summary>
		/// Lets holders of the IForceEventDispathcer interface dispatch events as this tile.
		/// </summary>
		public void ForceDispatchEvent<T>(T evt) where T : Event
		{
			DispatchEvent(evt);
		}

		public void SetMarketingEventGoldPrice(System.Action<Hero> buyMarketingEventAction)
		{
			SetMarketingEventGoldPrice(ViewModelItem.HeroCost.Gold, buyMarketingEventAction);
		}

		/// <summary>
		/// Enters marketing mode with the given gold price as a price-control override, then
		/// redraws so the button and low-level hint follow it.
		/// </summary>
		public void SetMarketingEventGoldPrice(int price, System.Action<Hero> buyMarketingEventAction)
		{
			_isMarketingAction = true;
			_buyMarketingEventAction = buyMarketingEventAction;
			_marketingPrice = new ResourcePack
			{
				Gold = price
			};
			_priceControl.SetOverridePrice(_marketingPrice, true);
			UpdateHero();
		}

		public void RemoveMarketingPrice()
		{
			_isMarketingAction = false;
			_priceControl.ClearOverridePrice();
			UpdateHero();
		}
	}
}
