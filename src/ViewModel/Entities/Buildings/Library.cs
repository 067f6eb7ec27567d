namespace ViewModel.Entities.Buildings
{
    /// <summary>
    /// The library building: it adds places for talents.
    /// </summary>
    public class Library : Building
    {
        private int _itemsIncrement;

        public int ItemsIncrement
        {
            get { return _itemsIncrement; }
            set { Set(ref _itemsIncrement, value); }
        }
    }
}
