/*
 * Window for a heroes buff building, showing a role description, two stat increments and a hero
 * sale percentage. The base class passes building updates to OnBuildingChanged, which fills the
 * text fields and keeps the building for the tooltips. Each tooltip is a function, so it reads
 * whichever building was stored last at the moment it is shown.
 */
using System;
using Flash;
using FlashView.Controls;
using FlashView.Utils;
using UILocalization;
using ViewModel.Entities.Buildings;
using CydeRa.NameMaps;
using ViewModel;
using ViewModel.Models;

namespace FlashView.Windows
{
    class HeroesBuffWindow : BaseBuildingWindow<HeroesBuff>, IForceEventDispathcer
    {
        /// <summary>
        /// Tooltip values are the stat increment divided by this and rounded to two decimals: an
        /// increment of 90 shows 2.5.
        /// </summary>
        private const float MAX_LEVEL = 36f;

        #region Controls

        [Bind("allHeroesDesc_txt")]
        private readonly TextField _txtAllHeroesDesc = new TextField();
        [Bind("allStatsHeroDesc_txt")]
        private readonly TextField _txtAllStatsHeroDesc = new TextField();
        [Bind("cost_txt")]
        private readonly TextField _txtCost = new TextField();
        [Bind("costVal_txt")]
        private readonly TextField _txtCostValue = new TextField();
        [Bind("stat1_txt")]
        private readonly TextField _txtStat1 = new TextField();
        [Bind("stat2_txt")]
        private readonly TextField _txtStat2 = new TextField();
        [Bind("stat1Val_txt")]
        private readonly TextField _txtStat1Value = new TextField();
        [Bind("stat2Val_txt")]
        private readonly TextField _txtStat2Value = new TextField();

        #endregion

        private HeroesBuff _building;

        public HeroesBuffWindow(BuildingsViewModel buildingsViewModel, LordViewModel lordViewModel, MatchMakingViewModel matchMakingViewModel) : base(buildingsViewModel, lordViewModel, false)
        {
        }

        protected override void Init()
        {
            base.Init();
            _txtAllHeroesDesc.Text = TextResources.HeroesBuildingStatIncDesc;
            _txtCost.Text = TextResources.HeroesBuildingCostDesc;

            // Evaluated when the tooltip is shown, not here, so it uses the latest _building; the
            // formatted text then goes through TooltipResolver.ResolveNameMapText with that
            // building.
            Func<string> stat1Tooltip = () =>
                {
                    var tooltip = string.Format(_building.Stat1Tooltip, Math.Round(_building.Stat1Increment / MAX_LEVEL, 2));
                    return TooltipResolver.ResolveNameMapText(tooltip, _building);
                };
            // The label and the value field share one tooltip source, so both show the same text.
            SystemTooltipHelper.AddSystemTooltip(_txtStat1, stat1Tooltip, this);
            SystemTooltipHelper.AddSystemTooltip(_txtStat1Value, stat1Tooltip, this);
            
            Func<string> stat2Tooltip = () =>
            {
                var tooltip = string.Format(_building.Stat2Tooltip, Math.Round(_building.Stat2Increment / MAX_LEVEL, 2));

                return TooltipResolver.ResolveNameMapText(tooltip, _building);
            };
            SystemTooltipHelper.AddSystemTooltip(_txtStat2, stat2Tooltip, this);
            SystemTooltipHelper.AddSystemTooltip(_txtStat2Value, stat2Tooltip, this);
        }

        protected override void OnBuildingChanged(HeroesBuff building)
        {
            // Stored for the tooltip functions built in Init.
            _building = building;
            _txtAllStatsHeroDesc.Text = string.Format(TextResources.HeroesBuildingRoleDecrDesc, building.RoleName);
            _txtStat1.Text = building.Stat1Name + ":";
            _txtStat2.Text = building.Stat2Name + ":";
            // Increments are shown with a plus sign, so 12 becomes "+12".
            _txtStat1Value.Text = "+" + building.Stat1Increment;
            _txtStat2Value.Text = "+" + building.Stat2Increment;            
            // The sale is rounded to two decimals and shown as a negative percentage, so 15.256
            // gives "-15.26%".
            _txtCostValue.Text = string.Format("-{0}%", Math.Round(building.HeroSale, 2));
        }

        public void ForceDispatchEvent<T>(T evt) where T : Event
        {
            // Public access to the protected DispatchEvent, as IForceEventDispathcer requires.
            DispatchEvent(evt);
        }
    }
}
