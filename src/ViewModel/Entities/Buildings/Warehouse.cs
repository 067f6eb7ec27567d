namespace ViewModel.Entities.Buildings
{
    /// <summary>
    /// The warehouse: it keeps the faction resources.
    /// </summary>
    public class Warehouse : Building
    {
        private int _resource1;
        private int _resource2;
        private int _resource3;

        /// <summary>
        /// The room for the first faction resource.
        /// </summary>
        public int Resource1
        {
            get { return _resource1; }
            set { Set(ref _resource1, value); }
        }

        public int Resource2
        {
            get { return _resource2; }
            set { Set(ref _resource2, value); }
        }

        public int Resource3
        {
            get { return _resource3; }
            set { Set(ref _resource3, value); }
        }
    }
}
