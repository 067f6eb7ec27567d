/*
 * Displays marketing events. An EventsContainer lists them, and choosing one raises a
 * MarketingActionUiEvent. The window handles it by filling the title, picture and tooltip, then
 * handing the event's behavior and button texts to a MarketingEventBuyButtonsWrapper. The wrapper
 * and the container are built in the constructor from the bound controls. Init then ties the
 * scroll bar to the container and lets the wrapper generate image buttons over the picture's area.
 * The last chosen event is stored, so reopening the window can report it as looked through if it
 * is still new.
 */
using System;
using FlashView.Animations;
using FlashView.Controls;
using Flash;
using FlashView.Controls.Actions;
using FlashView.Controls.MarketingWindow;
using FlashView.Events;
using Flash.Controls;
using FlashView.Screens;
using FlashView.Utils;
using CydeRa.NameMaps;
using ViewModel;
using ViewModel.Entities.MarketingEvents;
using ViewModel.Models;
using ViewModel.Utils;
using Logger = CydeRa.CLI;

namespace FlashView.Windows
{
	internal class MarketingEventWindow:GameScreenWindow
	{
		public MarketingEventWindow(LordViewModel lordViewModel, EventsViewModel eventsViewModel, GameScreen gameScreen)
		{
			// Field initializers have already run at this point, so the bound buy buttons and
			// bonus image passed here are the same instances the window binds. The lambda lets the
			// wrapper clone the hidden template button whenever it needs one.
			_buyButtonsWrapper = new MarketingEventBuyButtonsWrapper(lordViewModel, eventsViewModel, _btnBuyAction, _buySmallPeriod, _buyMediumPeriod, _buyLargePeriod, _buyLeft, _buyRight, gameScreen,
				() => Instantiate(_templateBuyItemButton), _bonusImage);
			// The container receives the same wrapper, so selecting an event in the list can drive
			// the buy buttons.
			_actionsContainer = new EventsContainer(eventsViewModel, gameScreen, _buyButtonsWrapper);
			// Selection events reaching this window are handled by OnActionSelected.
			AddEventListener<MarketingActionUiEvent>(OnActionSelected);
		}

		#region Bind fields

		[Bind("title")]
		private readonly TextField _txtTitle = new TextField();
		[Bind("buy_btn")]
		private readonly TextButton _btnBuyAction = new TextButton();
		[Bind("question_mc")]
		private readonly HoweredTooltipControl _notification = new HoweredTooltipControl();
		[Bind("actionNavigateContainer")]
		private readonly EventsContainer _actionsContainer;
		[Bind("actionPicture")]
		private readonly ImageBox _actionPicture = new ImageBox();
		[Bind("buyBtnGlow")]
		private readonly BlinkinAnimation _buyBtnGlow = new BlinkinAnimation();
		[Bind("questionBtnGlow")]
		private readonly BlinkinAnimation _questionBtnGlow = new BlinkinAnimation();
		[Bind("buy1")]
		private readonly BuyButton _buySmallPeriod = new BuyButton();
		[Bind("buy2")]
		private readonly BuyButton _buyMediumPeriod = new BuyButton();
		[Bind("buy3")]
		private readonly BuyButton _buyLargePeriod = new BuyButton();
		[Bind("buyA")]
		private readonly BuyButton _buyLeft = new BuyButton();
		[Bind("buyB")]
		private readonly BuyButton _buyRight = new BuyButton();
		[Bind("buySteam_btn")]
		private readonly MarketingImageButton _templateBuyItemButton = new MarketingImageButton();

		[Bind("bonusLine")]
		private readonly ImageBox _bonusImage = new ImageBox();

		[Bind("scroll")]
		private readonly ScrollBar _scrollBar = new ScrollBar();

		#endregion

		protected override void Init()
		{
			base.Init();
			_btnBuyAction.Text = UILocalization.TextResources.ActionWindowBuyBtn;
			_bonusImage.SizeMode = ImageSizeMode.AutoSize;
			_actionPicture.SizeMode = ImageSizeMode.AutoSize;
			_questionBtnGlow.StartBlinking();
			_buyBtnGlow.Visible = false;
			// The template exists only as a source for Instantiate, so it is kept hidden.
			_templateBuyItemButton.Visible = false;
			_notification.MouseOver += OnNotificationOver;
			_notification.MouseOut += OnNotificationOut;

			//Пока нет покупных акций с разным периодом покупок
			_buySmallPeriod.Visible = _buyMediumPeriod.Visible = _buyLargePeriod.Visible = false;
			_buyLeft.Visible = _buyRight.Visible = false;

			_scrollBar.ScrollableItem = _actionsContainer;
			_scrollBar.LineHeight = _actionsContainer.GetLineHeight();
			// After each change of the list, the scroll bar recalculates and stays visible only
			// while IsEnabled reports true.
			_actionsContainer.ContainerChanged += () =>
			{
				_scrollBar.Update();
				_scrollBar.Visible = _scrollBar.IsEnabled;
			};
			
			// This runs after base.Init so the picture's bound position and size are available.
			// The wrapper places its generated buttons inside that rectangle.
			_buyButtonsWrapper.SetWorkingAreaAndGenerateImageButtons(_actionPicture.X, _actionPicture.Y, _actionPicture.Width, _actionPicture.Height);
		}

		private void OnNotificationOver(object sender, MouseEvent e)
		{
			// Hovering the question mark makes the buy button glow only when the wrapper reports
			// that a blink is needed.
			_buyBtnGlow.Visible = _buyButtonsWrapper.IsNeedToShowBlink();
			if(_buyBtnGlow.Visible)
				_buyBtnGlow.StartBlinking();
		}

		private void OnNotificationOut(object sender, MouseEvent e)
		{
			_buyBtnGlow.Visible = false;
			_buyBtnGlow.StopBlinking();

		}

		public float YOffSet { get; set; }

		protected override void OnLayout(int width, int height)
		{
			base.OnLayout(width, height);
			X = (width - Width) / 2;
			// YOffSet is subtracted before halving. For example, height 800, YOffSet 100 and
			// Height 500 give Y = 100. The clamp keeps the top edge on screen when the result
			// would be negative.
			Y = (height - YOffSet - Height) / 2;
			if(Y < 0)
				Y = 0;
		}

		#region Action management

		private void OnActionSelected(MarketingActionUiEvent evt)
		{
			// A StopMarketingEvent goes out before the new selection is applied. The chosen event
			// is then stored for OnOpened to reuse.
			this.DispatchEvent(new StopMarketingEvent());
			_marketingEvent = evt.MarketingEventControl.MarketingEvent;
			SetEventLooked(_marketingEvent);
			_actionPicture.Image = _marketingEvent.Image;
			_txtTitle.Text = _marketingEvent.Title;
			_notification.TooltipText = TooltipResolver.ResolveNameMapText(_marketingEvent.Text, _marketingEvent);
			// The help icon and its glow appear only when the resolved tooltip has text.
			_questionBtnGlow.Visible = _notification.Visible = !string.IsNullOrEmpty(_notification.TooltipText);
			// Scrolls the list so the selected item's vertical span is in view.
			_scrollBar.EnsureVisiblePart(evt.MarketingEventControl.Y, evt.MarketingEventControl.Height);
			_buyButtonsWrapper.SetButtonsBehaviour(evt.MarketingEventControl.Behavior, _marketingEvent.ButtonActionText, _marketingEvent.CancelButtonActionText);
		}

		#endregion

		public void Prepare(MarketingEvent marketingEvent)
		{
			_actionsContainer.Prepare(marketingEvent);
		}

		#region OnFocus managment

		public override void OnOpened()
		{
			base.OnOpened();
			// The list is resorted every time the window opens, and the stored event is reported
			// again if it is still new.
			_actionsContainer.SortItems();
			SetEventLooked(_marketingEvent);
		}

		/// <summary>
		/// Dispatches LookThroughNewMarketingEvent only when the event is non-null, the window is
		/// visible and the status is New. A selection made while the window is hidden is therefore
		/// reported on the next OnOpened.
		/// </summary>
		private void SetEventLooked(MarketingEvent marketingEvent)
		{
			if(marketingEvent == null)
				return;
			if(Visible)
			{
				if(marketingEvent.Status == EventStatus.New)
					this.DispatchEvent(new LookThroughNewMarketingEvent(marketingEvent));
			}

		}

		#endregion

		private MarketingEvent _marketingEvent;
		private readonly MarketingEventBuyButtonsWrapper _buyButtonsWrapper;
	}
}
