namespace FlashView.Overtips.Controls
{
    /// <summary>
    /// Overtip template of a single line of text.
    /// No building's overtips use it yet; the templates keep its clip.
    /// </summary>
    internal class OvertipText : BaseOvertip
    {
    }
}
