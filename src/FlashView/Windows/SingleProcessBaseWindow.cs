/*
 * Base for process-building windows that adds a resource bonus text, a resource tooltip and a
 * premium highlight. OnBuildingChanged stores the building. The premium-change handler and the
 * tooltips then read it from there. Subclasses supply ResourceBonusText and may override IsPremium
 * and GetResourceTooltip.
 */
using Flash;
using FlashView.Controls.Bath;
using FlashView.Utils;
using UILocalization;
using ViewModel.Entities.Buildings;
using ViewModel.Models;

namespace FlashView.Windows
{
	abstract class SingleProcessBaseWindow<TBuildingType> : SinlgeProcessWindow<TBuildingType> where TBuildingType : ProcessBuilding
	{
		readonly LordViewModel _lordViewModel;
		/// <summary>
		/// Last building received; null until OnBuildingChanged runs, and the tooltips return an
		/// empty string meanwhile.
		/// </summary>
		TBuildingType _building;

		[Bind("bonus_txt")] protected readonly TextField _txtResource = new TextField();
		[Bind("paLight_mc")] protected readonly MovieClip _premiumBack = new MovieClip();
		[Bind("reward")] protected readonly ResourceIcon _prodIcon = new ResourceIcon();

		protected SingleProcessBaseWindow(BuildingsViewModel buildingsViewModel, LordViewModel lordViewModel)
			: base(buildingsViewModel, lordViewModel, true)
		{
			_lordViewModel = lordViewModel;
			// A premium status change re-evaluates the highlight for the stored building.
			_lordViewModel.PremiumInfo.Changed += () => ShowPremium(_building);
		}

		protected override void Init()
		{
			base.Init();

			SystemTooltipHelper.AddSystemTooltip(_prodIcon, () => _building == null ? string.Empty : GetResourceTooltip(_building), this);
			SystemTooltipHelper.AddSystemTooltip(_txtResource, () => _building == null ? string.Empty : GetResourceTooltip(_building), this);

			// Turns off mouse input on the highlight and its children.
			_premiumBack.MouseChildren = _premiumBack.MouseEnabled = false;
		}

		void ShowPremium(TBuildingType building)
		{
			_premiumBack.Visible = IsPremium(building);
		}

		protected override void OnBuildingChanged(TBuildingType building)
		{
			_building = building;
			_txtResource.Text = string.Empty;
			_txtResource.SetFormatedText(ResourceBonusText(building));
			ShowPremium(building);
		}

		protected abstract string ResourceBonusText(TBuildingType building);

		/// <summary>
		/// The default ignores the building and follows the lord's premium status.
		/// </summary>
		protected virtual bool IsPremium(TBuildingType dwelling)
		{
			return _lordViewModel.PremiumInfo.IsActive;
		}

		protected virtual string GetResourceTooltip(TBuildingType building)
		{
			return string.Empty;
		}
	}
}
