/*
 * Carries a DragObject and a sound name as a UI event; both values are set once by the
 * constructor.
 */
namespace FlashView.Events {
  using DragNDrop;

  internal class QuickDropTalentSetEvent : UiEvent {
    public QuickDropTalentSetEvent(DragObject dragObject, string soundToPlay) {
      DragObject = dragObject;
      SoundToPlay = soundToPlay;
    }

    public DragObject DragObject { get; private set; }

    public string SoundToPlay { get; private set; }
  }
}
