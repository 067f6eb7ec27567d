namespace ViewModel.Utils
{
    /// <summary>
    /// What changed in an <see cref="OrderedCollection{T}"/>. The UI names the same change in
    /// several ways, so every kind has its aliases with the same value.
    /// </summary>
    public enum OrderedCollectionChangedType
    {
        /// <summary>One item came in at its place in the order.</summary>
        Added = 0,
        Add = Added,
        AddItem = Added,
        ItemInserted = Added,
        NotLast = Added,

        /// <summary>Several items came in at once.</summary>
        Refreshed = 1,
        Insert = Refreshed,
        CollectionChanged = Refreshed,
        ReplaceItem = Refreshed,
        Sorted = Refreshed,

        /// <summary>One item went out.</summary>
        Removed = 2,
        Remove = Removed,
        RemoveItem = Removed,
        ItemRemoved = Removed,
        RemovedAt = Removed,

        /// <summary>The collection was emptied; the items are the ones it held.</summary>
        Cleared = 3,
        RemoveFromBegin = Cleared,
        CollectionCleared = Cleared,
        ReplaceRange = Cleared,
        Reset = Cleared
    }
}
