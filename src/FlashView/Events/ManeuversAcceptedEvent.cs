/*
 * UI event reporting whether maneuvers were accepted (true) or not (false).
 */
namespace FlashView.Events
{
    internal class ManeuversAcceptedEvent : UiEvent
    {
        public ManeuversAcceptedEvent(bool accept)
        {
            ManeuversAccept = accept;
        }

        public bool ManeuversAccept { get; private set; }
    }
}
