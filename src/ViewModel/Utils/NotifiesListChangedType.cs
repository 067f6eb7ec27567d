namespace ViewModel.Utils
{
    /// <summary>
    /// What changed in a <see cref="NotifiesList{T}"/>. The UI names the same change in several
    /// ways, so every kind has its aliases with the same value.
    /// </summary>
    public enum NotifiesListChangedType
    {
        /// <summary>One item was added at the end.</summary>
        ItemAdded = 0,
        Added = ItemAdded,
        AddedItem = ItemAdded,
        Add = ItemAdded,

        /// <summary>One item was inserted at an index.</summary>
        ItemInserted = 1,
        ItemAppended = ItemInserted,

        /// <summary>Several items were added at the end.</summary>
        ItemsAdded = 2,
        AddedRange = ItemsAdded,
        AddRange = ItemsAdded,

        /// <summary>One item was removed.</summary>
        ItemRemoved = 3,
        Removed = ItemRemoved,
        RemovedItem = ItemRemoved,
        Remove = ItemRemoved,
        ItemDeleted = ItemRemoved,

        /// <summary>The item at an index was removed.</summary>
        ItemRemovedAt = 4,
        ItemRemovedFromEnd = ItemRemovedAt,

        /// <summary>Several items were removed.</summary>
        ItemsRemoved = 5,
        RemovedRange = ItemsRemoved,

        /// <summary>The list was emptied; the items are the ones it held.</summary>
        Cleared = 6,
        Clear = Cleared,
        Cleaned = Cleared,
        Destroy = Cleared,
        CollectionReseted = Cleared,

        /// <summary>The whole content was replaced; the items are the new content.</summary>
        Reset = 7,
        CollectionChanged = Reset,

        /// <summary>An item was replaced; the item is the old one, the items hold the new one.</summary>
        ItemReplaced = 8,
        ItemChanged = ItemReplaced,
        ItemUpdated = ItemReplaced,

        /// <summary>The order of the items changed.</summary>
        Reorder = 9
    }
}
