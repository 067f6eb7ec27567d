/*
 * Eight guild sort keys valued 0 to 7, with None first at 0.
 */
namespace FlashView.Controls.Guild
{
    internal enum GuildSortOrder
    {
        None,

        Rank,

        Name,

        Level,

        Status,

        Rating,

        MidRating,

        Invested
    }
}
