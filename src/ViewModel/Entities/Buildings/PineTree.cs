namespace ViewModel.Entities.Buildings
{
    /// <summary>
    /// The pine tree: it brings crystals each cycle.
    /// </summary>
    public class PineTree : ProcessBuilding
    {
        private int _crystalForCycle;

        public int CrystalForCycle
        {
            get { return _crystalForCycle; }
            set { Set(ref _crystalForCycle, value); }
        }
    }
}
