namespace FlashView.Overtips.Controls
{
    /// <summary>
    /// Overtip template of the friends and heroes staying in a social building.
    /// No building's overtips use it yet; the templates keep its clip.
    /// </summary>
    internal class SocialOvertip : BaseOvertip
    {
    }
}
