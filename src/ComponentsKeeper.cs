/*
 * Holds public references to four lobby components on a single MonoBehaviour, so other code can
 * reach them through one object.
 */
using UnityEngine;
using Lobby.Controllers;
using Lobby.Controllers.DummyControllers.CustomControllers;
using Lobby.UI;
using Lobby.ComponentsManagement;


public class ComponentsKeeper : MonoBehaviour
{
	public ControllersHolder			ControllersHolder;
	public UIControllersHolder			UIControllersHolder;
    public SceneEvents                  SceneEvents;
    public CustomToolsController        CustomToolsController;
}
