/*
 * A UI event carrying a Hero, a Map and a play-with-bots flag; all three are fixed by the
 * constructor.
 */
namespace FlashView.Events {
  using ViewModel.Entities;

  internal class StartGameEvent : UiEvent {
    public StartGameEvent(Hero hero, Map map, bool playWithBots) {
      Hero = hero;
      Map = map;
      PlayWithBots = playWithBots;
    }

    public Hero Hero { get; private set; }

    public Map Map { get; private set; }

    public bool PlayWithBots { get; private set; }
  }
}
