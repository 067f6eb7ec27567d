namespace FlashView.Overtips.Controls
{
    using System;

    using Flash;

    using FlashView.Controls.Bath;
    using FlashView.Utils;
    using FlashView.ViewEntities;

    using ViewModel.Entities.Buildings;
    using ViewModel.Models;

    /// <summary>
    /// Hover overtip of a working building: what one cycle gives, and the time left of the running
    /// cycle or the building's idle status.
    /// </summary>
    internal class ProductionOvertip : BuildingOvertip
    {
        [Bind("res_mc")]
        private readonly ResourceIcon _resIcon = new ResourceIcon();

        [Bind("value_txt")]
        private readonly TextField _txtValue = new TextField();

        [Bind("status_txt")]
        private readonly TextField _txtStatus = new TextField();

        public ProductionOvertip()
        {
            IdleStatusText = string.Empty;
        }

        /// <summary>
        /// The status shown while the building does not work.
        /// </summary>
        public string IdleStatusText { get; set; }

        public void ShowCycleBuilding(ProcessBuilding building, LordViewModel lordViewModel, ResourceIconType iconType, int count)
        {
            ShowCycleBuilding(building, lordViewModel, iconType, count, true);
        }

        /// <summary>
        /// canUpgrade false hides the upgrade marker even when the building could be upgraded (a
        /// guild still short of the experience for its next level).
        /// </summary>
        public void ShowCycleBuilding(ProcessBuilding building, LordViewModel lordViewModel, ResourceIconType iconType, int count, bool canUpgrade)
        {
            ShowBuilding(building, lordViewModel, canUpgrade);
            _resIcon.SwitchToResource(iconType);
            _txtValue.Text = "+" + count;
            _txtStatus.Text = building.IsWorking
                ? TimeFormat.ConvertSecondsToHoursMinutes(new TimeSpan(0, 0, building.SecondsLeft))
                : IdleStatusText;
        }
    }
}
