namespace CastleTypes
{
    /// <summary>
    /// What a building does in the castle.
    /// </summary>
    public enum EConstructionType
    {
        Production,
        Tavern,
        Bath,
        Transmutation,
        Dwelling,
        PineTree,
        Decoration,
        StaticGate,
        Academy,
        Warehouse,
        Library,
        FirstBuy,
        HeroesBuff,
        Guild,
    }
}
