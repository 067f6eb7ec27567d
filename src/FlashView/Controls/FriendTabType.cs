namespace FlashView.Controls
{
    /// <summary>
    /// Набор тайпов кнопок панели Friends 
    /// Значение тайпа соотвествует значению кадра в баре.
    /// </summary>
    internal enum FriendTabType
    {
        /// <summary>
        /// Values double as bar frame numbers, so reordering changes which frame each tab shows.
        /// </summary>
        Friends,

        Ignored,

        Favorites,

        Invites,

        // guild
        GuildMembers
    }
}
