using System;
using System.Collections.Generic;

namespace ViewControllers
{
    /// <summary>
    /// The players this player ignores, kept on the client.
    /// </summary>
    public interface IIgnoreListStorage
    {
        /// <summary>
        /// Raised when a player was added or removed.
        /// </summary>
        event Action Changed;

        /// <summary>
        /// The ignored players' nicknames by account id.
        /// </summary>
        IDictionary<long, string> Players { get; }

        bool IsIgnored(long auid);

        void AddIgnore(long auid, string nickName);

        void RemoveIgnore(long auid);

        /// <summary>
        /// Reloads the list, as after returning from a battle.
        /// </summary>
        void UpdateStorage();
    }
}
