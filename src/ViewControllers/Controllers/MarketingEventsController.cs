/*
 * Turns the static marketing offers into event views once, then keeps their state in step with the
 * model: the lamp's time, a completed hero buy, a held tournament ticket, which events the lord
 * has viewed, and the state of each billing. Every event filled from an offer is recorded in
 * _eventIds with the offer's persistentId, which later drives both the New, Active or Bought
 * status and the viewed mark sent back. The gold buy items are built in the same order as the
 * offer's packs, so a buy request finds its pack by the item's index. Whether an event shows
 * depends on the offer existing and on its side. For the gold and DLC events it also depends on
 * the player's origin or on whether the billing is available.
 */
using System.Collections.Generic;
using CastleTypes;
using ModelData;
using ModelData.BasicTypes;
using ModelData.Influence2Logic;
using ViewControllers.Controllers.MarketingEventsHandler;
using ViewControllers.EventProviders;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Entities.MarketingEvents;
using ViewModel.Models;
using ViewHero = ViewModel.Entities.Hero;

namespace ViewControllers.Controllers
{
    /// <summary>
    /// Builds the lord's marketing events from the static data's offers and the model: the premium
    /// periods, the hero offers, the first-buy plans, the tournament ticket, the golden lamp and
    /// the gold offers of Steam (for players who came from Steam) and Garreza with their packs;
    /// whether each is new to the lord, the state of a purchase under way, whether Garreza takes
    /// payments and the pay pages. Sends the purchases, the Steam add-on's page, the tournament
    /// tickets and the events looked at.
    /// </summary>
    public class MarketingEventsController
    {
        /// <summary>
        /// The social network of the players who came from Steam.
        /// </summary>
        private const string SteamSnId = "steam";

        private readonly MarketingEventsDataProvider _provider;
        private readonly IGameScreenDispatcher _dispatcher;
        private readonly IAccountInfluence _accountInfluence;
        private readonly ISteamBilling _steamBilling;
        private readonly IGarrezaBilling _garrezaBilling;
        private readonly ModelData.ModelData _modelData;
        private readonly PlayerFraction _fraction;
        private readonly EventsViewModel _events;
        private readonly CastleTypes.MarketingEvents _offers;
        /// <summary>
        /// Offer persistentIds of every event filled so far; only these events get a status or a
        /// viewed mark.
        /// </summary>
        private readonly Dictionary<MarketingEvent, string> _eventIds = new Dictionary<MarketingEvent, string>();
        /// <summary>
        /// Kept so the hero offer and the tournament can be marked as bought; each stays null when
        /// its offer is absent.
        /// </summary>
        private BuyHeroEvent _buyHeroEvent;
        private TournamentEvent _tournamentEvent;

        public MarketingEventsController(MarketingEventsDataProvider provider, IGameScreenDispatcher dispatcher, CastleTypes.MarketingEvents marketingEvents,
            IAccountInfluence accountInfluence, ConfigData configData, ModelData.ModelData modelData, PlayerFraction fraction,
            ISteamBilling steamBilling, ISteamDLC steamDLC, IGarrezaBilling garrezaBilling, string originalSnId)
        {
            _provider = provider;
            _dispatcher = dispatcher;
            _accountInfluence = accountInfluence;
            _steamBilling = steamBilling;
            _garrezaBilling = garrezaBilling;
            _modelData = modelData;
            _fraction = fraction;
            _events = dispatcher.ViewModels.Events;
            _offers = marketingEvents;

            // The pay pages are written once here from the config.
            _events.AutoOpenLordLevel = _offers.autoOpenLordLevel;
            dispatcher.ViewModels.Lord.PayUrl = configData.PAY_URL;
            dispatcher.ViewModels.Lord.GarrezaPayServer = configData.GARREZA_PAY_SERVER;

            // The offers are filled before OnMarketingInfoChanged runs below, so the first status
            // pass already sees every event.
            FillPremium(_events.PremiumAccEvent);
            FillHeroOffers();
            FillFirstBuy();
            FillTournament();

            // An exact string comparison; any other origin hides the Steam events.
            bool fromSteam = originalSnId == SteamSnId;
            BuySteamGoldEvent steamEvent = _events.BuySteamGoldEvent;
            if (_offers.steamGold != null)
            {
                // One item per pack, in the same order; OnBuySteamItem relies on that index match.
                foreach (GoldPack pack in _offers.steamGold.packs)
                {
                    steamEvent.BuyItems.Add(new SteamBuyItem { Image = pack.image });
                }
            }
            // Fill still writes the event's texts and id when the player is not from Steam;
            // !fromSteam then overrides the visibility Fill set.
            steamEvent.Hidden = !Fill(steamEvent, _offers.steamGold) || !fromSteam;
            if (_offers.steamDlc != null)
            {
                // The DLC event exists only when its offer does, and it is appended to the event
                // list, while the gold events already belong to the view model.
                BuySteamDLCEvent dlcEvent = new BuySteamDLCEvent();
                dlcEvent.Hidden = !Fill(dlcEvent, _offers.steamDlc) || !fromSteam;
                _events.Events.Add(dlcEvent);
            }

            BuyGarrezaGoldEvent garrezaEvent = _events.BuyGarrezaGoldEvent;
            if (_offers.garrezaGold != null)
            {
                foreach (GoldPack pack in _offers.garrezaGold.packs)
                {
                    garrezaEvent.BuyItems.Add(new GarrezaBuyItem { Image = pack.image });
                }
            }
            // Sets the billing state and the event's visibility now; the subscription below
            // repeats this on every availability change.
            OnGarrezaAvailabilityChanged();

            // Called directly once, so the lamp, the bought states and the statuses are right
            // before any change arrives.
            OnMarketingInfoChanged(modelData.MarketingEventsInfo);
            modelData.MarketingEventsInfo.OnPropertiesChangeEvent += OnMarketingInfoChanged;
            modelData.OnPropertiesChangeEvent += OnModelTimeChanged;
            provider.ViewedEventsChanged += OnViewedEventsChanged;
            steamBilling.StateChanged += OnSteamStateChanged;
            garrezaBilling.StateChanged += OnGarrezaStateChanged;
            garrezaBilling.GarrezaAvailabilityChanged += OnGarrezaAvailabilityChanged;
            // Forwarded straight to the screen dispatcher.
            garrezaBilling.OnAPRefillRequired += dispatcher.NotEnoughGarrezaPoints;

            dispatcher.MarkEventViewedRequest += OnMarkEventViewed;
            dispatcher.BuySteamItemRequest += OnBuySteamItem;
            dispatcher.OpenSteamDLCRequest += steamDLC.OpenDLC;
            dispatcher.BuyGarrezaItemRequest += OnBuyGarrezaItem;
            dispatcher.BuyTournamentTicketForSilver += accountInfluence.BuyTournamentTicketForSilver;
            dispatcher.BuyTournamentTicketForGold += accountInfluence.BuyTournamentTicketForGold;
        }

        /// <summary>
        /// Shows the offer on the event; false (and the event hidden) when there is no offer or it
        /// is for the other side.
        /// </summary>
        private bool Fill(MarketingEvent marketingEvent, MarketingOffer offer)
        {
            // An offer whose fraction is ANARCHY shows to every side. Example: an offer for
            // another side leaves the event hidden and returns false, yet its texts and id are
            // still filled below.
            bool shown = offer != null && (offer.fraction == PlayerFraction.ANARCHY || offer.fraction == _fraction);
            marketingEvent.Hidden = !shown;
            // With no offer nothing else is written, and the event gets no id, so it never gets a
            // status.
            if (offer == null)
                return false;
            // Written with the indexer, so filling the same event again, as the lamp and gold
            // events are, only refreshes its id.
            _eventIds[marketingEvent] = offer.persistentId;
            marketingEvent.Title = offer.title;
            marketingEvent.Text = offer.text;
            marketingEvent.Slogan = offer.slogan;
            marketingEvent.Icon = offer.icon;
            marketingEvent.Image = offer.image;
            marketingEvent.ButtonActionText = offer.buttonText;
            marketingEvent.CancelButtonActionText = offer.cancelButtonText;
            marketingEvent.MinLordLevel = offer.minLordLevel;
            marketingEvent.IsSpecial = offer.isSpecial;
            return shown;
        }

        private void FillPremium(PremiumAccEvent premiumEvent)
        {
            // Periods are added only when the offer is shown; each period's type is cast by number
            // to PremiumAccPeriodType.
            if (!Fill(premiumEvent, _offers.premium))
                return;
            foreach (PremiumPeriod period in _offers.premium.periods)
            {
                premiumEvent.PremiumCycleDescriptions.Add(new PremiumCycleDescription
                {
                    PeriodType = (PremiumAccPeriodType)period.type, DaysInCycle = period.days, Cost = period.cost
                });
            }
        }

        /// <summary>
        /// The special hero is the hero of the heroes' view made from the offer's hero.
        /// </summary>
        private void FillHeroOffers()
        {
            if (_offers.buyHero != null)
            {
                // Kept in a field because its completion comes from the model later.
                _buyHeroEvent = new BuyHeroEvent { BuyHeroPrice = _offers.buyHero.price, MaxPriceForHeroBuyEvent = _offers.buyHero.maxPrice };
                Add(_buyHeroEvent, _offers.buyHero);
            }
            if (_offers.buyHeroByGold != null)
            {
                Add(new BuyHeroByGoldEvent(), _offers.buyHeroByGold);
            }
            if (_offers.specialHero != null)
            {
                BuySpecialHeroEvent specialEvent = new BuySpecialHeroEvent { BuyHeroPrice = _offers.specialHero.price };
                // Every hero view is walked and the last one with a matching ClassId is kept; with
                // no offer hero, or no match, the event has no hero.
                foreach (ViewHero hero in _dispatcher.ViewModels.Heroes)
                {
                    if (_offers.specialHero.hero != null && hero.ClassId == _offers.specialHero.hero.Id)
                        specialEvent.Hero = hero;
                }
                Add(specialEvent, _offers.specialHero);
            }
        }

        /// <summary>
        /// Each building of the offer gets a plan on the pocket tab at the first-buy gold price.
        /// </summary>
        private void FillFirstBuy()
        {
            if (_offers.firstBuy == null)
                return;
            // Plans are added to the building plans whether or not the offer is shown to this
            // side.
            foreach (Constructon construction in _offers.firstBuy.constructions)
            {
                _dispatcher.ViewModels.BuildingPlans.Add(new FirstBuyPlan
                {
                    Id = construction.Id, Name = construction.Caption, ConstructionTab = ConstructionTabType.Pocket,
                    ResourcePrice = new ResourcePack { Gold = _offers.firstBuy.price }
                });
            }
            Add(new FirstBuyEvent(), _offers.firstBuy);
        }

        private void FillTournament()
        {
            if (_offers.tournament == null)
                return;
            _tournamentEvent = new TournamentEvent
            {
                SilverPrice = _offers.tournament.silverPrice, GoldPrice = _offers.tournament.goldPrice, TournamentUrl = _offers.tournament.url
            };
            Add(_tournamentEvent, _offers.tournament);
        }

        private void Add(MarketingEvent marketingEvent, MarketingOffer offer)
        {
            // Added even when hidden, so hidden events still get a status.
            Fill(marketingEvent, offer);
            _events.Events.Add(marketingEvent);
        }

        /// <summary>
        /// The lamp burns until its end time; a used hero offer and a held ticket show as bought.
        /// </summary>
        private void OnMarketingInfoChanged(ModelDataObject info)
        {
            MarketingEventsInfo marketingInfo = _modelData.MarketingEventsInfo;
            GoldenLampEvent lamp = _events.GoldenLampEvent;
            LampOffer lampOffer = _offers.goldenLamp;
            // The lamp's fields are only set when there is an offer, and EndTime is refreshed on
            // every info change.
            if (lampOffer != null)
            {
                lamp.LampIcon = lampOffer.lampIcon;
                lamp.Banner = lampOffer.banner;
                // Cast through int, so the rarity is matched by number, not by name.
                lamp.UnsoulboundRarity = (TalentRarity)(int)lampOffer.unsoulboundRarity;
                lamp.EndTime = marketingInfo.LampEndTime;
            }
            // Hidden when there is no shown offer or the end time is not after server time.
            // Example: an end time of 100 with a server time of 100 hides it.
            lamp.Hidden = !Fill(lamp, lampOffer) || marketingInfo.LampEndTime <= _modelData.ServerTime;
            if (_buyHeroEvent != null)
                _buyHeroEvent.IsBuyHeroComplete = marketingInfo.IsBuyHeroComplete;
            if (_tournamentEvent != null)
                _tournamentEvent.IsNeedToShowButtons = !marketingInfo.HasTournamentTicket;
            // Statuses are recomputed after the bought flags change, because IsBought reads them.
            OnViewedEventsChanged();
        }

        /// <summary>
        /// The lamp goes out when the model's clock passes its end time.
        /// </summary>
        private void OnModelTimeChanged(ModelDataObject modelData)
        {
            // This only hides the lamp; only OnMarketingInfoChanged can show it again.
            if (_modelData.MarketingEventsInfo.LampEndTime <= _modelData.ServerTime)
                _events.GoldenLampEvent.Hidden = true;
        }

        private void OnViewedEventsChanged()
        {
            foreach (KeyValuePair<MarketingEvent, string> marketingEvent in _eventIds)
            {
                // Bought comes before viewed: a bought event stays Bought even after it is viewed,
                // a viewed one is Active, and the rest are New.
                marketingEvent.Key.Status = IsBought(marketingEvent.Key) ? EventStatus.Bought
                    : _provider.IsViewed(marketingEvent.Value) ? EventStatus.Active : EventStatus.New;
            }
        }

        private bool IsBought(MarketingEvent marketingEvent)
        {
            // Only the hero offer and the tournament can count as bought; every other event is New
            // or Active.
            return (marketingEvent == _buyHeroEvent && _buyHeroEvent.IsBuyHeroComplete)
                || (marketingEvent == _tournamentEvent && !_tournamentEvent.IsNeedToShowButtons);
        }

        private void OnGarrezaAvailabilityChanged()
        {
            bool available = _garrezaBilling.IsGarrezaAvailable;
            // Fill also refreshes the event's texts and id on every availability change.
            _dispatcher.ViewModels.Lord.GarrezaBillingState = available ? BillingState.Online : BillingState.Offline;
            _events.BuyGarrezaGoldEvent.Hidden = !Fill(_events.BuyGarrezaGoldEvent, _offers.garrezaGold) || !available;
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
            // The item's index in BuyItems is its pack's index, because items were added one per
            // pack in order. An item that is not in the list buys nothing.
            int index = _events.BuySteamGoldEvent.BuyItems.IndexOf(item);
            if (index >= 0)
                _steamBilling.Buy(_offers.steamGold.packs[index].id);
        }

        private void OnBuyGarrezaItem(GarrezaBuyItem item)
        {
            // Same index match as for Steam, over the packs of the second gold offer.
            int index = _events.BuyGarrezaGoldEvent.BuyItems.IndexOf(item);
            if (index >= 0)
                _garrezaBilling.Buy(_offers.garrezaGold.packs[index].id);
        }
    }
}
