namespace ViewModel.Entities
{
    /// <summary>
    /// A group of key bindings; groups are shown in the order of their index.
    /// </summary>
    public class BindCategory
    {
        public int Index { get; set; }

        public string Description { get; set; }
    }
}
