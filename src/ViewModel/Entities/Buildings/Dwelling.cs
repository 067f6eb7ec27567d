namespace ViewModel.Entities.Buildings
{
    /// <summary>
    /// A dwelling: it brings silver each cycle.
    /// </summary>
    public class Dwelling : ProcessBuilding
    {
        private int _silverForCycle;
        private int _silverPremiumBonus;

        public int SilverForCycle
        {
            get { return _silverForCycle; }
            set { Set(ref _silverForCycle, value); }
        }

        /// <summary>
        /// What a premium account adds to it.
        /// </summary>
        public int SilverPremiumBonus
        {
            get { return _silverPremiumBonus; }
            set { Set(ref _silverPremiumBonus, value); }
        }
    }
}
