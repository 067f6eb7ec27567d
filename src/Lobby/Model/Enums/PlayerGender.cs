/*
 * Two values, Male and Female, for a player's gender.
 */
namespace Lobby.Model.Enums
{
    public enum PlayerGender
    {
        Male,
        Female,
    }
}
