/*
 * Adapts the generic cycle control to a bath, whose cycles yield energy: the produce icon is
 * always energy with the cycle's EnergyToGive, the price is hidden while the bath works, and the
 * produce tooltip lists the energy each hero in the building gets. Over the start button, the
 * status line asks for heroes when the bath is idle and empty. The control stays open after a
 * cycle starts.
 */
using System.Linq;
using FlashView.Utils;
using FlashView.ViewEntities;
using UILocalization;
using ViewModel.Entities;
using ViewModel.Entities.Buildings;
using ViewModel.Models;

namespace FlashView.Controls.Bath
{  
    internal class BathCycleControl : 
        CycleControl<ViewModel.Entities.Buildings.Bath, BathCycle, Flash.Controls.Control>
    {
        protected override void GetProduceIconAndCount(BathCycle cycle, bool isActiveWorking, LordViewModel lordViewModel, out ResourceIconType iconType,
                                         out int resCount)
        {
            resCount = cycle.EnergyToGive;
            iconType = ResourceIconType.Energy;
        }

        protected override bool GetPriceIconAndCount(BathCycle cycle, bool isActiveWorking, LordViewModel lordViewModel, out ResourceIconType iconType, out int resCount)
        {
            // Returning false reports that no price applies while the bath is working; the icon
            // and count are filled only because out parameters must be set.
            if (isActiveWorking)
            {
                iconType = ResourceIconType.Stars;
                resCount = 0;
                return false;
            }

            return ResourcePackUtils.GetResourceIconAndPrice(cycle.Price, lordViewModel.Fraction, out iconType, out resCount);
        }

        protected override void FillStatusLine(bool isOverStartButton)
        {
            if (!isOverStartButton)
                return;

            if (!Building.IsWorking && Building.HeroesInBuilding.Count == 0)
            {
                ScrollerWithStatusLine.SetStatusLine(TextResources.BuildingItemScrollerStatusPutHeroesInScroller);
                return;
            }

            base.FillStatusLine(true);
        }

        protected override bool ShouldCloseAfterStart
        {
            get { return false; }
        }

        protected override string GetProduceResourceIconTooltip(BathCycle cycle, FractionType fractionType)
        {
            var bathEffect = string.Empty;
            foreach (var hero in Building.HeroesInBuilding)
            {
                // Heroes missing from EnergyPerHero get no line. Example: two heroes with 5 and 3
                // energy give two formatted lines joined by <br>.
                if (!cycle.EnergyPerHero.ContainsKey(hero))
                    continue;

                var energy = cycle.EnergyPerHero[hero];
                bathEffect += string.Format(TextResources.TooltipBathProductionResource, hero.Name, energy);

                if (hero != Building.HeroesInBuilding.LastOrDefault())
                    bathEffect += "<br>";
            }

            return bathEffect;
        }
    }
}
