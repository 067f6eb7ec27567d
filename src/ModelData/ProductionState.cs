namespace ModelData
{
    /// <summary>
    /// What a building's production is doing.
    /// </summary>
    public enum ProductionState
    {
        REST,
        WORK,
        WAITING_FOR_COLLECTION,
    }
}
