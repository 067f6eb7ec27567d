/*
 * Defines a uScript event node that graphs listen on. PlayBuildingEffect wraps the given
 * GameObject in GameObjectSendedEventArgs and raises BuildingEffectBPlayingStarted with this
 * component as sender, so each listening graph receives the object to play the effect on.
 */
using UnityEngine;

[FriendlyName("Building Effect B")]
[NodePath("Castle/Building Effects")]
[NodeComponentType(typeof(Transform))]
[NodeAutoAssignMasterInstance(true)]
public class uScript_BuildingEffectBEvent : uScriptEvent
{
	/// <summary>
	/// Carries the one GameObject passed to PlayBuildingEffect; it is set only by the constructor.
	/// </summary>
	public class GameObjectSendedEventArgs : System.EventArgs
	{
		private GameObject _go;

		public GameObjectSendedEventArgs(GameObject go)
		{
			_go = go;
		}

		[FriendlyName("GameObject")]
		public GameObject GameObject
		{
			get { return _go; }
		}
	}

	public delegate void uScriptEventHandler(object sender, uScript_BuildingEffectBEvent.GameObjectSendedEventArgs args);

	[FriendlyName("Building Effect B Playing")]
	public event uScript_BuildingEffectBEvent.uScriptEventHandler BuildingEffectBPlayingStarted;

	/// <summary>
	/// Tells the listening graphs to play the build effect on effectBase. Without listeners
	/// nothing happens.
	/// </summary>
	public void PlayBuildingEffect(GameObject effectBase)
	{
		// The event field is null while no handler is subscribed, and invoking it then would
		// throw, so the check comes first.
		if (BuildingEffectBPlayingStarted != null)
		{
			BuildingEffectBPlayingStarted(this, new GameObjectSendedEventArgs(effectBase));
		}
	}
}
