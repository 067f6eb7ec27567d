/*
 * Base for overtips tied to one building that are valid only while the mouse is over that building
 * and show in the All or MouseOver visibility modes.
 */
using FlashView.Overtips.Controls;
using Building = ViewModel.Entities.Buildings.Building;

namespace FlashView.Overtips.Infos
{
	internal abstract class MouseOverOvertipInfo : BaseOvertipInfo
	{
		private readonly Building _building;

		protected MouseOverOvertipInfo(BaseOvertip overtip, Building building) : base(overtip)
		{
			_building = building;
		}

		public override bool IsVisibleInMode(OvertipVisibilityMode mode)
		{
			return mode == OvertipVisibilityMode.All || mode == OvertipVisibilityMode.MouseOver;
		}

		public override bool IsValid()
		{
			return _building.IsMouseOver;
		}
	}
}
