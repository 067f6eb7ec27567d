using System.Collections.Generic;

namespace ViewModel.Utils
{
    /// <summary>
    /// The setters of the view models: a value is stored only when it differs, and the caller
    /// raises its change event then.
    /// </summary>
    public static class Fields
    {
        /// <summary>
        /// Stores the value in the field; false when the field already held it.
        /// </summary>
        public static bool Assign<T>(ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            return true;
        }
    }
}
