namespace ViewModel.Entities.Friends
{
    /// <summary>
    /// A friendship request waiting for the lord's answer.
    /// </summary>
    public class PendingInvite
    {
        public long UserId { get; set; }

        public string Nick { get; set; }

        public string Avatar { get; set; }
    }
}
