/*
 * Shows a warehouse building's three resource amounts and switches their icon frames to match the
 * lord's faction. Init subscribes to IdentityUpdated and applies the frames once immediately, so
 * identity changes later update them again. OnBuildingChanged copies the building's amounts into
 * the resource controls.
 */
namespace FlashView.Windows
{
	using UILocalization;
	using FlashView.Controls;
	using Flash;
	using Flash.Controls;
	using ViewModel.Entities;
	using ViewModel.Entities.Buildings;
	using ViewModel.Models;


	internal class WarehouseWindow : BaseBuildingWindow<Warehouse>
	{
		/// <summary>
		/// Values are frame numbers passed to GotoAndStop.
		/// </summary>
		private enum FractionFrame : int
		{
			Doct = 1,
			Adornian = 2,
		}
		private readonly LordViewModel _lordViewModel;

		[Bind("res1")]
		private readonly ResourceControl _foodResources = new ResourceControl();

		[Bind("res2")]
		private readonly ResourceControl _oreResources = new ResourceControl();

		[Bind("res3")]
		private readonly ResourceControl _woodResources = new ResourceControl();

		public WarehouseWindow(BuildingsViewModel buildingsViewModel, LordViewModel lordViewModel)
			: base(buildingsViewModel, lordViewModel, autocollectResources: false)
		{
			_lordViewModel = lordViewModel;
		}

		protected override void Init()
		{
			base.Init();
			_lordViewModel.IdentityUpdated += UpdateFractionDependedControls;
			UpdateFractionDependedControls();
		}

		/// <summary>
		/// Factions other than these two leave the frames unchanged.
		/// </summary>
		private void UpdateFractionDependedControls()
		{
			if (_lordViewModel.Fraction == FractionType.Adornian)
			{
				_foodResources.GotoAndStop((int)FractionFrame.Adornian);
				_oreResources.GotoAndStop((int)FractionFrame.Adornian);
				_woodResources.GotoAndStop((int)FractionFrame.Adornian);
			}
			else if (_lordViewModel.Fraction == FractionType.Doct)
			{
				_foodResources.GotoAndStop((int)FractionFrame.Doct);
				_oreResources.GotoAndStop((int)FractionFrame.Doct);
				_woodResources.GotoAndStop((int)FractionFrame.Doct);
			}
		}

		protected override void OnBuildingChanged(Warehouse building)
		{
			// Resource1 goes to the control bound to res3, and Resource3 to the one bound to res1.
			_woodResources.Handler.Value = building.Resource1;
			_oreResources.Handler.Value = building.Resource2;
            _foodResources.Handler.Value = building.Resource3;
		}
	}
}
