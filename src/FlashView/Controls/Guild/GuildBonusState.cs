namespace FlashView.Controls.Guild
{
    /// <summary>
    /// States of ProgressBonusButton.
    /// Value and the numeration are important for frame of flash MovieClip.
    /// </summary>
    public enum GuildBonusState
    {
        /// <summary>
        /// Numbers are frame numbers, not declaration order. An unset value is 0, which matches no
        /// member.
        /// </summary>
        AvaliableToGuild = 2,

        AvaliableToPlayer = 1,

        NotReached = 3
    }
}
