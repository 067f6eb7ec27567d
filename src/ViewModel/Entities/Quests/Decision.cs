namespace ViewModel.Entities.Quests
{
    /// <summary>
    /// A choice that ends a quest dialog.
    /// </summary>
    public class Decision
    {
        public int DesicionIndex { get; set; }

        public string Text { get; set; }
    }
}
