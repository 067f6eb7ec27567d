/*
 * Carries a Transmutation building and an integer count as a UI event; the count is stored as
 * given, with no range check.
 */
namespace FlashView.Events {
  using ViewModel.Entities.Buildings;

  internal class SetTransmutationCountEvent : UiEvent {
    public SetTransmutationCountEvent(Transmutation transmutation, int count) {
      Transmutation = transmutation;
      Count = count;
    }

    public Transmutation Transmutation { get; private set; }

    public int Count { get; private set; }
  }
}
