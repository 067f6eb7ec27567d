using ModelData;
using ViewModel.Entities.Friends;

namespace ViewControllers.Converters
{
    /// <summary>
    /// Fills a friendship request from the player who sent it.
    /// </summary>
    public static class SimpleFriendConverter
    {
        public static void FillInvite(PendingInvite invite, SimpleFriend person)
        {
            invite.UserId = person.person_uid;
            invite.Nick = person.nickName;
        }
    }
}
