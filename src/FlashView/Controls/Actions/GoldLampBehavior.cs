/*
 * Golden lamp behaviour that always reports active and shows a simple button. Running it starts a
 * balance refill through BuyForGoldUtils, using the lord, the events model and the dispatcher it
 * was given.
 */
namespace FlashView.Controls.Actions
{
    using FlashView.Events;
    using FlashView.Utils;
    using FlashView.Windows;
    using ViewModel.Entities.BuildingPlans;
    using ViewModel.Entities.MarketingEvents;
    using ViewModel.Models;

    internal class GoldLampBehavior : MarketingEventBehavior
    {
        private readonly LordViewModel _lord;
        private readonly EventsViewModel _events;
        /// <summary>
        /// EventsContainer passes itself here, so refill events are dispatched from the container.
        /// </summary>
        private readonly IForceEventDispathcer _forceEventDispathcer;

        public GoldLampBehavior(LordViewModel lord, 
            EventsViewModel events, IForceEventDispathcer forceEventDispathcer)
        {
            _lord = lord;
            _events = events;
            _forceEventDispathcer = forceEventDispathcer;
        }

        public override BuyButtonsStateType BuyButtonState
        {
            get { return BuyButtonsStateType.SimpleButton; }
        }

        protected override bool DoInternalAction()
        {
            BuyForGoldUtils.RefillBalance(_forceEventDispathcer, _lord, _events);
            return false;
        }

        public override bool IsMarkettingEventActive()
        {
            return true;
        }
    }
}
