namespace CastleTypes
{
    /// <summary>
    /// How rare a talent is, from the class talents every hero has to the exclusive ones.
    /// </summary>
    public enum ETalentRarity
    {
        Class,
        Ordinary,
        Good,
        Excellent,
        Magnificent,
        Exclusive,
    }
}
