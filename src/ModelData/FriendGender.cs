/*
 * Two values, Male and Female, for a friend's gender.
 */
namespace ModelData
{
    public enum FriendGender
    {
        Male,
        Female,
    }
}
