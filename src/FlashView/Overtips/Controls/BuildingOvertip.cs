/*
 * Shared base for building overtips. Init turns off multi-line text on the name field, and
 * ShowBuilding fills the name, level and upgrade marker from a Building and the lord's view model.
 * The level widget is hidden when MaxLevel is 0. The upgrade marker needs both the building's own
 * check and the caller's flag.
 */
namespace FlashView.Overtips.Controls
{
    using Flash;
    using Flash.Controls;

    using FlashView.Controls;

    using ViewModel.Entities.Buildings;
    using ViewModel.Models;

    internal abstract class BuildingOvertip : BaseOvertip
    {
        #region Структура
        [Bind("upgrade")]
        private readonly Control _upgrade = new Control();

        [Bind("name_txt")]
        private readonly TextField _name = new TextField();

        [Bind("level")]
        private readonly HeroPanelLevel _level = new HeroPanelLevel();

        #endregion

        protected BuildingOvertip()
        {
        }

        protected override void Init()
        {
            base.Init();

            _name.MultiLine = false;
        }

        /// <summary>
        /// Passes true, so only CanUpgrade decides whether the upgrade marker shows.
        /// </summary>
        protected void ShowBuilding(Building building, LordViewModel lordViewModel)
        {
            ShowBuilding(building, lordViewModel, true);
        }

        private static bool CanUpgrade(Building building, LordViewModel lordViewModel)
        {
            // Because of the short-circuit &&, CanBuy is not called once Level has reached
            // MaxLevel.
            return building.Level < building.MaxLevel && lordViewModel.CanBuy(building.PriceForLevelUp);
        }

        protected void ShowBuilding(Building building, LordViewModel lordViewModel, bool canUpgradeExternal)
        {
            _level.Visible = building.MaxLevel != 0;

            if (_level.Visible)
            {
                // Displays one more than the stored level, so a stored Level of 0 shows as 1.
                _level.Level = building.Level + 1;
            }

            bool canUpgrade = CanUpgrade(building, lordViewModel);

            // A caller can hide the marker by passing false, even when an upgrade is possible and
            // affordable.
            _upgrade.Visible = canUpgrade && canUpgradeExternal;

            _name.Text = building.BuildingPlan.Name;
        }
    }
}
