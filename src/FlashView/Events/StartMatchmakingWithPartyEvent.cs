/*
 * Carries a Map and a bots flag; unlike Map, PlayWithBots has a public setter, so it can be
 * changed after construction.
 */
namespace FlashView.Events {
  using ViewModel.Entities;

  internal class StartMatchmakingWithPartyEvent : UiEvent {
    public StartMatchmakingWithPartyEvent(Map map, bool playWithBots) {
      Map = map;
      PlayWithBots = playWithBots;
    }

    public Map Map { get; private set; }

    public bool PlayWithBots { get; set; }
  }
}
