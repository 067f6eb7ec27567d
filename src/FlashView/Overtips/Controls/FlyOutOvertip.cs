namespace FlashView.Overtips.Controls
{
    /// <summary>
    /// Overtip template of a text flying off a building.
    /// No building's overtips use it yet; the templates keep its clip.
    /// </summary>
    internal class FlyOutOvertip : BaseOvertip
    {
    }
}
