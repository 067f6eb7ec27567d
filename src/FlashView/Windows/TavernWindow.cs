/*
 * Shows a tavern quest building: the quest title, the stat requirement, the rewards, the hero
 * slots, and a start, hurry-up or collect control chosen by the tavern's working state. Init
 * records designer positions and widths once. OnBuildingChanged then redraws everything from the
 * current Tavern and stores it in _tavern, which the helper methods and click handlers read
 * afterwards. Hovering the upgrade button flips _isOverUpgradeButton and redraws only the rewards
 * with next-level values. User actions are sent out as events through DispatchEvent and never
 * change the tavern directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FlashView.Controls;
using FlashView.Controls.Bath;
using FlashView.Controls.Premium;
using FlashView.Controls.QuestControls;
using FlashView.DragNDrop;
using FlashView.Events;
using FlashView.Utils;
using FlashView.ViewEntities;
using FlashView.Windows.DialogStates;
using Flash;
using Flash.Controls;
using UILocalization;
using UnityEngine;
using TextAlignment = Flash.TextAlignment;
using ViewModel.Entities;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Entities.Buildings;
using ViewModel.Entities.Quests;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Windows
{
	class TavernWindow : SinlgeProcessWindow<Tavern>
	{
		/// <summary>
		/// Source for the best-heroes list offered by the hero scroller and for the energy cost per
		/// session.
		/// </summary>
		readonly HeroesViewModel _heroes;
		readonly EventsViewModel _events;
		/// <summary>
		/// Horizontal gap between the title back's left edge and the title text, used on both sides
		/// when sizing the back.
		/// </summary>
		float _titleTextOffset;
		float _startTitleBackX;
		float _startTitleBackWidth;
		/// <summary>
		/// Widest the title back may grow while keeping its right edge fixed, limited by the right
		/// edge of PnlBilding.
		/// </summary>
		float _maxTitleBackWidth;
		float _maxTitleWidth;
		Tavern _tavern;
		/// <summary>
		/// Gap between the right edge of the stat label and the start of the value field, measured
		/// once in Init.
		/// </summary>
		float _conditionTextOffset;
		/// <summary>
		/// True while the pointer is over the upgrade button; SetReward then shows next-level
		/// rewards.
		/// </summary>
		bool _isOverUpgradeButton;

		[Bind("title_txt")] readonly TrimmedTooltipText _txtTitle = new TrimmedTooltipText();
		[Bind("title_back")] readonly MovieClip _titleBack = new MovieClip();

		[Bind("conditionDesc_txt")] readonly TextField _txtConditionDesc = new TextField();
		[Bind("condition_txt")] readonly TextField _txtCondition = new TextField();
		[Bind("condition_val")] readonly TextField _txtConditionVal = new TextField();
		[Bind("energy_txt")] readonly TextField _txtEnergy = new TextField();

		[Bind("rewardItem")] readonly TavernReward _unknownReward = new TavernReward();
		[Bind("list_mc")] readonly HeroItemsScroller _heroItemsScroller;
		[Bind("startfinish")] readonly StartFinishBlock _startFinish = new StartFinishBlock();
		[Bind("cancel_btn")] readonly Button _cancelButton = new Button();
		[Bind("priceControl")] readonly CostControl _price = new CostControl();
		[Bind("priceFrame")] readonly Control _priceBack = new Control();

		[Bind("energyDecrease")] readonly SystemTooltipControl _energyDecrease = new SystemTooltipControl();
		[Bind("rewardItem2")] readonly TavernReward _rewardItem = new TavernReward();

		[Bind("paShields_mc")] readonly PremiumIconAvatar _premiumIconAvatar = new PremiumIconAvatar();

		[Bind("anim_mc")] readonly MovieClip _noHurryUpAnim = new MovieClip();
		/// <summary>
		/// Designer X of the guaranteed reward, kept so a patrol's shift of that item can be
		/// undone.
		/// </summary>
		private float _startGuarantyRewardX;

		#region SinlgeProcessWindow overrides
		public override PanelState PanelState { get { return PanelState.HeroPanelDragAndDropState; }}
		public override MainPanelType PanelToOpen { get { return MainPanelType.Tavern; } }
		#endregion


		public TavernWindow(BuildingsViewModel buildingsViewModel, LordViewModel lordViewModel, HeroesViewModel heroes, EventsViewModel events, ICursorDescriptorFabric cursorManager)
			: base(buildingsViewModel, lordViewModel,false)
		{
			_heroes = heroes;
			_events = events;
			// The four texts are the status-line messages for each mix of idle or working and
			// empty or filled slots.
			_heroItemsScroller = new HeroItemsScroller(cursorManager, new SlotStateStatusLine
			{
				IsIdleAndEmpty = TextResources.TavernItemScrollerStatusTextMoveHeroHere,
				IsWorkingAndEmpty = TextResources.TavernItemScrollerStatusTextWhaitEndOfWork,
				IsIdleAndFilled = TextResources.TavernItemScrollerCanStartHeroQuest,
				IsWorkingAndFilled = TextResources.TavernItemScrollerStatusTextWhaitWhileHeroIsInQuest,
			}, true);
			// Both identity and premium changes refresh the faction and the premium expiry on the
			// premium icon.
			LordViewModel.IdentityUpdated += UpdatePremium;
			LordViewModel.PremiumInfo.Changed += UpdatePremium;
		}

		private void UpdatePremium()
		{
			_premiumIconAvatar.SwitchToFaction(LordViewModel.Fraction);
			_premiumIconAvatar.SetTiming(LordViewModel.PremiumInfo.ActiveUntill);
		}

		protected override void Init()
		{
			base.Init();
			_premiumIconAvatar.Visible = false;
			_noHurryUpAnim.Visible = false;
			// The animation keeps playing while hidden, so it is already running whenever
			// OnBuildingChanged shows it.
			_noHurryUpAnim.Play();

			_startGuarantyRewardX = _rewardItem.X;

			// These values are read from the designer layout before anything moves the title, so
			// later resizes always start from the original geometry.
			_titleTextOffset = _txtTitle.X - _titleBack.X;
			_startTitleBackWidth = _titleBack.Width;
			_startTitleBackX = _titleBack.X;
			// Example: a title back at X 100 with width 200 (right edge 300) and a panel ending at
			// 80 give a maximum back width of 220, and with an offset of 10 a maximum text width
			// of 200.
			_maxTitleBackWidth = _startTitleBackX + _startTitleBackWidth - (PnlBilding.X + PnlBilding.Width);
			_maxTitleWidth = _maxTitleBackWidth - _titleTextOffset * 2;

			_startFinish.State = StartFinishBlockState.Start;
			_startFinish.StartClick += OnStartClick;
			_startFinish.Collect += OnCollect;
			_startFinish.HurryUp += OnSpeedUp;
			_cancelButton.Click += OnCancelClick;
			_cancelButton.TooltipText = TextResources.TooltipStopTavern;
			_energyDecrease.TooltipText = TextResources.TooltipTavernWindowHeroEnergyDecrease;
			SystemTooltipHelper.AddSystemTooltip(_txtConditionVal, TextResources.TooltipTaverQuestSendHeroWithMaxStat, this);
			_txtConditionVal.Align = TextAlignment.MiddleRight;

			// The status line appears only while the pointer is over the start/finish block and is
			// cleared when it leaves.
			_startFinish.MouseOver += (o, e) => FillStatusLine();
			_startFinish.MouseOut += (o, e) => _heroItemsScroller.SetStatusLine(string.Empty);
			_conditionTextOffset = (_txtConditionVal.X - _txtCondition.X) - _txtCondition.Width;
			_txtConditionDesc.Text = TextResources.TavernWindowConditionDesc;
		}

		protected override void OnBuildingChanged(Tavern building)
		{
			// _tavern is set first because UpdateStats, SetReward and the state checks below read
			// it through IsEnoughtStats and CanBeHurryUpped.
			_tavern = building;
			// The width limits are recomputed on every change so they follow the current position
			// and size of PnlBilding.
			_maxTitleBackWidth = _startTitleBackX + _startTitleBackWidth - (PnlBilding.X + PnlBilding.Width);
			_maxTitleWidth = _maxTitleBackWidth - _titleTextOffset * 2;

			UpdateStats(building.StatType, building.CurrentStat, building.MaxStat);
			_txtEnergy.Text = building.EnergeDecrease.ToString();
			SetReward(building);
			SetQuestTitle(building.QuestTitle);
			var resourcePack = LordViewModel.Resources;
			var enougthSilver = resourcePack.Silver >= building.SilverPrice;
			_cancelButton.Visible = building.WorkingState == WorkingState.Working;
			// Premium icon and no-hurry animation start hidden and only the Working branch can
			// show them.
			_premiumIconAvatar.Visible = false;
			_noHurryUpAnim.Visible = false;
			_startFinish.Visible = true;
			switch (building.WorkingState)
			{
				case WorkingState.Ready:
					{
						_startFinish.State = StartFinishBlockState.Start;
						// With no heroes placed the start button stays disabled and the price is
						// still filled in.
						if (building.HeroesInBuilding.Count==0)
						{
							_startFinish.Enabled = false;
						}
						else
						{
							_startFinish.Enabled = enougthSilver;
							_price.Visible = _priceBack.Visible = true;
						}
						_price.SetCost(building.SilverPrice);
						_price.UpdatePriceColor(enougthSilver, CostControl.PriceType.Silver);
					}
					break;
				case WorkingState.Working:
					{
						_startFinish.State = StartFinishBlockState.HurryUp;
						var enoughtGold = LordViewModel.Resources.Gold >= building.HurryUpPrice;
						// Hurry-up is clickable only with a positive price and no pending hurry-up
						// response; having enough gold only colours the price, and OnSpeedUp
						// handles a shortage.
						_startFinish.Enabled = CanBeHurryUpped() && !building.IsWaitingHurryUpResponse;
						_price.SetCost(building.HurryUpPrice);
						_price.UpdatePriceColor(enoughtGold, CostControl.PriceType.Gold);
						// A quest that cannot be skipped hides the price and hurry-up control and
						// shows the waiting animation instead, plus the premium icon when premium
						// is active.
						_price.Visible = _priceBack.Visible = _tavern.CanBeSkiped;
						_startFinish.Visible = _tavern.CanBeSkiped;
						_premiumIconAvatar.Visible = !_tavern.CanBeSkiped && LordViewModel.PremiumInfo.IsActive;
						_noHurryUpAnim.Visible = !_tavern.CanBeSkiped;
					}
					break;
				case WorkingState.Complete:
					_startFinish.State = StartFinishBlockState.Collect;
					_startFinish.Enabled = true;
					_price.Visible = _priceBack.Visible = false;
					break;
			}
			_heroItemsScroller.Building = building;
			_heroItemsScroller.EnergyForSession = _heroes.RequiredEnergyForSession;
			_heroItemsScroller.GetBestHeroesList = GetBestHeroesList;
			_heroItemsScroller.UpdatePanel(building.MaxHeroes, BuildingsViewModel.ActiveBuilding.HeroesInBuilding, building.IsWorking, Visible);
		}

		protected override string GetBuildingDescription(Tavern building)
		{
			var desc = building.Description;
			return TooltipResolver.ResolveBuilding(building, desc);
		}

		/// <summary>
		/// Sizes the title back to fit the title and keeps the back's right edge where the designer
		/// placed it.
		/// </summary>
		private void SetQuestTitle(string questTitle)
		{
			// AutoSize is switched on briefly so the field measures the full title, then switched
			// off so the width can be clamped.
			_txtTitle.AutoSize = true;
			_txtTitle.Text = questTitle;
			_txtTitle.AutoSize = false;
			_txtTitle.UpdateLocalBounds();
			if (_txtTitle.Width > _maxTitleWidth)
			{
				_txtTitle.Width = _maxTitleWidth;
			}
			_titleBack.Width = _txtTitle.Width + _titleTextOffset*2;
			_txtTitle.UpdateLocalBounds();
			_titleBack.UpdateLocalBounds();
			// Example: with the right edge at 300, offset 10 and a 150-wide title, the back
			// becomes 170 wide at X 130 and the text sits at X 140.
			_titleBack.X = _startTitleBackX + _startTitleBackWidth - _titleBack.Width;
			_txtTitle.X = _titleBack.X + _titleTextOffset;
			// After the width is fixed the text is cleared, bounds are updated, and the title is
			// set again at the final width.
			_txtTitle.Text = string.Empty;
			_txtTitle.UpdateLocalBounds();
			_txtTitle.Text = questTitle;
		}

		/// <summary>
		/// Fills the guaranteed reward item and one extra reward in priority order: talent, then
		/// the first resource with a positive price, then additional hero experience.
		/// </summary>
		private void SetReward(Tavern building)
		{
			var reward = _isOverUpgradeButton ? building.QuestRewardNextLevel : building.QuestReward;
			var guarantedReward = _isOverUpgradeButton ? building.GuaranteedRewardNextLevel : building.GuaranteedReward;
			var guarantedExp = _isOverUpgradeButton ? building.GuarantyExpPerHeroNextLevel : building.GuarantyExpPerHero;
			_rewardItem.ShowHeroesExperience(TextResources.TooltipTavernExperienceHero, guarantedExp, guarantedReward, building.GuaranteedRewardPremiumAdd, true, _isOverUpgradeButton);

			_heroItemsScroller.HighlightSlotThatWillBeOpened(building.NewSlotWillBeOpenedWithUpgrade && _isOverUpgradeButton);
			_unknownReward.Visible = !building.IsPatrol;
			// For a patrol the extra reward is hidden and the guaranteed reward moves into its
			// slot; otherwise the guaranteed reward returns to its designer X.
			_rewardItem.X = building.IsPatrol ? _unknownReward.X : _startGuarantyRewardX;
			if(reward == null)
				return;
			if(reward.Talents.Count > 0)
			{
				_unknownReward.ShowTalent(reward.Talents[0], IsEnoughtStats());
				return;
			}

			if(!reward.Resources.IsEmpty)
			{
				// Divide splits the pack into single resources; only the first one with a price
				// above zero is shown, together with the premium bonus price.
				foreach (var r in reward.Resources.Divide())
				{
					ResourceIconType resIconType;
					int price;
					ResourcePackUtils.GetResourceIconAndPrice(r, LordViewModel.Fraction, out resIconType, out price);
					if (price > 0)
					{
						ResourceIconType premIconType;
						int premPrice;
						ResourcePackUtils.GetResourceIconAndPrice(building.PremiumResource, LordViewModel.Fraction, out premIconType, out premPrice);
						_unknownReward.ShowResource(resIconType, price, IsEnoughtStats(), premPrice, _isOverUpgradeButton);
						return;
					}
				}
			}

			if (building.AdditionalExpReward != 0)
			{
				var additionalExpReward = _isOverUpgradeButton ? building.AdditionalExpRewardNextLevel : building.AdditionalExpReward;
				_unknownReward.ShowHeroesExperience(TextResources.TooltipTavernAdditionalExperienceHero, reward.ExpToHeroes, additionalExpReward,
																building.AdditionalExpRewardPremiumAdd, IsEnoughtStats(), _isOverUpgradeButton);
			}
		}

		private void OnCancelClick(object sender, MouseEvent e)
		{
			DispatchEvent(new StopProductionEvent(_tavern));
		}

		/// <summary>
		/// Shows the stat name and "current of max" value, red when the current stat is below the
		/// maximum.
		/// </summary>
		private void UpdateStats(StatType statType, int currentStat, int maxStat)
		{
			_txtCondition.Text = string.Format(TextResources.TavernWindowStatName, StatTypeNameConverter.GetName(statType));
			_txtConditionVal.TextColor = IsEnoughtStats() ? UnityEngine.Color.white : new UnityEngine.Color(1, 0, 0);
			_txtConditionVal.Text = string.Format(TextResources.TavernWindowCurrentStat, currentStat, maxStat);
			// The value field is right-aligned, so X plus Width minus the rendered text width
			// gives the text's left edge; the label is placed one label width plus the stored gap
			// to the left of it.
			_txtCondition.X = _txtConditionVal.X + _txtConditionVal.Width - _txtConditionVal.TextFieldViewData.Width - _txtCondition.Width - _conditionTextOffset;
		}

		private bool IsEnoughtStats()
		{
			// Reads _tavern, so it can only be called after OnBuildingChanged has stored a
			// building.
			return _tavern.CurrentStat >= _tavern.MaxStat;
		}

		protected override int GetProcessEstimate(Tavern building)
		{
			return building.Estimate;
		}

		private bool CanBeHurryUpped()
		{
			return _tavern.HurryUpPrice > 0;
		}

		private void OnStartClick(MouseButton mouseButton)
		{
			DispatchEvent(new StartProductionEvent(_tavern));
			// The window stays open only after a left click on a tavern that can be hurried, so
			// hurry-up can be used next; otherwise it closes.
			if (!CanBeHurryUpped() || mouseButton != MouseButton.Left)
				Close();
		}

		private void OnSpeedUp()
		{
			// With a lost connection or too little gold a refill dialog is shown instead of
			// sending the hurry-up request.
			if (LordViewModel.IsConnectionLost || LordViewModel.Resources.Gold < _tavern.HurryUpPrice)
			{
				var dialogState = new RefillAccountDialogState(_tavern.HurryUpPrice, LordViewModel, _events, this);
				DispatchEvent(new ShowDialogEvent(dialogState, WindowManager.WindowPriority.Important));
				return;
			}
			DispatchEvent(new HurryUpProductionEvent(_tavern));
		}

		private void OnCollect()
		{
			DispatchEvent(new CollectResourcesEvent(_tavern));
		}

		/// <summary>
		/// Heroes sorted by their maximum-level value of the tavern's stat, highest first, leaving
		/// out unhired heroes, heroes busy in any tavern, heroes in matchmaking and heroes already
		/// in this tavern.
		/// </summary>
		private IEnumerable<Hero> GetBestHeroesList()
		{
			// Both queries are lazy, so every enumeration reads the current heroes and the current
			// _tavern.
			var bestHeroes = _heroes.OrderByDescending(h => h.HeroStatsContainer.HeroMaxLevelStats[_tavern.StatType]);
			var availableHeroes = bestHeroes.Where(h => h.IsHired && !(h.BusyInBuilding is Tavern) && !h.InMatchmaking && !_tavern.HeroesInBuilding.Contains(h));
			return availableHeroes;
		}

		/// <summary>
		/// Checks run in priority order and the first match sets the status line; if none matches,
		/// the line is left as it was.
		/// </summary>
		private void FillStatusLine()
		{
			if (!_startFinish.IsMouseOver()) return;

			if (_tavern.WorkingState == WorkingState.Ready)
			{
				if (LordViewModel.Resources.Silver < _tavern.SilverPrice)
				{
					_heroItemsScroller.SetStatusLine(TextResources.BuildingItemScrollerStatusNotEnougthResources);
					return;
				}
				if (_tavern.HeroesInBuilding.Count == 0)
				{
					_heroItemsScroller.SetStatusLine(TextResources.BuildingItemScrollerStatusPutHeroesInScroller);
					return;
				}
			}
			if (_tavern.WorkingState == WorkingState.Working)
			{
				if (LordViewModel.Resources.Gold < _tavern.HurryUpPrice)
				{
					_heroItemsScroller.SetStatusLine(TextResources.BuildingItemScrollerStatusNotEnougthResourcesForHurryUp);
					return;
				}
			}
			if (_tavern.WorkingState == WorkingState.Complete)
			{
				_heroItemsScroller.SetStatusLine(TextResources.TavernWindowStatusGetExpAndReward);
				return;
			}
			// Reached for a Ready tavern with enough silver and at least one hero, where it asks
			// the user to click start.
			if (!_tavern.IsWorking && _tavern.CanBeSkiped)
			{
				_heroItemsScroller.SetStatusLine(TextResources.BuildingItemScrollerStatusClickToStart);
				return;
			}
		}

		public override void OnOpened()
		{
			base.OnOpened();
			// Makes the hero scroller the drop target highlighted while a hero is dragged.
			DnDController.DropHeroHightlight = _heroItemsScroller;
		}

		protected override void OnUpgradeBtnOver(bool isOver)
		{
			_isOverUpgradeButton = isOver;
			// Only the rewards are redrawn, using the active building, so the rest of the window
			// keeps current-level values.
			var tavern = BuildingsViewModel.ActiveBuilding as Tavern;
			SetReward(tavern);
		}
	}
}
