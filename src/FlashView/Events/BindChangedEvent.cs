/*
 * Two UI events: one carrying a changed bind, and one with no data that asks for binds to be
 * reset.
 */
namespace FlashView.Events
{
    using ViewModel.Entities;

    internal class BindChangedEvent : UiEvent
    {
        public BindChangedEvent(Bind bind)
        {
            Bind = bind;
        }

        public Bind Bind { get; private set; }
    }

    internal class ResetBindsEvent : UiEvent
    {
    }
}
