namespace ViewModel.Entities.Quests
{
    /// <summary>
    /// The quest line a quest belongs to and its place in it.
    /// </summary>
    public class QuestLineInfo
    {
        public string Name { get; set; }

        public int NumberInQuestLine { get; set; }

        public int MaxNumberInQuestLine { get; set; }
    }
}
