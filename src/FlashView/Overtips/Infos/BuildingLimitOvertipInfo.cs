/*
 * Connects a library or a warehouse to the shared limit overtip. Each constructor sets only its
 * own building field and leaves the other one null. The update override chooses by that null
 * check, so it shows exactly the building given at construction, together with the lord's view
 * model.
 */
using FlashView.Overtips.Controls;
using ViewModel.Entities.Buildings;
using ViewModel.Models;

namespace FlashView.Overtips.Infos
{
	/// <summary>
	/// Hover overtip of a library or warehouse: how much the building raises its limit.
	/// </summary>
	internal class BuildingLimitOvertipInfo : MouseOverOvertipInfo
	{
		private readonly BuildingLimitOvertip _overtip;
		private readonly LordViewModel _lordViewModel;
		private readonly Library _library;
		private readonly Warehouse _warehouse;

		public BuildingLimitOvertipInfo(Library library, BuildingLimitOvertip overtip, LordViewModel lordViewModel) : base(overtip, library)
		{
			_library = library;
			_overtip = overtip;
			_lordViewModel = lordViewModel;
		}

		public BuildingLimitOvertipInfo(Warehouse warehouse, BuildingLimitOvertip overtip, LordViewModel lordViewModel) : base(overtip, warehouse)
		{
			_warehouse = warehouse;
			_overtip = overtip;
			_lordViewModel = lordViewModel;
		}

		protected override void UpdateOvertipInternal()
		{
			// A library info never has a warehouse, so a null library means the warehouse
			// constructor was used.
			if (_library != null)
			{
				_overtip.Show(_library, _lordViewModel);
			}
			else
			{
				_overtip.Show(_warehouse, _lordViewModel);
			}
		}
	}
}
