/*
 * UI event carrying the tavern whose reward is to be collected.
 */
namespace FlashView.Events
{
    using ViewModel.Entities.Buildings;

    internal class CollectTavernReward : UiEvent
    {
        public CollectTavernReward(Tavern tavern)
        {
            Tavern = tavern;
        }

        public Tavern Tavern { get; private set; }
    }
}
