/*
 * Keeps one pooled EventControl for each marketing event in the view model's Events list, stacks
 * the visible ones vertically and tries to keep one of them checked. Init builds the sort
 * comparison, subscribes to list and EventsChanged notifications, adds controls for the events
 * already present, then sorts and arranges them. Each list notification adds or releases controls
 * and then re-sorts. Sorting always re-arranges, and arranging re-checks the selection and raises
 * ContainerChanged. The golden lamp behaviour receives this container as its event dispatcher.
 */
namespace FlashView.Controls.Actions
{
    using Flash;
    using System;
    using System.Linq;
    using ViewModel.Entities.MarketingEvents;
    using ViewModel.Models;
    using FlashView.Screens;
    using ViewModel.Utils;
    using FlashView.Utils;
    using UnityEngine;
    using Event = Flash.Event;
    using ImageBox = Flash.Controls.ImageBox;
    using FlashView.Controls.ContainersWidget.Constructions;

    internal class EventsContainer : Flash.Controls.Control, IForceEventDispathcer
    {
        /// <summary>
        /// Every pooled control is cloned from this template. Its Y is the top of the stack, and
        /// its Height is the step between rows.
        /// </summary>
        [Bind("actionNavigate_btn")]
        private readonly EventControl _templateEventControl = new EventControl();

        private readonly EventsViewModel _eventsViewModel;
        private readonly GameScreen _gameScreen;
        private readonly MarketingEventBuyButtonsWrapper _buyButtonsWrapper;
        /// <summary>
        /// ActiveItems is the displayed set. SortItems sets its order, and ArrangeControls uses
        /// that order as the vertical order.
        /// </summary>
        private readonly ObjectPool<EventControl> _controls;
        private System.Comparison<EventControl> _comparison;

        public EventsContainer(EventsViewModel eventsViewModel,
                               GameScreen gameScreen,
                               MarketingEventBuyButtonsWrapper buyButtonsWrapper)
        {
            _eventsViewModel = eventsViewModel;
            _gameScreen = gameScreen;
            _buyButtonsWrapper = buyButtonsWrapper;

            // CheckedChanged is subscribed here, when the pool calls the factory, not in
            // OnEventAdded.
            _controls = new ObjectPool<EventControl>(() =>
            {
                var control = Flash.DisplayObject.Instantiate(_templateEventControl);
                control.CheckedChanged += OnCheckedChanged;

                return control;
            });
        }

        public event Action ContainerChanged;

        protected override void Init()
        {
            base.Init();

            // Order: Steam gold, then Garreza gold, tournament, premium account, hero deals, then
            // everything else by Status. Each pair of checks puts a type ahead of all other types,
            // so moving a pair moves that type's rank. Two events of the same type fall through to
            // the Status comparison.
            _comparison = (a, b) =>
            {
                if (a.MarketingEvent is BuySteamGoldEvent && !(b.MarketingEvent is BuySteamGoldEvent))
                {
                    return -1;
                }
                else if (b.MarketingEvent is BuySteamGoldEvent && !(a.MarketingEvent is BuySteamGoldEvent))
                {
                    return 1;
                }

                if (a.MarketingEvent is BuyGarrezaGoldEvent && !(b.MarketingEvent is BuyGarrezaGoldEvent))
                {
                    return -1;
                }
                else if (b.MarketingEvent is BuyGarrezaGoldEvent && !(a.MarketingEvent is BuyGarrezaGoldEvent))
                {
                    return 1;
                }

                if (a.MarketingEvent is TournamentEvent && !(b.MarketingEvent is TournamentEvent))
                {
                    return -1;
                }
                else if (b.MarketingEvent is TournamentEvent && !(a.MarketingEvent is TournamentEvent))
                {
                    return 1;
                }

                if (a.MarketingEvent is PremiumAccEvent && !(b.MarketingEvent is PremiumAccEvent))
                {
                    return -1;
                }
                else if (b.MarketingEvent is PremiumAccEvent && !(a.MarketingEvent is PremiumAccEvent))
                {
                    return 1;
                }

                if (a.MarketingEvent is BuyHeroEvent && !(b.MarketingEvent is BuyHeroEvent))
                {
                    return -1;
                }
                else if (b.MarketingEvent is BuyHeroEvent && !(a.MarketingEvent is BuyHeroEvent))
                {
                    return 1;
                }

                return a.MarketingEvent.Status.CompareTo(b.MarketingEvent.Status);
            };

            // Existing events go through the same OnEventAdded path that later list notifications
            // use.
            _eventsViewModel.EventsChanged += ArrangeControls;
            _eventsViewModel.Events.ListChanged += OnEventsListChanged;
            foreach (var marketingEvent in _eventsViewModel.Events)
            {
                OnEventAdded(marketingEvent);
            }
            SortItems();
            ArrangeControls();
            // Hidden after the first arrangement; ArrangeControls still reads its Y and Height as
            // layout constants.
            _templateEventControl.Visible = false;
            
            SelectControlIfNoSelection();
        }

        /// <summary>
        /// A checked control that is not hidden is kept. Otherwise the first running event is
        /// checked if it is not hidden, and failing that the first event that is not hidden.
        /// Example: for [hidden running, visible not running, visible running], the first running
        /// one is hidden, so the second control is checked, not the third. With no active controls,
        /// or all of them hidden, nothing changes.
        /// </summary>
        private void SelectControlIfNoSelection()
        {
            if (_controls.ActiveItemsCount == 0)
                return;

            EventControl currentChecked = _controls.ActiveItems.FirstOrDefault(x => x.Checked);
            if (currentChecked != null && !currentChecked.MarketingEvent.Hidden)
            {
                return;
            }

            EventControl active = _controls.ActiveItems.FirstOrDefault(x => x.MarketingEvent.Status == EventStatus.Running);
            if (active != null && !active.MarketingEvent.Hidden)
            {
                active.Checked = true;
                // Unchecks every other active control, including a hidden one that was checked.
                OnCheckedChanged(active);
                return;
            }

            EventControl nothidden = _controls.ActiveItems.FirstOrDefault(x => !x.MarketingEvent.Hidden);

            if (nothidden == null)
                return;

            nothidden.Checked = true;
            OnCheckedChanged(nothidden);
        }

        /// <summary>
        /// Lays out active controls in pool order, starting from the template's Y. Each visible
        /// control sits one template height below the previous one, while hidden ones are parked at
        /// the top position and take no row. Example: template Y 10 and height 40 with [visible,
        /// hidden, visible] give Y 10, 10, 50.
        /// </summary>
        private void ArrangeControls()
        {
            var y = _templateEventControl.Y;
            foreach (var eventControl in _controls.ActiveItems)
            {
                if (!eventControl.MarketingEvent.Hidden)
                {
					eventControl.Y = y;
					y += _templateEventControl.Height;
                }
                else
                {
					eventControl.Y = _templateEventControl.Y;
                }
            }

            // Bounds are recomputed after moving the children. The selection is then repaired,
            // since the set of visible controls may have changed, and listeners are told
            // afterwards.
            UpdateLocalBounds();
            SelectControlIfNoSelection();
            EventHelper.Invoke(ContainerChanged);
        }

        /// <summary>
        /// Item changes are applied one at a time. SortItems runs for every notification type,
        /// including those the default branch ignores.
        /// </summary>
        private void OnEventsListChanged(object sender, NotifiesListChangedArgs<MarketingEvent> e)
        {
            switch (e.ListChangedType)
            {
                case NotifiesListChangedType.ItemAdded:
                    OnEventAdded(e.Item);
                    break;
                case NotifiesListChangedType.ItemsAdded:
                    foreach (var marketingEvent in e.Items)
                    {
                        OnEventAdded(marketingEvent);
                    }
                    break;
                case NotifiesListChangedType.ItemRemoved:
                    OnEventRemoved(e.Item);
                    break;
                case NotifiesListChangedType.ItemsRemoved:
                    foreach (var marketingEvent in e.Items)
                    {
                        OnEventRemoved(marketingEvent);
                    }
                    break;
                default:
                    break;
            }

            SortItems();
        }

        /// <summary>
        /// An event that already has an active control is ignored, so a duplicate adds nothing.
        /// Otherwise a pooled control is taken and its behaviour is chosen by independent type
        /// checks, so for an event matching several types the last matching check wins.
        /// </summary>
        private void OnEventAdded(MarketingEvent marketingEvent)
        {
            var control = _controls.ActiveItems.FirstOrDefault(x => x.MarketingEvent == marketingEvent);

            if (control != null)
                return;

            var container = _controls.GetNew();

            if (marketingEvent is PremiumAccEvent)
			{
				container.Behavior = new PremiumEventBehavior(marketingEvent as PremiumAccEvent, _buyButtonsWrapper);
			}

			if (marketingEvent is BuyHeroEvent)
			{
				container.Behavior = new BuyHeroOfSpecialPriceEventBehaviour(marketingEvent as BuyHeroEvent, _gameScreen);
			}

			if (marketingEvent is FirstBuyEvent)
			{
				container.Behavior = new FirsBuyBehavior(marketingEvent as FirstBuyEvent, _gameScreen);
			}

			if (marketingEvent is BuySpecialHeroEvent)
			{
				container.Behavior = new BuySpecialHeroEventBehaviour(marketingEvent as BuySpecialHeroEvent, _gameScreen);
			}

            if (marketingEvent is GoldenLampEvent)
            {
                container.Behavior = new GoldLampBehavior(_gameScreen.ViewModels.Lord, _eventsViewModel, this);
            }

            if (marketingEvent is BuyHeroByGoldEvent)
            {
                container.Behavior = new BuyHeroGoldEventBehaviour(marketingEvent as BuyHeroByGoldEvent, _gameScreen);
            }

            // The Steam and Garreza gold behaviours also get the view model's golden lamp event.
            // The images of each of their buy items are preloaded.
            if (marketingEvent is BuySteamGoldEvent)
            {
                var e = marketingEvent as BuySteamGoldEvent;
                container.Behavior = new BuySteamGoldBehaviour(e, _eventsViewModel.GoldenLampEvent,
                    _gameScreen.ViewModels.Lord, _gameScreen);
                foreach (var steamBuyItem in e.BuyItems)
                {
                    ImageBox.PreloadImage(steamBuyItem.Image);
                }
            }

            if (marketingEvent is BuySteamDLCEvent)
            {
                container.Behavior = new BuySteamDLCBehaviour(_gameScreen);
            }

            if (marketingEvent is BuyGarrezaGoldEvent)
            {
                var e = marketingEvent as BuyGarrezaGoldEvent;
                container.Behavior = new BuyGarrezaGoldBehaviour(e, _eventsViewModel.GoldenLampEvent,
                    _gameScreen.ViewModels.Lord, _gameScreen);
                foreach (var garrezaBuyItem in e.BuyItems)
                {
                    ImageBox.PreloadImage(garrezaBuyItem.Image);
                }
            }
            
            if (marketingEvent is TournamentEvent)
            {
                container.Behavior = new TournamentEventBehaviour(marketingEvent as TournamentEvent, _buyButtonsWrapper, _gameScreen);
            }

			// MarketingEvent is assigned after Behavior, and every added event's own image is
			// preloaded.
			container.MarketingEvent = marketingEvent;
            ImageBox.PreloadImage(marketingEvent.Image);
        }

        /// <summary>
        /// Returns the control to the pool, clears its event and hides it; an event with no active
        /// control is ignored. The selection is repaired right away because the removed control may
        /// have been the checked one.
        /// </summary>
        private void OnEventRemoved(MarketingEvent marketingEvent)
        {
            var control = _controls.ActiveItems.FirstOrDefault(x => x.MarketingEvent == marketingEvent);

            if (control == null)
                return;

            _controls.ReleaseObject(control);
            control.MarketingEvent = null;
            control.Visible = false;
			SelectControlIfNoSelection(); 
        }

        /// <summary>
        /// Radio-style selection: the given control ends up checked and every other active control
        /// unchecked. With null, all are unchecked.
        /// </summary>
        private void OnCheckedChanged(EventControl eventItem)
        {
            foreach (var activeControl in _controls.ActiveItems)
            {
                activeControl.Checked = activeControl == eventItem;
            }
        }

        public void ForceDispatchEvent<T>(T evt) where T : Event
        {
            DispatchEvent(evt);
        }

        /// <summary>
        /// If no active control shows the event, the null lookup leaves every control unchecked.
        /// </summary>
        public void Prepare(MarketingEvent marketingEvent)
        {
            var activeControl = _controls.ActiveItems.FirstOrDefault(x => x.MarketingEvent == marketingEvent);

            OnCheckedChanged(activeControl);
        }

        /// <summary>
        /// Reorders the active controls with the comparison built in Init and lays them out again,
        /// so it depends on Init having run first.
        /// </summary>
        public void SortItems()
        {
            _controls.SortActiveItems(_comparison);
            ArrangeControls();
        }

        /// <summary>
        /// Row height in whole units, truncated from the template's height.
        /// </summary>
        public int GetLineHeight()
        {
            return (int)_templateEventControl.Height;
        }
    }
}
