/*
 * Fills a building overtip for a library or a warehouse. Each Show overload hides all three icons,
 * lets the base class fill the name, level and upgrade marker, then shows the one icon that
 * matches the building and writes its increment with a leading plus sign. The population icon
 * bound to "mask" is only ever hidden here.
 */
namespace FlashView.Overtips.Controls
{
    using Flash;
    using Flash.Controls;

    using FlashView.Controls;

    using ViewModel.Entities.Buildings;
    using ViewModel.Models;

    internal class BuildingLimitOvertip : BuildingOvertip
    {
        #region Структура
        [Bind("lib")]
        private readonly MovieClip _libIco = new MovieClip();

        [Bind("mask")]
        private readonly MovieClip _populationIco = new MovieClip();

        [Bind("warehouse")]
        private readonly MovieClip _warehouseIco = new MovieClip();

        [Bind("value_txt")]
        private readonly TextField _incrementValue = new TextField();

        #endregion

        public BuildingLimitOvertip()
        {
        }

        /// <summary>
        /// Hides every icon so that a reused overtip never keeps the previous building's icon next
        /// to the new one.
        /// </summary>
        private void HideAll()
        {
            _libIco.Visible = false;
            _warehouseIco.Visible = false;
            _populationIco.Visible = false;
        }

        public void Show(Library library, LordViewModel lordViewModel)
        {
            HideAll();
            ShowBuilding(library, lordViewModel);
            _libIco.Visible = true;
            // String concatenation prefixes the plus sign, so an ItemsIncrement of 5 shows as
            // "+5".
            _incrementValue.Text = "+" + library.ItemsIncrement;
        }

        public void Show(Warehouse warehouse, LordViewModel lordViewModel)
        {
            HideAll();
            ShowBuilding(warehouse, lordViewModel);
            _warehouseIco.Visible = true;
            _incrementValue.Text = "+" + warehouse.Resource1;
        }
    }
}
