using System.Collections.Generic;
using CastleTypes;
using ModelData;
using ModelData.Influence2Logic;
using ViewControllers.Controllers.MarketingEventsHandler;
using ViewControllers.EventProviders;
using ViewModel;
using ViewModel.Entities.MarketingEvents;
using ViewModel.Models;

namespace ViewControllers.Controllers
{
    /// <summary>
    /// Shows the gold offers of Steam and Garreza with their packs, whether each is new to the
    /// lord, the state of a purchase under way and whether Garreza takes payments; sends the
    /// purchases, the Steam add-on's page, the tournament tickets and the events looked at.
    /// </summary>
    public class MarketingEventsController
    {
        private readonly MarketingEventsDataProvider _provider;
        private readonly IGameScreenDispatcher _dispatcher;
        private readonly IAccountInfluence _accountInfluence;
        private readonly ISteamBilling _steamBilling;
        private readonly IGarrezaBilling _garrezaBilling;
        private readonly EventsViewModel _events;
        private readonly GoldOffer _steamGold;
        private readonly GoldOffer _garrezaGold;
        private readonly Dictionary<MarketingEvent, string> _eventIds = new Dictionary<MarketingEvent, string>();

        public MarketingEventsController(MarketingEventsDataProvider provider, IGameScreenDispatcher dispatcher, CastleTypes.MarketingEvents marketingEvents,
            IAccountInfluence accountInfluence, ConfigData configData, ModelData.ModelData modelData, PlayerFraction fraction,
            ISteamBilling steamBilling, ISteamDLC steamDLC, IGarrezaBilling garrezaBilling, string originalSnId)
        {
            _provider = provider;
            _dispatcher = dispatcher;
            _accountInfluence = accountInfluence;
            _steamBilling = steamBilling;
            _garrezaBilling = garrezaBilling;
            _events = dispatcher.ViewModels.Events;
            _steamGold = marketingEvents.steamGold;
            _garrezaGold = marketingEvents.garrezaGold;

            // The model keeps no golden lamp.
            _events.GoldenLampEvent.Hidden = true;

            BuySteamGoldEvent steamEvent = _events.BuySteamGoldEvent;
            if (_steamGold != null)
            {
                foreach (GoldPack pack in _steamGold.packs)
                {
                    steamEvent.BuyItems.Add(new SteamBuyItem { Image = pack.image });
                }
                Fill(steamEvent, _steamGold);
            }
            steamEvent.Hidden = _steamGold == null;

            BuyGarrezaGoldEvent garrezaEvent = _events.BuyGarrezaGoldEvent;
            if (_garrezaGold != null)
            {
                foreach (GoldPack pack in _garrezaGold.packs)
                {
                    garrezaEvent.BuyItems.Add(new GarrezaBuyItem { Image = pack.image });
                }
                Fill(garrezaEvent, _garrezaGold);
            }
            OnGarrezaAvailabilityChanged();

            OnViewedEventsChanged();
            provider.ViewedEventsChanged += OnViewedEventsChanged;
            steamBilling.StateChanged += OnSteamStateChanged;
            garrezaBilling.StateChanged += OnGarrezaStateChanged;
            garrezaBilling.GarrezaAvailabilityChanged += OnGarrezaAvailabilityChanged;
            garrezaBilling.OnAPRefillRequired += dispatcher.NotEnoughGarrezaPoints;

            dispatcher.MarkEventViewedRequest += OnMarkEventViewed;
            dispatcher.BuySteamItemRequest += OnBuySteamItem;
            dispatcher.OpenSteamDLCRequest += steamDLC.OpenDLC;
            dispatcher.BuyGarrezaItemRequest += OnBuyGarrezaItem;
            dispatcher.BuyTournamentTicketForSilver += accountInfluence.BuyTournamentTicketForSilver;
            dispatcher.BuyTournamentTicketForGold += accountInfluence.BuyTournamentTicketForGold;
        }

        private void Fill(MarketingEvent marketingEvent, GoldOffer offer)
        {
            _eventIds[marketingEvent] = offer.persistentId;
            marketingEvent.Title = offer.title;
            marketingEvent.Text = offer.text;
            marketingEvent.Icon = offer.icon;
            marketingEvent.Image = offer.image;
        }

        private void OnViewedEventsChanged()
        {
            foreach (KeyValuePair<MarketingEvent, string> marketingEvent in _eventIds)
            {
                marketingEvent.Key.Status = _provider.IsViewed(marketingEvent.Value) ? EventStatus.Active : EventStatus.New;
            }
        }

        private void OnGarrezaAvailabilityChanged()
        {
            bool available = _garrezaBilling.IsGarrezaAvailable;
            _dispatcher.ViewModels.Lord.GarrezaBillingState = available ? BillingState.Online : BillingState.Offline;
            _events.BuyGarrezaGoldEvent.Hidden = _garrezaGold == null || !available;
        }

        private void OnSteamStateChanged(SteamTransactionState state)
        {
            _events.BuySteamGoldEvent.SteamTransactionState = state;
        }

        private void OnGarrezaStateChanged(GarrezaTransactionState state)
        {
            _events.BuyGarrezaGoldEvent.GarrezaTransactionState = state;
        }

        private void OnMarkEventViewed(MarketingEvent marketingEvent)
        {
            string persistentId;
            if (_eventIds.TryGetValue(marketingEvent, out persistentId))
                _accountInfluence.MarkEventViewed(persistentId);
        }

        private void OnBuySteamItem(SteamBuyItem item)
        {
            int index = _events.BuySteamGoldEvent.BuyItems.IndexOf(item);
            if (index >= 0)
                _steamBilling.Buy(_steamGold.packs[index].id);
        }

        private void OnBuyGarrezaItem(GarrezaBuyItem item)
        {
            int index = _events.BuyGarrezaGoldEvent.BuyItems.IndexOf(item);
            if (index >= 0)
                _garrezaBilling.Buy(_garrezaGold.packs[index].id);
        }
    }
}
