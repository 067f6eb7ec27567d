/*
 * UI event carrying a library talent and whether the pointer is over it (true) or not (false).
 */
namespace FlashView.Events
{
    using ViewModel.Entities;

    internal class MouseOverLibraryItemEvent : UiEvent
    {
        public MouseOverLibraryItemEvent(Talent talent, bool isOver)
        {
            Talent = talent;
            IsOver = isOver;
        }

        public bool IsOver { get; private set; }
        public Talent Talent { get; private set; }
    }
}
