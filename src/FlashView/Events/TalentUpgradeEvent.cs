/*
 * Carries a Talent together with its own copy of the consumable talents list, so later changes to
 * the caller's list do not reach the event.
 */
namespace FlashView.Events {
  using System.Collections.Generic;
  using ViewModel.Entities;

  internal class TalentUpgradeEvent : UiEvent {
    public TalentUpgradeEvent(Talent talent, IList<Talent> consumableTalents) {
      Talent = talent;
      // Because the list is copied here, a null consumableTalents throws ArgumentNullException at
      // construction.
      ConsumableTalents = new List<Talent>(consumableTalents);
    }

    public Talent Talent { get; private set; }

    public List<Talent> ConsumableTalents { get; private set; }
  }
}
