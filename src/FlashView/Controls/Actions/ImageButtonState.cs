namespace FlashView.Controls.Actions
{
    // don't forget to change ButtonState.as
    public enum ImageButtonState
    {
        /// <summary>
        /// The explicit numbers must stay equal to the matching states in ButtonState.as.
        /// </summary>
        Normal = 0,
        Disabled = 1,
        Selected = 2,

        /// <summary>
        /// The item being bought shows as selected; the others are blocked meanwhile.
        /// </summary>
        Pressed = Selected,
        Blocked = Disabled
    }
}
