namespace ViewModel.Entities.Buildings
{
    /// <summary>
    /// A building that works with heroes put into it.
    /// </summary>
    public class HeroProcessBuilding : ProcessBuilding
    {
        private int _maxHeroes;

        public int MaxHeroes
        {
            get { return _maxHeroes; }
            set { Set(ref _maxHeroes, value); }
        }
    }
}
