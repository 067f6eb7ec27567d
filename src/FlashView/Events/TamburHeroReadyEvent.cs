/*
 * A UI event carrying one Hero, set by its constructor.
 */
namespace FlashView.Events {
  using ViewModel.Entities;

  internal class TamburHeroReadyEvent : UiEvent {
    public TamburHeroReadyEvent(Hero hero) {
      Hero = hero;
    }

    public Hero Hero { get; private set; }
  }
}
