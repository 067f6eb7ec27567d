/*
 * Data-free UI event; its type alone asks for the level-up rewards.
 */
namespace FlashView.Events
{
    internal class GetLevelUpRewardsEvent : UiEvent
    {
    }
}
