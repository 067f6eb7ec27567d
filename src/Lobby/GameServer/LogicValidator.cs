using System;
using CydeRa;
using ModelData;

namespace Lobby.GameServer
{
    /// <summary>
    /// Reports why the game's rules refused a player's action; the server has the final say.
    /// </summary>
    public class LogicValidator : ILogicValidator
    {
        public event Action<LogicValidatorError> LogicErrorEvent;

        public void EmitLogicErrorEvent(LogicValidatorError error)
        {
            CLI.Warning("Logic error: {0}", error);
            if (LogicErrorEvent != null)
                LogicErrorEvent(error);
        }
    }
}
