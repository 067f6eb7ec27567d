/*
 * A UI event holding the Hero given to its constructor, read-only afterwards.
 */
namespace FlashView.Events {
  using ViewModel.Entities;

  internal class TamburHeroSelectedEvent : UiEvent {
    public TamburHeroSelectedEvent(Hero hero) {
      Hero = hero;
    }

    public Hero Hero { get; private set; }
  }
}
