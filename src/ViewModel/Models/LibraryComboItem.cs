using ViewModel.Entities;

namespace ViewModel.Models
{
    /// <summary>
    /// A row of the library's filter list: the stat it filters by, or one of the special
    /// filters.
    /// </summary>
    public class LibraryComboItem
    {
        public StatType StatType { get; set; }

        public bool EfficientForUpgrade { get; set; }

        public bool EfficientForCooldownReduction { get; set; }

        public bool IsActive { get; set; }
    }
}
