/*
 * Tournament behaviour that takes its gold and silver prices from the event and shows either
 * ticket buy buttons or a simple button. Running it opens the tournament URL through Unity's
 * Application.OpenURL. Buying dispatches a BuyTournamentTicketEvent of the chosen ticket type
 * through the game screen.
 */
namespace FlashView.Controls.Actions
{
    using FlashView.Events;
    using FlashView.Screens;
    using UnityEngine;
    using ViewModel.Entities.MarketingEvents;

    internal class TournamentEventBehaviour : MarketingEventBehavior
    {
        private readonly TournamentEvent _tournamentEvent;
        private readonly MarketingEventBuyButtonsWrapper _buyButtonsWrapper;
        private readonly GameScreen _gameScreen;

        public TournamentEventBehaviour(TournamentEvent tournamentEvent,
            MarketingEventBuyButtonsWrapper buyButtonsWrapper, GameScreen gameScreen)
        {
            _tournamentEvent = tournamentEvent;
            _buyButtonsWrapper = buyButtonsWrapper;
            _gameScreen = gameScreen;
        }

        public override BuyButtonsStateType BuyButtonState
        {
            get
            {
                // A null event, or one that does not ask for buttons, gets the simple button.
                return _tournamentEvent != null && _tournamentEvent.IsNeedToShowButtons
                    ? BuyButtonsStateType.BuyTournamentTicket
                    : BuyButtonsStateType.SimpleButton;
            }
        }

        public override int GetGoldPrice()
        {
	        return _tournamentEvent.GoldPrice;
        }

        public override int GetSilverPrice()
        {
	        return _tournamentEvent.SilverPrice;
        }

        protected override bool DoInternalAction()
        {
            Application.OpenURL(_tournamentEvent.TournamentUrl);
            return false;
        }

        public override bool IsBlinkNeeded { get { return false; } }

        /// <summary>
        /// Silver and gold purchases differ only in the ticket type they send; the dispatched event
        /// carries no price.
        /// </summary>
        public override void BuyBySilver()
        {
            _gameScreen.ForceDispatchEvent(new BuyTournamentTicketEvent(TournamentTicketType.SilverTicket));
        }

        public override void BuyByGold()
        {
            _gameScreen.ForceDispatchEvent(new BuyTournamentTicketEvent(TournamentTicketType.GoldTicket));
        }
    }
}
