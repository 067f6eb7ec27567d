namespace ViewModel.Entities.Quests
{
    /// <summary>
    /// A character of the quests.
    /// </summary>
    public class Npc
    {
        public string Name { get; set; }

        public string Icon { get; set; }
    }
}
