using System;

namespace ViewModel.Entities
{
    /// <summary>
    /// A player on the lord's friends list.
    /// </summary>
    public class Friend : Player
    {
        private bool _isFavorite;

        /// <summary>
        /// Raised when the friend is added to or removed from the favourites.
        /// </summary>
        public event Action<Friend> FavoritePropertyChanged;

        public bool IsFavorite
        {
            get { return _isFavorite; }
            set
            {
                if (_isFavorite == value)
                    return;
                _isFavorite = value;
                var handler = FavoritePropertyChanged;
                if (handler != null)
                    handler(this);
            }
        }
    }
}
