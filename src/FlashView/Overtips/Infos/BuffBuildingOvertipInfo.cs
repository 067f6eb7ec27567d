/*
 * Connects one buff building to the shared overtip control: the base class gets the overtip and
 * the building, and the update override fills the overtip with the building and the lord's view
 * model.
 */
using FlashView.Overtips.Controls;
using ViewModel.Entities.Buildings;
using ViewModel.Models;

namespace FlashView.Overtips.Infos
{
	/// <summary>
	/// Hover overtip of a building that raises two hero stats.
	/// </summary>
	internal class BuffBuildingOvertipInfo : MouseOverOvertipInfo
	{
		private readonly HeroesBuff _heroesBuff;
		private readonly BuffBuildingOvertip _overtip;
		private readonly LordViewModel _lordViewModel;

		public BuffBuildingOvertipInfo(HeroesBuff heroesBuff, BuffBuildingOvertip overtip, LordViewModel lordViewModel) : base(overtip, heroesBuff)
		{
			_heroesBuff = heroesBuff;
			_overtip = overtip;
			_lordViewModel = lordViewModel;
		}

		protected override void UpdateOvertipInternal()
		{
			_overtip.Show(_heroesBuff, _lordViewModel);
		}
	}
}
