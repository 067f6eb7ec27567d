/*
 * View model for a building that buffs heroes of one role. It holds the role name, a price cut and
 * two stat boosts, each described by a name, an increment and a tooltip. Every property is a
 * backing field written through the base Building's Set, so the class holds no logic of its own.
 */
namespace ViewModel.Entities.Buildings
{
    /// <summary>
    /// A building that raises two stats of heroes of one role and lowers their price.
    /// </summary>
    public class HeroesBuff : Building
    {
        private string _roleName;
        private float _heroSale;
        /// <summary>
        /// Stat 1 and stat 2 are kept as parallel name, increment and tooltip fields rather than a
        /// collection, so a third stat would need its own trio.
        /// </summary>
        private string _stat1Name;
        private float _stat1Increment;
        private string _stat1Tooltip;
        private string _stat2Name;
        private float _stat2Increment;
        private string _stat2Tooltip;

        public string RoleName
        {
            get { return _roleName; }
            set { Set(ref _roleName, value); }
        }

        /// <summary>
        /// The price cut, percent.
        /// </summary>
        public float HeroSale
        {
            get { return _heroSale; }
            set { Set(ref _heroSale, value); }
        }

        public string Stat1Name
        {
            get { return _stat1Name; }
            set { Set(ref _stat1Name, value); }
        }

        public float Stat1Increment
        {
            get { return _stat1Increment; }
            set { Set(ref _stat1Increment, value); }
        }

        public string Stat1Tooltip
        {
            get { return _stat1Tooltip; }
            set { Set(ref _stat1Tooltip, value); }
        }

        public string Stat2Name
        {
            get { return _stat2Name; }
            set { Set(ref _stat2Name, value); }
        }

        public float Stat2Increment
        {
            get { return _stat2Increment; }
            set { Set(ref _stat2Increment, value); }
        }

        public string Stat2Tooltip
        {
            get { return _stat2Tooltip; }
            set { Set(ref _stat2Tooltip, value); }
        }
    }
}
