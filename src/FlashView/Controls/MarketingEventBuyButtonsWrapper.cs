/*
 * Controls the buy and action buttons of a marketing event panel and shows the set that matches
 * the current behavior's BuyButtonState. SetButtonsBehaviour attaches a behavior, and its Started,
 * Finished and Relayout events later hide and redraw the buttons. In MultiButtons and TwoButtons
 * states a click goes to _buyClickAction, which SetPremiumAccountPeriods or SetButtonClickActions
 * fills in. Every other click calls the behavior's DoAction. SetWorkingAreaAndGenerateImageButtons
 * has to be called before ImageButtons state can place anything, because it creates the image
 * buttons and records the grid area.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flash;
using Flash.Controls;
using FlashView.Controls.Actions;
using FlashView.Controls.MarketingWindow;
using FlashView.Events;
using FlashView.Utils;
using FlashView.Windows;
using ViewModel.Entities;
using ViewModel.Entities.MarketingEvents;
using ViewModel.Models;
using ImageButton = FlashView.Controls.MarketingWindow.MarketingImageButton;

namespace FlashView.Controls
{
	internal class MarketingEventBuyButtonsWrapper
	{
		/// <summary>
		/// Premium buy buttons keyed by period; the medium button also serves as the gold-priced
		/// action button.
		/// </summary>
		private readonly Dictionary<PremiumAccPeriodType, BuyButton> _buyPremiumButtons = new Dictionary<PremiumAccPeriodType, BuyButton>();
		private readonly TextButton _btnBuyAction;
		private readonly IForceEventDispathcer _forceEventDispathcer;
		private readonly Func<ImageButton> _imageButtonsGenerator;
		private readonly ImageBox _bonusImage;
		private readonly LordViewModel _lordViewModel;
		private readonly EventsViewModel _events;
		private List<PremiumCycleDescription> _premiumCycleDescriptions;
		/// <summary>
		/// Receives the clicked button as sender; whichever of the two setup methods ran last
		/// replaces the previous delegate.
		/// </summary>
		private Action<object> _buyClickAction;
		private readonly BuyButton _btnBuyForGoldAction;
		private readonly BuyButton _buyByGold;
		private readonly BuyButton _buyBySilver;

		/// <summary>
		/// Copied from the behavior on each layout pass; click routing and OnMarketingEventStarted
		/// both read it.
		/// </summary>
		private BuyButtonsStateType _currentButtonsState;
		private MarketingEventBehavior _behavior;
		private bool _isActionStarted;
		private string _cancelActionText;
		private string _startActionText;
		private readonly List<ImageButton> _marketingImageButtons = new List<ImageButton>();
		private float _areaX;
		private float _areaY;
		private float _areaW;
		private float _areaH;

		public MarketingEventBuyButtonsWrapper(LordViewModel lordViewModel, EventsViewModel events, TextButton btnBuyAction, BuyButton buySmallPeriod, BuyButton buyMediumPeriod,
			BuyButton buyLargePeriod, BuyButton buyByGold, BuyButton buyBySilver, IForceEventDispathcer forceEventDispathcer,
			Func<ImageButton> imageButtonsGenerator, ImageBox bonusImage)
		{
			_buyPremiumButtons.Add(PremiumAccPeriodType.Long, buyLargePeriod);
			_buyPremiumButtons.Add(PremiumAccPeriodType.Medium, buyMediumPeriod);
			_buyPremiumButtons.Add(PremiumAccPeriodType.Short, buySmallPeriod);

			_events = events;
			_btnBuyAction = btnBuyAction;
			_btnBuyAction.Click += (s, e) => OnEventAction();
			// The same instance as the Medium premium button, so HideButtons and OnCashUpdated
			// reach it through the dictionary loop.
			_btnBuyForGoldAction = buyMediumPeriod;
			_buyByGold = buyByGold;
			_buyBySilver = buyBySilver;
			_forceEventDispathcer = forceEventDispathcer;
			_imageButtonsGenerator = imageButtonsGenerator;
			_bonusImage = bonusImage;
			_lordViewModel = lordViewModel;
			_lordViewModel.ResourcesUpdated += OnCashUpdated;
			_buyByGold.Click += OnButtonClick;
			_buyBySilver.Click += OnButtonClick;
			foreach (var btn in _buyPremiumButtons.Values)
			{
				btn.Click += OnButtonClick;
			}
		}

		public void SetWorkingAreaAndGenerateImageButtons(float x, float y, float w, float h)
		{
			_areaX = x;
			_areaY = y;
			_areaW = w;
			_areaH = h;
			// Adds six buttons on every call, one for each cell of the 3x2 grid.
			for (var i = 0; i < 6; i++)
			{
				_marketingImageButtons.Add(_imageButtonsGenerator());
			}
		}

		/// <summary>
		/// нажатие кнопок покупок
		/// </summary>
		private void OnButtonClick(object sender, MouseEvent e)
		{
			// In the price-list states the sender decides what is bought; in every other state the
			// click starts the behavior's action.
			if (_currentButtonsState == BuyButtonsStateType.MultiButtons || _currentButtonsState == BuyButtonsStateType.TwoButtons)
			{
				if (_buyClickAction != null)
				{
					_buyClickAction(sender);
				}
				return;
			}
			OnEventAction();
		}

		private void OnEventAction()
		{
			if (_behavior != null)
			{
				_behavior.DoAction();
			}
		}

		/// <summary>
		/// Pushes the lord's current resources to every priced button whenever they change.
		/// </summary>
		private void OnCashUpdated()
		{
			foreach (var btn in _buyPremiumButtons.Values)
			{
				btn.SetCash(_lordViewModel.Resources);
			}
			_buyByGold.SetCash(_lordViewModel.Resources);
			_buyBySilver.SetCash(_lordViewModel.Resources);
		}

		/// <summary>
		/// Выбор кнопок в зависимости от типа евента.
		/// </summary>
		public void SetButtonsBehaviour(MarketingEventBehavior behavior, string startActionText, string cancelActionText)
		{
			// Old buttons are hidden before the behavior is swapped, so a null behavior leaves the
			// panel empty.
			HideButtons();
			_startActionText = startActionText;
			_cancelActionText = cancelActionText;
			// The old behavior's handlers are removed first so its events can no longer redraw
			// buttons that now belong to another behavior.
			if (_behavior != null)
			{
				_behavior.MarketingEventStarted -= OnMarketingEventStarted;
				_behavior.MarketingEventFinished -= OnMarketingEventFinished;
				_behavior.Relayout -= OnBehaviourRelayout;
			}
			_behavior = behavior;
			if (_behavior is PremiumEventBehavior)
			{
				_behavior.DoAction();//Если активен эвент премиума, то по иконке события окно должно открыться
			}
			if (_behavior == null)
			{
				return;
			}
			_behavior.MarketingEventStarted += OnMarketingEventStarted;
			_behavior.MarketingEventFinished += OnMarketingEventFinished;
			_behavior.Relayout += OnBehaviourRelayout;
			SetButtonsState(behavior);
		}

		private void OnBehaviourRelayout(MarketingEventBehavior behavior)
		{
			HideButtons();
			SetButtonsState(behavior);
		}

		private void SetButtonsState(MarketingEventBehavior behavior)
		{
			// Exactly one group is made visible, on top of the HideButtons pass the caller has
			// already run.
			_currentButtonsState = behavior.BuyButtonState;
			switch (_currentButtonsState)
			{
				case BuyButtonsStateType.SimpleButton:
					_btnBuyAction.Visible = true;
					_btnBuyAction.Text = _startActionText;
					break;
				case BuyButtonsStateType.BuyButton:
					var price = behavior.GetBuyButtonPrice();
					// A positive price shows the medium button with a gold price; zero or less
					// falls back to the plain action button.
					if (price > 0)
					{
						_btnBuyForGoldAction.Visible = true;
						_btnBuyForGoldAction.Text = _startActionText;
						_btnBuyForGoldAction.SetPrice(new ResourcePack() {Gold = price});
					}
					else
					{
						_btnBuyAction.Visible = true;
						_btnBuyAction.Text = _startActionText;
					}
					break;
				case BuyButtonsStateType.MultiButtons:
					foreach (var button in _buyPremiumButtons.Values)
					{
						button.Visible = true;
					}
					break;
				case BuyButtonsStateType.ImageButtons:
					ArrangeImageButtons(behavior);
					break;
				case BuyButtonsStateType.TwoButtons:
					// Both currency buttons are shown and then given prices and the actions to run
					// for each sender.
					_buyBySilver.Visible = _buyByGold.Visible = true;
					SetButtonClickActions(behavior.BuyByGold, behavior.BuyBySilver);
					break;
			}
		}

		/// <summary>
		/// Получаем список описаний, кладем в кнопки, пихаем в сетку
		/// </summary>
		private void ArrangeImageButtons(MarketingEventBehavior behavior)
		{
			var descriptions = behavior.ImageButtonDescriptions;
			// With no descriptions or no generated buttons, the banner and grid stay hidden.
			if (descriptions.Count == 0 || _marketingImageButtons.Count == 0)
			{
				return;
			}
			// Only six descriptions fit the 3x2 grid; any beyond that are dropped.
			descriptions = descriptions.Take(6).ToList();

			_bonusImage.Image = behavior.Banner;
			_bonusImage.Visible = true;

			// Spacing comes from the size of the button at index 1.
			var btn = _marketingImageButtons[1];
			var index = 0;
			var bannerHeight = !String.IsNullOrEmpty(behavior.Banner) ? _bonusImage.Height : 0;
			// Equal gaps around and between three columns and two rows, after taking off the
			// banner height. Example: area 600x400, button 160x120, banner 100 gives xOffset
			// (600-480)/4=30 and hOffset (400-100-240)/3=20.
			var xOffset = (_areaW - btn.Width * 3) / 4;
			var hOffset = (_areaH - bannerHeight - btn.Height * 2) / 3;
			var curX = _areaX + xOffset;
			var sx = curX;
			var curY = _areaY + hOffset;
			// Clears earlier handlers and images so a button is never subscribed twice to
			// OnIndexBtnClick.
			ClearImageButtons();

			var count = Math.Min(descriptions.Count, _marketingImageButtons.Count);
			for (int i = 0; i < count; i++)
			{
				var desc = descriptions[i];
				var imgBtn = _marketingImageButtons[i];
				imgBtn.Visible = true;
				imgBtn.Image = desc.Image;
				// Only Normal entries can be clicked; a Selected entry plays the waiting
				// animation.
				imgBtn.Enabled = desc.State == ImageButtonState.Normal;
				imgBtn.Click += OnIndexBtnClick;
				imgBtn.PlayWaitingAnimation = desc.State == ImageButtonState.Selected;
				imgBtn.Index = index;
				imgBtn.X = curX;
				imgBtn.Y = curY;

				curX += imgBtn.Width + xOffset;
				index++;
				// After every third button x goes back to the first column and y moves down one
				// row plus the gap. In the example above, row two starts at areaY+160.
				if (index % 3 == 0)
				{
					curX = sx;
					curY += hOffset + imgBtn.Height;
				}
			}
		}

		private void ClearImageButtons()
		{
			foreach(var btn in _marketingImageButtons)
			{
				btn.Visible = false;
				// Removing the handler here balances the subscription made in ArrangeImageButtons.
				btn.Click -= OnIndexBtnClick;
				btn.Image = string.Empty;
			}
		}

		/// <summary>
		/// Нам дали знать, что евент закончил свое действие, выбираем подходящую кнопку в зависимости от типа событий
		/// </summary>
		private void OnMarketingEventFinished()
		{
			_isActionStarted = false;
			HideButtons();
			SetButtonsState(_behavior);
		}

		/// <summary>
		/// Нам дали знать, что евент начал своё действие , меняем UI для того чтобы показать долгое действие евента итд
		/// </summary>
		private void OnMarketingEventStarted()
		{
			_isActionStarted = true;
			// In price-list states only the flag changes; otherwise the action button switches to
			// the cancel text and the gold button is hidden.
			if (_currentButtonsState != BuyButtonsStateType.MultiButtons && _currentButtonsState != BuyButtonsStateType.TwoButtons)
			{
				_btnBuyAction.Text = _cancelActionText;
				_btnBuyAction.Visible = true;
				_btnBuyForGoldAction.Visible = false;
			}
		}

		/// <summary>
		/// Устанавливаем длительности периодов для целей Премиум Событий
		/// </summary>
		public void SetPremiumAccountPeriods(List<PremiumCycleDescription> premiumCycleDescriptions)
		{
			_buyClickAction = null;
			_premiumCycleDescriptions = premiumCycleDescriptions;
			// Descriptions whose period has no button are skipped.
			foreach (var premiumCycleDescription in premiumCycleDescriptions.Where(description => _buyPremiumButtons.ContainsKey(description.PeriodType)))
			{
				_buyPremiumButtons[premiumCycleDescription.PeriodType].Text = string.Format(UILocalization.TextResources.PremiumAccountBuyBtnLable,
					premiumCycleDescription.DaysInCycle);
				_buyPremiumButtons[premiumCycleDescription.PeriodType].SetPrice(new ResourcePack() {Gold = premiumCycleDescription.Cost});
			}
			_buyClickAction = delegate(object sender)
			{
				// The period is found by matching the sender against the dictionary; days and cost
				// are read at click time from the latest descriptions.
				var type = _buyPremiumButtons.Keys.FirstOrDefault(x => (object) _buyPremiumButtons[x] == sender);
				var gold = GetPeriodCost(type);
				var msg = string.Format(UILocalization.TextResources.PremiumAccountBuyDialog, GetPeriodDays(type), gold);
				// The purchase runs only after the gold confirmation is accepted: it closes the
				// marketing window and then asks for the premium purchase.
				BuyForGoldUtils.AskGoldConfirmation(_forceEventDispathcer, _lordViewModel, _events, msg, gold, () => BuyPremiumAccount(type));
			};
		}

		/// <summary>
		/// Устанавливаем делегаты для целей Событий с покупкой за валюту
		/// </summary>
		private void SetButtonClickActions(Action goldAction, Action silverAction)
		{
			_buyClickAction = null;
			_buyBySilver.Text = UILocalization.TextResources.MarketingEventBuyButton;
			_buyByGold.Text = UILocalization.TextResources.MarketingEventBuyButton;
			_buyByGold.SetPrice(new ResourcePack() {Gold = _behavior.GetGoldPrice()}, true);
			_buyBySilver.SetPrice(new ResourcePack() {Silver = _behavior.GetSilverPrice()}, true);
			// The sender is matched by reference, and a null action for a currency makes that
			// button do nothing.
			_buyClickAction = delegate(object sender)
			{
				if (sender == _buyByGold && goldAction != null)
				{
					goldAction();
					return;
				}
				if (sender == _buyBySilver && silverAction != null)
				{
					silverAction();
				}
			};
		}

		private void BuyPremiumAccount(PremiumAccPeriodType periodType)
		{
			_forceEventDispathcer.ForceDispatchEvent(new WindowEvent<MarketingEventWindow>(WindowActionType.Close));
			_forceEventDispathcer.ForceDispatchEvent(new BuyPremiumAccountEvent(periodType));
		}

		/// <summary>
		/// A period with no description yields 0 days.
		/// </summary>
		private object GetPeriodDays(PremiumAccPeriodType periodType)
		{
			var desc = _premiumCycleDescriptions.FirstOrDefault(x => x.PeriodType == periodType);
			return desc != null ? desc.DaysInCycle : 0;
		}

		private int GetPeriodCost(PremiumAccPeriodType periodType)
		{
			var desc = _premiumCycleDescriptions.FirstOrDefault(x => x.PeriodType == periodType);
			return desc != null ? desc.Cost : 0;
		}

		private void HideButtons()
		{
			_bonusImage.Visible = false;
			ClearImageButtons();
			// The gold action button is not named here; it is hidden as the Medium entry in the
			// loop below.
			_buyByGold.Visible = _buyBySilver.Visible = false;
			_btnBuyAction.Visible = false;
			foreach (var btn in _buyPremiumButtons.Values)
			{
				btn.Visible = false;
			}
		}

		/// <summary>
		/// Хэндлер кнопок с картинками . Здесь мы достаем индекс , который ранее был проставлен в картинку и вызываем сквозной DoAction behavior'a со всеми его полями
		/// </summary>
		private void OnIndexBtnClick(object sender, MouseEvent e)
		{
			var btn = sender as ImageButton;
			if(btn != null && _behavior != null)
			{
				_behavior.DoIndexAction(btn.Index);
			}
		}

		/// <summary>
		/// Blinking needs an attached behavior whose event is active, whose action has not started,
		/// and which asks for a blink.
		/// </summary>
		public bool IsNeedToShowBlink()
		{
			return _behavior != null && _behavior.IsMarkettingEventActive() && !_isActionStarted && _behavior.IsBlinkNeeded;
		}
	}
}
