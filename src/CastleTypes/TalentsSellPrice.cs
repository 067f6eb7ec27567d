namespace CastleTypes
{
    /// <summary>
    /// What selling a talent brings.
    /// </summary>
    public class TalentsSellPrice
    {
    }
}
