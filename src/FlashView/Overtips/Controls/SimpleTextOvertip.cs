namespace FlashView.Overtips.Controls
{
    using Flash;

    using ViewModel.Entities.Buildings;
    using ViewModel.Models;

    /// <summary>
    /// A building's name and level with one line of text under them.
    /// </summary>
    internal class SimpleTextOvertip : BuildingOvertip
    {
        [Bind("text_txt")]
        private readonly TextField _txtText = new TextField();

        /// <summary>
        /// canUpgrade false hides the upgrade marker even when the building could be upgraded.
        /// </summary>
        public void Show(Building building, LordViewModel lordViewModel, string text, bool canUpgrade)
        {
            ShowBuilding(building, lordViewModel, canUpgrade);
            _txtText.Text = text;
        }
    }
}
