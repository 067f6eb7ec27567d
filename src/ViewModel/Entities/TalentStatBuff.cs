namespace ViewModel.Entities
{
    /// <summary>
    /// What a talent adds to one stat.
    /// </summary>
    public class TalentStatBuff
    {
        public float Value { get; set; }

        /// <summary>
        /// Whether the bonus grows with the sum of the hero's stats.
        /// </summary>
        public bool IsDependsOnStatSum { get; set; }
    }
}
