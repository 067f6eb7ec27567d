using Lobby.GameServer;
using UnityEngine;

namespace Lobby.Tools
{
    /// <summary>
    /// Helpers of the client; this part serves the connection to the server.
    /// </summary>
    public static partial class Utils
    {
        /// <summary>
        /// Name of the object that carries the HTTP socket through every scene.
        /// </summary>
        private const string HTTP_SOCKET_NAME = "HTTPSocket";

        /// <summary>
        /// The HTTP socket all requests run through; made on first use and kept across scenes.
        /// </summary>
        public static HTTPSocketComponent GetHTTPComponent()
        {
            GameObject socket = GameObject.Find(HTTP_SOCKET_NAME);
            if (socket == null)
            {
                socket = new GameObject(HTTP_SOCKET_NAME);
                Object.DontDestroyOnLoad(socket);
            }
            HTTPSocketComponent component = socket.GetComponent<HTTPSocketComponent>();
            if (component == null)
                component = socket.AddComponent<HTTPSocketComponent>();
            return component;
        }
    }
}
