/*
 * Pairs a Hero with a HeroSkin in a UI event; both are fixed by the constructor and read-only
 * afterwards.
 */
namespace FlashView.Events {
  using ViewModel.Entities;

  internal class SelectHeroSkinEvent : UiEvent {
    public SelectHeroSkinEvent(Hero hero, HeroSkin skin) {
      Hero = hero;
      Skin = skin;
    }

    public Hero Hero { get; private set; }

    public HeroSkin Skin { get; private set; }
  }
}
