using System;
using System.Linq;
using ViewModel.Entities;
using ViewModel.Utils;

namespace ViewModel.Models
{
    /// <summary>
    /// The lord's talent library and its size limit.
    /// </summary>
    public class LibraryViewModel : NotifiesList<Talent>
    {
        private int _maxItems;

        public LibraryViewModel()
        {
            LibraryConfig = new LibraryConfig();
            ListChanged += OnListChanged;
        }

        /// <summary>
        /// Raised with a talent of the library that changed.
        /// </summary>
        public event Action<Talent> TalentUpdated;

        /// <summary>
        /// Raised when the size limit changed.
        /// </summary>
        public event Action LimitsUpdated;

        /// <summary>
        /// Raised once the library's data has come.
        /// </summary>
        public event Action DataReady;

        public void RaiseDataReady()
        {
            if (DataReady != null)
                DataReady();
        }

        public LibraryConfig LibraryConfig { get; private set; }

        /// <summary>
        /// How many talents the library holds.
        /// </summary>
        public int MaxItems
        {
            get { return _maxItems; }
            set
            {
                if (_maxItems == value)
                    return;
                _maxItems = value;
                EventHelper.Invoke(LimitsUpdated);
            }
        }

        public bool IsLibraryFull
        {
            get { return Count >= _maxItems; }
        }

        /// <summary>
        /// Whether the library holds more talents than it may (for example after the limit fell).
        /// </summary>
        public bool IsLibraryOverflowed
        {
            get { return Count > _maxItems; }
        }

        public bool HasNewTalents()
        {
            return this.Any(t => t.IsNew);
        }

        private void OnListChanged(object sender, NotifiesListChangedArgs<Talent> e)
        {
            foreach (Talent talent in e.RemovedItems)
                talent.Changed -= OnTalentChanged;
            foreach (Talent talent in e.AddedItems)
                talent.Changed += OnTalentChanged;
        }

        private void OnTalentChanged(Talent talent)
        {
            EventHelper.Invoke(TalentUpdated, talent);
        }
    }
}
