using System;
using System.Collections.Generic;
using ViewModel.Entities;
using ViewModel.Utils;

namespace ViewModel.Models
{
    /// <summary>
    /// The lord's heroes in the order of <see cref="CompareHeroes"/>, and the hero the UI works
    /// with.
    /// </summary>
    public class HeroesViewModel : OrderedCollection<Hero>
    {
        private Hero _activeHero;

        public HeroesViewModel()
            : base(CompareHeroes)
        {
            HeroRanks = new List<HeroRankDescription>();
            CollectionChanged += OnCollectionChanged;
        }

        public event Action ActiveHeroChanged;

        /// <summary>
        /// Raised when a property of the active hero changed, or another hero became the active one.
        /// </summary>
        public event Action ActiveHeroParamsChanged;

        /// <summary>
        /// Raised when a property of any hero changed.
        /// </summary>
        public event Action HeroesUpdated;

        public Hero ActiveHero
        {
            get { return _activeHero; }
            set
            {
                if (_activeHero == value)
                    return;
                _activeHero = value;
                EventHelper.Invoke(ActiveHeroChanged);
                EventHelper.Invoke(ActiveHeroParamsChanged);
            }
        }

        /// <summary>
        /// The hero after the active one, or null when the active hero is the last (or none).
        /// </summary>
        public Hero NextAfterActive
        {
            get
            {
                int index = IndexOf(_activeHero);
                return index >= 0 && index + 1 < Count ? this[index + 1] : null;
            }
        }

        /// <summary>
        /// The hero before the active one, or null when the active hero is the first (or none).
        /// </summary>
        public Hero PreviousBeforeActive
        {
            get
            {
                int index = IndexOf(_activeHero);
                return index > 0 ? this[index - 1] : null;
            }
        }

        /// <summary>
        /// The hero ranks from the lowest rating up.
        /// </summary>
        public IList<HeroRankDescription> HeroRanks { get; set; }

        /// <summary>
        /// The energy a hero needs to go into a session.
        /// </summary>
        public float RequiredEnergyForSession { get; set; }

        /// <summary>
        /// Hired heroes first, the higher level first; then the heroes on sale by the lord level
        /// they need; equal ones by name.
        /// </summary>
        public static int CompareHeroes(Hero x, Hero y)
        {
            if (x.IsHired != y.IsHired)
                return x.IsHired ? -1 : 1;
            int result = x.IsHired ? y.Level.CompareTo(x.Level) : x.LordLevelRequire.CompareTo(y.LordLevelRequire);
            return result != 0 ? result : string.Compare(x.Name, y.Name, StringComparison.CurrentCulture);
        }

        private void OnCollectionChanged(object sender, OrderedCollectionChangedArgs<Hero> e)
        {
            switch (e.ChangedType)
            {
                case OrderedCollectionChangedType.Added:
                case OrderedCollectionChangedType.Refreshed:
                    foreach (Hero hero in e.Items)
                        hero.HeroUpdated += OnHeroUpdated;
                    break;
                case OrderedCollectionChangedType.Removed:
                case OrderedCollectionChangedType.Cleared:
                    foreach (Hero hero in e.Items)
                    {
                        hero.HeroUpdated -= OnHeroUpdated;
                        if (hero == _activeHero)
                            ActiveHero = null;
                    }
                    break;
            }
        }

        private void OnHeroUpdated(Hero hero)
        {
            Resort();
            if (hero == _activeHero)
                EventHelper.Invoke(ActiveHeroParamsChanged);
            EventHelper.Invoke(HeroesUpdated);
        }
    }
}
