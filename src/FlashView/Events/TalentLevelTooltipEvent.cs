/*
 * Carries a show-or-hide flag and an integer level as a UI event; both are fixed at construction.
 */
namespace FlashView.Events {
  using ViewModel.Entities;

  internal class TalentLevelTooltipEvent : UiEvent {
    public TalentLevelTooltipEvent(bool show, int level) {
      Show = show;
      Level = level;
    }

    public bool Show { get; private set; }

    public int Level { get; private set; }
  }
}
