namespace FlashView.Events
{
    /// <summary>
    /// Asks for a change of the account the player confirmed in the input dialog: a reset, a new
    /// faction or a new nickname (which carries the name).
    /// </summary>
    internal class AccountChangeEvent : UiEvent
    {
        public AccountChangeEvent(AccountChangeType type)
            : this(type, string.Empty)
        {
        }

        public AccountChangeEvent(AccountChangeType type, string newName)
        {
            Type = type;
            NewName = newName;
        }

        public AccountChangeType Type { get; private set; }

        public string NewName { get; private set; }
    }
}
