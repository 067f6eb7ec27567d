namespace FlashView.Events {
  using ViewModel.Entities;
  using ViewModel.Entities.Friends;

  /// <summary>
  /// Просьба открыть окно 'написать сообщение' пользователю
  /// </summary>
  internal class StartWriteToPersonEvent : UiEvent {

    /// <summary>
    /// Filled from the person's user id in both constructors.
    /// </summary>
    public long PersonId;
    public string FriendName;

    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="player">Пользователь, которому хотим написать сообщение</param>
    public StartWriteToPersonEvent(Player player) {
      // The player must not be null; its id and nick are copied at construction, so later changes
      // to the player are not reflected.
      this.PersonId = player.UserId;
      this.FriendName = player.NickName;
    }

    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="viewModelItem">Пользователь, которому хотим написать сообщение</param>
    public StartWriteToPersonEvent(PendingInvite viewModelItem) {
      // Invite fields are copied at construction, so the event keeps the values it had when
      // raised.
      this.PersonId = viewModelItem.UserId;
      this.FriendName = viewModelItem.Nick;
    }
  }
}
