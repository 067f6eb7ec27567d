/*
 * A UI event carrying one Hero, set only by the constructor.
 */
namespace FlashView.Events {
  using ViewModel.Entities;

  internal class RecalcHeroStatsEvent : UiEvent {
    public RecalcHeroStatsEvent(Hero hero) {
      Hero = hero;
    }

    public Hero Hero { get; private set; }
  }
}
