/*
 * UI event carrying the selected map and whether to play with bots; Map stays settable while
 * PlayWithBots is fixed.
 */
namespace FlashView.Events
{
    using ViewModel.Entities;

    internal class PickMapEvent : UiEvent
    {
        public PickMapEvent(Map selectedMap, bool playWithBots)
        {
            Map = selectedMap;
            PlayWithBots = playWithBots;
        }

        public Map Map { get; set; }
        public bool PlayWithBots { get; private set; }
    }

    /// <summary>
    /// Same data for a party pick; only the type differs.
    /// </summary>
    internal class PickMapForPartyEvent : PickMapEvent
    {
        public PickMapForPartyEvent(Map selectedMap, bool playWithBots)
            : base(selectedMap, playWithBots)
        {
        }
    }
}
