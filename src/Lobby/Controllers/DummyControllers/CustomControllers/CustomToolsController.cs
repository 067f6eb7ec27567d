using UnityEngine;

namespace Lobby.Controllers.DummyControllers.CustomControllers
{
    /// <summary>
    /// The scene's own tools, set on the ComponentsKeeper in the inspector.
    /// </summary>
    public class CustomToolsController : MonoBehaviour
    {
    }
}
