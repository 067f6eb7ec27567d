using UnityEngine;

namespace Steamworks
{
    /// <summary>
    /// Keeps Steam's interface for the client's lifetime and hands it Steam's callbacks each frame.
    /// </summary>
    public class SteamController : MonoBehaviour
    {
        public SteamInterface SteamInterface { get; private set; }

        private void Awake()
        {
            SteamInterface = new SteamInterface();
        }

        private void Update()
        {
            SteamInterface.RunCallbacks();
        }

        private void OnDestroy()
        {
            SteamInterface.Shutdown();
        }
    }
}
