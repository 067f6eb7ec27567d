/*
 * Runs a fly-off animation of earned resources above a process building. Each public constructor
 * stores a closure that reads the icon and counts from its building kind. While the building is
 * Working, every update reruns that closure, so the counts hold the values from the last working
 * update. When the state leaves Working, those values go to StartFlyAnimation. IsValid stays true
 * until the animation's completion callback runs.
 */
namespace FlashView.Overtips.Infos
{
    using System;

    using FlashView.Overtips.Controls;
    using FlashView.Utils;
    using FlashView.ViewEntities;

    using ViewModel.Entities.Buildings;
    using ViewModel.Models;

    internal class FlyOffResOvertipInfo : BaseOvertipInfo
    {
        private readonly ProcessBuilding _processBuilding;

        private readonly FlyOffResOvertip _overtip;

        /// <summary>
        /// This is seeded in the constructor, so a building that is already Working only animates
        /// once it later stops.
        /// </summary>
        private WorkingState _lastWorkingState;

        private ResourceIconType _resIcon;

        private int _resCount;

        private int _pemiumResCount;

        private bool _isAnimationActive;

        /// <summary>
        /// Each public constructor sets this closure, and UpdateOvertipInternal calls it only while
        /// the building is Working.
        /// </summary>
        private readonly Action _fillResAction;

        // Общий конструктор
        private FlyOffResOvertipInfo(ProcessBuilding processBuilding, FlyOffResOvertip overtip)
            : base(overtip)
        {
            _processBuilding = processBuilding;
            _overtip = overtip;

            _lastWorkingState = _processBuilding.WorkingState;
        }

        // Конструкторы
        public FlyOffResOvertipInfo(ProductionBuilding productionBuilding, FlyOffResOvertip overtip, LordViewModel lord)
            : this(productionBuilding, overtip)
        {
            _fillResAction = () =>
                {
                    // With no active cycle, the counts from the previous working update are kept.
                    if (productionBuilding.ActiveCycle != null)
                    {
                        // Both calls write _resIcon, so the icon from ProductionBonus, written by
                        // the second call, is the one shown.
                        ResourcePackUtils.GetResourceIconAndPrice(
                            productionBuilding.ActiveCycle.PremiumBonus, lord.Fraction, out _resIcon, out _pemiumResCount);
                        ResourcePackUtils.GetResourceIconAndPrice(
                            productionBuilding.ActiveCycle.ProductionBonus, lord.Fraction, out _resIcon, out _resCount);
                    }
                };
        }

        public FlyOffResOvertipInfo(FirstBuy firstBuy, FlyOffResOvertip overtip, LordViewModel lord)
            : this(firstBuy, overtip)
        {
            _fillResAction = () =>
                {
                    ResourcePackUtils.GetResourceIconAndPrice(
                        firstBuy.PremiumBonus, lord.Fraction, out _resIcon, out _pemiumResCount);
                    ResourcePackUtils.GetResourceIconAndPrice(
                        firstBuy.ProductionBonus, lord.Fraction, out _resIcon, out _resCount);
                };
        }

        public FlyOffResOvertipInfo(Guild guild, FlyOffResOvertip overtip, LordViewModel lord)
            : this(guild, overtip)
        {
            _fillResAction = () =>
            {
                ResourcePackUtils.GetResourceIconAndPrice(
                    guild.PremiumBonus, lord.Fraction, out _resIcon, out _pemiumResCount);
                ResourcePackUtils.GetResourceIconAndPrice(
                    guild.ProductionBonus, lord.Fraction, out _resIcon, out _resCount);
            };
        }

        public FlyOffResOvertipInfo(Dwelling dwelling, FlyOffResOvertip overtip)
            : this((ProcessBuilding)dwelling, overtip)
        {
            // The icon is fixed once here, because the closure only refreshes the counts.
            _resIcon = ResourceIconType.Silver;
            _fillResAction = () =>
                {
                    _resCount = dwelling.SilverForCycle;
                    _pemiumResCount = dwelling.SilverPremiumBonus;
                };
        }

        public FlyOffResOvertipInfo(PineTree pineTree, FlyOffResOvertip overtip)
            : this((ProcessBuilding)pineTree, overtip)
        {
            _resIcon = ResourceIconType.Crystal;
            _fillResAction = () =>
                {
                    // For a pine tree, _pemiumResCount is never set and stays 0.
                    _resCount = pineTree.CrystalForCycle;
                };
        }

        public FlyOffResOvertipInfo(Bath bath, FlyOffResOvertip overtip)
            : this((ProcessBuilding)bath, overtip)
        {
            _resIcon = ResourceIconType.Energy;
            _fillResAction = () =>
            {
                if (bath.ActiveCycle != null)
                {
                    // For a bath, _pemiumResCount stays 0, and _resCount keeps its last value when
                    // there is no active cycle.
                    _resCount = bath.ActiveCycle.EnergyToGive;
                }
            };
        }

        public override void UpdateOvertip()
        {
            UpdateOvertipInternal();
        }

        protected override void UpdateOvertipInternal()
        {
            if (_processBuilding.WorkingState == WorkingState.Working)
            {
                _fillResAction();
            }

            // A change from Working to any other state starts one animation, while Working to
            // Working does not.
            if (_lastWorkingState == WorkingState.Working && _processBuilding.WorkingState != _lastWorkingState)
            {
                _isAnimationActive = true;
                _overtip.StartFlyAnimation(
                    _resIcon, 
                    _resCount, 
                    _pemiumResCount, 
                    () => { _isAnimationActive = false; });
            }
            
            // The state is saved after the check, so each transition out of Working fires the
            // animation only once.
            _lastWorkingState = _processBuilding.WorkingState;
        }

        public override bool IsValid()
        {
            // This returns false before the first animation and again after each animation
            // finishes.
            return _isAnimationActive;
        }

        public override void Show()
        {
            _overtip.Visible = true;
        }

        public override void Hide(bool immediate)
        {
            // The immediate flag has no effect, and both cases hide the overtip at once.
            _overtip.Visible = false;
        }
    }
}
