namespace CastleTypes
{
    /// <summary>
    /// A set of talents given together.
    /// </summary>
    public class TalentKit
    {
    }
}
