namespace CastleTypes
{
    /// <summary>
    /// A step of a quest: what to do and how many times.
    /// </summary>
    public class DBQuestObjective
    {
        public string caption;
        public int value;
    }
}
