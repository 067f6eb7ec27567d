namespace ViewModel.Entities.Quests
{
    /// <summary>
    /// A line said in a quest dialog.
    /// </summary>
    public class Phrase
    {
        public Npc NPC { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// The voice of the line; empty when it is not spoken.
        /// </summary>
        public string Sound { get; set; }

        /// <summary>
        /// The seconds the line stays; 0 to wait for the player.
        /// </summary>
        public float Duration { get; set; }

        /// <summary>
        /// Whether the speaker stands on the right.
        /// </summary>
        public bool IsRightOriented { get; set; }
    }
}
