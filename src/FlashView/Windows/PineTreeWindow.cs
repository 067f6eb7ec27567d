/*
 * Window for a PineTree building on top of SingleProcessBaseWindow. It shows a crystal production
 * icon and builds the bonus text from the building's crystal per cycle and premium state. It
 * always reports a process estimate of 0.
 */
using FlashView.Utils;
using FlashView.ViewEntities;
using ViewModel.Entities.Buildings;
using ViewModel.Models;

namespace FlashView.Windows
{
	class PineTreeWindow : SingleProcessBaseWindow<PineTree>
	{
		public PineTreeWindow(BuildingsViewModel buildingsViewModel, LordViewModel lordViewModel)
			: base(buildingsViewModel, lordViewModel)
		{
		}

		protected override void Init()
		{
			base.Init();

			_prodIcon.SwitchToResource(ResourceIconType.Crystal);
		}

		protected override string ResourceBonusText(PineTree building)
		{
			return FormattingUtils.GetResourceBounsText(building.CrystalForCycle, IsPremium(building));
		}

		protected override int GetProcessEstimate(PineTree building)
		{
			return 0;
		}
	}
}
