using CastleTypes;
using Lobby.Model.Enums;

namespace Lobby.Model
{
    /// <summary>
    /// Who the logged-in player is, as the interface shows him.
    /// </summary>
    public interface IUserInfo
    {
        long AUid { get; }
        string Nickname { get; }
        PlayerFraction Fraction { get; }
        PlayerGender Gender { get; }

        /// <summary>
        /// The player's id in the social network he came from.
        /// </summary>
        string OriginalSnId { get; }
    }
}
