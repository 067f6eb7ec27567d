/*
 * Pairs a nick string with an Action callback; both are stored as given without a null check, so
 * consumers must handle null.
 */
namespace FlashView.Events.PlayersIvents {
  using System;

  internal class SearchForGameEvent : UiEvent {
    public SearchForGameEvent(string nick, Action callBack) {
      Nick = nick;
      CallBack = callBack;
    }

    public string Nick { get; private set; }

    public Action CallBack { get; private set; }
  }
}
