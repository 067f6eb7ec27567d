namespace CastleTypes
{
    /// <summary>
    /// The player's side. ANARCHY is no side yet; the two playable sides are known by several
    /// names in the code, and each name of a side has the same value.
    /// </summary>
    public enum PlayerFraction
    {
        ANARCHY = 0,
        FREE = 1,
        TECHNOCRAT = 2,

        A = FREE,
        FractionA = FREE,
        Red = FREE,
        FranceEnts = FREE,

        B = TECHNOCRAT,
        FractionB = TECHNOCRAT,
        Black = TECHNOCRAT,
        EnglandPicts = TECHNOCRAT,
        Human = TECHNOCRAT,
    }
}
