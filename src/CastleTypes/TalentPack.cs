namespace CastleTypes
{
    /// <summary>
    /// A pack of talents the player can get.
    /// </summary>
    public class TalentPack
    {
    }
}
