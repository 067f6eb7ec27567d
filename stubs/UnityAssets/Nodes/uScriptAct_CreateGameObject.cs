// Stand-in of a stock uScript node: creates an empty GameObject.
using UnityEngine;

/// <summary>
/// Creates an empty GameObject named Name at Location.
/// </summary>
[NodePath("Actions/GameObjects")]
[FriendlyName("Create GameObject", "Creates an empty GameObject at a position.")]
public class uScriptAct_CreateGameObject : uScriptLogic
{
	public bool Out
	{
		get { return true; }
	}

	public void In([FriendlyName("Name")] string Name, [FriendlyName("Location")] Vector3 Location, [FriendlyName("New GameObject")] out GameObject newGameObject)
	{
		newGameObject = new GameObject(Name);
		newGameObject.transform.position = Location;
	}
}
