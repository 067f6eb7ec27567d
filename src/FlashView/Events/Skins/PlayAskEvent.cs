/*
 * A UI event carrying one sound name string, set by the constructor.
 */
namespace FlashView.Events.Skins {
  internal class PlayAskEvent : UiEvent {
    public PlayAskEvent(string askSound) {
      AskSound = askSound;
    }

    public string AskSound { get; private set; }
  }
}
