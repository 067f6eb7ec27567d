/*
 * A UI event holding one Hero, assigned once by its constructor.
 */
namespace FlashView.Events {
  using ViewModel.Entities;

  internal class ResetHeroStatsEvent : UiEvent {
    public ResetHeroStatsEvent(Hero hero) {
      Hero = hero;
    }

    public Hero Hero { get; private set; }
  }
}
