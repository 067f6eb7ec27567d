namespace ViewModel.Models
{
    /// <summary>
    /// The weekly honor reward.
    /// </summary>
    public class WeeklyHonorReward
    {
        /// <summary>
        /// The time (as the lord's current time) honor is next counted.
        /// </summary>
        public int NextHonorChekTime { get; set; }
    }
}
