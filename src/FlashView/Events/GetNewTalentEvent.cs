/*
 * UI event carrying a talent, read-only once the event is built.
 */
namespace FlashView.Events
{
    using ViewModel.Entities;

    internal class GetNewTalentEvent : UiEvent
    {
        public GetNewTalentEvent(Talent talent)
        {
            Talent = talent;
        }

        public Talent Talent { get; private set; }
    }
}
