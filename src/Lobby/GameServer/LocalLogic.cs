using CydeRa;

namespace Lobby.GameServer
{
    /// <summary>
    /// The switch of the client's own game logic ("fat client"): the client keeps no game rules
    /// of its own, so it only records and reports the setting.
    /// </summary>
    public class LocalLogic
    {
        private bool _disabled;

        public void SetDisabled(bool disabled)
        {
            _disabled = disabled;
            CLI.Debug("Local logic disabled: {0}", _disabled);
        }
    }
}
