/*
 * Library building window: in the OnBuildingChanged override the Library's ItemsIncrement is
 * written into the value_txt field; all other behaviour comes from BaseBuildingWindow.
 */
using Flash;
using Flash.Controls;
using FlashView;
using FlashView.Events;
using UILocalization;
using ViewModel;
using ViewModel.Entities.Buildings;
using ViewModel.Models;

namespace FlashView.Windows
{
    internal class LibraryBuildingWindow : BaseBuildingWindow<Library>
    {
        [Bind("value_txt")]
        private readonly TextField _telentsIncrement = new TextField();

        public LibraryBuildingWindow(BuildingsViewModel buildingsViewModel, LordViewModel lordViewModel)
            : base(buildingsViewModel, lordViewModel, false)
        {
        }

        protected override void OnBuildingChanged(Library building)
        {
            _telentsIncrement.Text = building.ItemsIncrement.ToString();
        }
    }
}
