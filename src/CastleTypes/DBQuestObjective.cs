namespace CastleTypes
{
    /// <summary>
    /// A step of a quest: what to do and how many times.
    /// </summary>
    public class DBQuestObjective
    {
        public string caption;
        public int value;

        /// <summary>
        /// The caption of the objective's quick action (none when empty), and the gold skipping
        /// the objective costs (no skip when 0).
        /// </summary>
        public string quickAction;
        public int skipGold;
    }
}
