/*
 * Carries a single HeroSkin, set once by the constructor, as a UI event.
 */
namespace FlashView.Events {
  using ViewModel.Entities;

  internal class BuyHeroSkinEvent : UiEvent {
    public BuyHeroSkinEvent(HeroSkin skin) {
      Skin = skin;
    }

    public HeroSkin Skin { get; private set; }
  }
}
