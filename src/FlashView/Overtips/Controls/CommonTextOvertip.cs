namespace FlashView.Overtips.Controls
{
    /// <summary>
    /// Overtip template of a building caption with an icon.
    /// No building's overtips use it yet; the templates keep its clip.
    /// </summary>
    internal class CommonTextOvertip : BaseOvertip
    {
    }
}
