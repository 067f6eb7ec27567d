/*
 * Window for the first-purchase building, on the single-process base. On each building change it
 * shows the pet image, the library increment, the three warehouse increments and the production
 * bonus. ResourcePackUtils turns that bonus into an icon and an amount for the lord's faction. A
 * non-empty premium bonus lights an effect, switches the bonus text to a premium format and
 * enables a hover tooltip splitting production into base and premium parts. Resource icons follow
 * the lord's faction and are refreshed in Init and on every identity update.
 */
namespace FlashView.Windows
{
    using Flash;
    using Flash.Controls;
    using FlashView.Controls;
    using FlashView.Controls.Bath;
    using FlashView.Utils;
    using FlashView.ViewEntities;
    using System;
    using UILocalization;
    using ViewModel;
    using ViewModel.Entities;
    using ViewModel.Entities.Buildings;
    using ViewModel.Models;

    internal class FirstBuyWindow : SinlgeProcessWindow<FirstBuy>
    {
        private readonly LordViewModel _lordViewModel;
        private readonly TooltipResolver _tooltipResolver;
        [Bind("lib_value_txt")]
        private readonly TextField _libraryIncrement;
        [Bind("pet_ico")]
        private readonly ImageBox _petIcon;
        [Bind("item1")]
        private readonly FullResourceControl _foodResources;
        [Bind("item2")]
        private readonly FullResourceControl _oreResources;
        [Bind("item3")]
        private readonly FullResourceControl _woodResources;
        [Bind("fx")]
        private readonly Control _premiumAccountLight;
        [Bind("txt")]
        private readonly TextField _prodBonusValue;
        [Bind("resBot")]
        private readonly ResourceIcon _prodBonusIcon;
        /// <summary>
        /// Last building passed to OnBuildingChanged; the hover tooltip reads it, so it is null
        /// until the first change.
        /// </summary>
        private FirstBuy _building;

        public FirstBuyWindow(BuildingsViewModel buildingsViewModel, LordViewModel lordViewModel) : base(buildingsViewModel, lordViewModel, true)
        {
            this._libraryIncrement = new TextField();
            this._petIcon = new ImageBox();
            this._foodResources = new FullResourceControl();
            this._oreResources = new FullResourceControl();
            this._woodResources = new FullResourceControl();
            this._premiumAccountLight = new Control();
            this._prodBonusValue = new TextField();
            this._prodBonusIcon = new ResourceIcon();
            this._lordViewModel = lordViewModel;
            this._tooltipResolver = new TooltipResolver(this._lordViewModel);
        }

        protected override int GetProcessEstimate(FirstBuy building)
        {
            return 0;
        }

        protected override void Init()
        {
            base.Init();
            // Subscribed here and followed by an immediate update, so the icons are right now and
            // after later identity changes.
            this._lordViewModel.IdentityUpdated += new Action(this.UpdateFractionDependedControls);
            this._premiumAccountLight.Visible = false;
            this._prodBonusIcon.MouseOver += new EventHandler<MouseEvent>(this.ShowPremiumTooltip);
            this._prodBonusValue.MouseOver += new EventHandler<MouseEvent>(this.ShowPremiumTooltip);
            this._prodBonusIcon.MouseOut += new EventHandler<MouseEvent>(this.HidePremiumTooltip);
            this._prodBonusValue.MouseOut += new EventHandler<MouseEvent>(this.HidePremiumTooltip);
            this.UpdateFractionDependedControls();
        }

        protected override void OnBuildingChanged(FirstBuy building)
        {
            this._building = building;
            this._petIcon.Image = building.PetImage;
            this._libraryIncrement.Text = "+" + building.LibraryIncrement;
            // Resource3 goes to food, Resource2 to ore and Resource1 to wood, matching the icons
            // set in UpdateFractionDependedControls.
            this._foodResources.Value = "+" + building.WarehouseIncrement.Resource3;
            this._oreResources.Value = "+" + building.WarehouseIncrement.Resource2;
            this._woodResources.Value = "+" + building.WarehouseIncrement.Resource1;
            this._premiumAccountLight.Visible = this.IsPremium(this._building);
            ResourceIconType iconType;
            int price;
            ResourcePackUtils.GetResourceIconAndPrice(building.ProductionBonus, this._lordViewModel.Fraction, out iconType, out price);
            // Premium shows the ProductionCyclePremiumText format filled with the amount;
            // otherwise the amount is shown with a plus sign, for example "+40".
            this._prodBonusValue.SetFormatedText(this.IsPremium(this._building) ? string.Format(TextResources.ProductionCyclePremiumText, price) : ("+" + price));
            this._prodBonusIcon.SwitchToResource(iconType);
        }

        protected bool IsPremium(FirstBuy building)
        {
            // Premium means a non-null building whose PremiumBonus pack is not empty.
            return ((building != null) && !building.PremiumBonus.IsEmpty);
        }

        private void HidePremiumTooltip(object sender, MouseEvent e)
        {
            base.DispatchEvent<VisibilityTooltipEvent>(new VisibilityTooltipEvent(false, this._prodBonusValue));
        }

        private void UpdateFractionDependedControls()
        {
            // Adornian lords get the _A icons, and any other faction gets the _D icons.
            this._foodResources.Icon.SwitchToResource((this._lordViewModel.Fraction == FractionType.Adornian) ? ResourceIconType.Food_A : ResourceIconType.Food_D);
            this._oreResources.Icon.SwitchToResource((this._lordViewModel.Fraction == FractionType.Adornian) ? ResourceIconType.Ore_A : ResourceIconType.Ore_D);
            this._woodResources.Icon.SwitchToResource((this._lordViewModel.Fraction == FractionType.Adornian) ? ResourceIconType.Wood_A : ResourceIconType.Wood_D);
        }

        private void ShowPremiumTooltip(object sender, MouseEvent e)
        {
            // Nothing is shown when there is no premium or the tooltip text is empty, while mouse
            // out always dispatches a hide event.
            if (this.IsPremium(this._building))
            {
                string premiumTooltip = this.GetPremiumTooltip(this._building, this._lordViewModel.Fraction);
                if (!(premiumTooltip == string.Empty))
                {
                    base.DispatchEvent<SystemTooltipFillEvent>(new SystemTooltipFillEvent(premiumTooltip));
                    base.DispatchEvent<VisibilityTooltipEvent>(new VisibilityTooltipEvent(true, this._prodBonusValue));
                }
            }
        }

        protected string GetPremiumTooltip(FirstBuy building, FractionType fractionType)
        {
            // _tooltipResolver is set in the constructor, so here only a null building leads to
            // the empty result.
            if ((this._tooltipResolver == null) || (building == null))
            {
                return string.Empty;
            }
            ResourceIconType iconType;
            int num;
            int num2;
            ResourcePackUtils.GetResourceIconAndPrice(building.ProductionBonus, fractionType, out iconType, out num);
            // The second call overwrites iconType; only the two amounts are used.
            ResourcePackUtils.GetResourceIconAndPrice(building.PremiumBonus, fractionType, out iconType, out num2);
            string str = this._tooltipResolver.ResolveResourcePack(building.ProductionBonus, TextResources.TooltipPremiumResourceProduce);
            // The resolved template receives the base part, production minus premium, and then the
            // premium part. Example: production 120 with premium 20 gives 100 and 20.
            return string.Format(str, num - num2, num2);
        }
    }
}
