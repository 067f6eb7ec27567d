/*
 * A UI event carrying a DragObject, an integer level and a sound name; all three are captured at
 * construction and exposed through privately set properties.
 */
namespace FlashView.Events {
  using DragNDrop;

  internal class QuickDropLibraryEvent : UiEvent {
    public QuickDropLibraryEvent(DragObject dragObject, int level, string soundToPlay) {
      DragObject = dragObject;
      Level = level;
      SoundToPlay = soundToPlay;
    }

    public DragObject DragObject { get; private set; }

    public int Level { get; private set; }

    public string SoundToPlay { get; private set; }
  }
}
