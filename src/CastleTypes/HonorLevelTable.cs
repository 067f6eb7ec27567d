namespace CastleTypes
{
    /// <summary>
    /// Honor needed for each honor level and its rewards.
    /// </summary>
    public class HonorLevelTable
    {
    }
}
