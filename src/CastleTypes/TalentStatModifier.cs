namespace CastleTypes
{
    /// <summary>
    /// What a talent adds to one hero stat; dependsOnStatSum when the bonus grows with the sum of
    /// the hero's stats.
    /// </summary>
    public class TalentStatModifier : StatValue
    {
        public bool dependsOnStatSum;
    }
}
