using System;

namespace ModelData
{
    /// <summary>
    /// Checks the player's actions against the game's rules and tells the interface why one was
    /// refused.
    /// </summary>
    public interface ILogicValidator
    {
        event Action<LogicValidatorError> LogicErrorEvent;

        void EmitLogicErrorEvent(LogicValidatorError error);
    }
}
