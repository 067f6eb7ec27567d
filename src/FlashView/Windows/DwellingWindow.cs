/*
 * Dwelling window on the single-process base, showing the silver produced per cycle with a silver
 * icon. Premium applies only when the base check passes and the building has a non-zero silver
 * premium bonus. Only in that case is there a tooltip splitting the cycle's silver into its base
 * and bonus parts.
 */
namespace FlashView.Windows
{
    using FlashView.Utils;
    using FlashView.ViewEntities;
    using UILocalization;
    using ViewModel.Entities.Buildings;
    using ViewModel.Models;

    internal class DwellingWindow : SingleProcessBaseWindow<Dwelling>
    {
        public DwellingWindow(BuildingsViewModel buildingsViewModel, LordViewModel lordViewModel) : base(buildingsViewModel, lordViewModel)
        {
        }

        protected override void Init()
        {
            base.Init();
            this._prodIcon.SwitchToResource(ResourceIconType.Silver);
        }

        protected override string ResourceBonusText(Dwelling building)
        {
            return FormattingUtils.GetResourceBounsText(building.SilverForCycle, this.IsPremium(building));
        }

        protected override int GetProcessEstimate(Dwelling building)
        {
            return 0;
        }

        protected override string GetResourceTooltip(Dwelling building)
        {
            if (this.IsPremium(building))
            {
                // Example: SilverForCycle 150 with SilverPremiumBonus 30 passes 120 and 30 to the
                // tooltip format.
                return string.Format(TextResources.TooltipPremiumSilverProduce, building.SilverForCycle - building.SilverPremiumBonus, building.SilverPremiumBonus);
            }
            // Without premium the tooltip text is empty.
            return string.Empty;
        }

        protected override bool IsPremium(Dwelling building)
        {
            return (base.IsPremium(building) && ((building != null) && (building.SilverPremiumBonus != 0)));
        }
    }
}
