namespace ModelData
{
    /// <summary>
    /// Checks the player's actions against the game's rules and tells the interface why one was
    /// refused.
    /// </summary>
    public interface ILogicValidator
    {
        void EmitLogicErrorEvent(LogicValidatorError error);
    }
}
