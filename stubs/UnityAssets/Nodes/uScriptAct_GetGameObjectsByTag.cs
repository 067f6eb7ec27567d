// Stand-in of a stock uScript node: finds the active GameObjects with a tag.
using UnityEngine;

/// <summary>
/// Looks up every active GameObject tagged Tag. Out fires always, GameObjectsFound or
/// GameObjectsNotFound by the result.
/// </summary>
[NodePath("Actions/GameObjects")]
[FriendlyName("Get GameObjects By Tag", "Returns the GameObjects that carry the tag.")]
public class uScriptAct_GetGameObjectsByTag : uScriptLogic
{
	private bool _found;

	public bool Out
	{
		get { return true; }
	}

	public bool GameObjectsFound
	{
		get { return _found; }
	}

	public bool GameObjectsNotFound
	{
		get { return !_found; }
	}

	public void In([FriendlyName("Tag")] string Tag, [FriendlyName("First GameObject")] out GameObject FirstGameObject, [FriendlyName("GameObjects")] out GameObject[] GameObjects, [FriendlyName("Count")] out int GameObjectCount)
	{
		GameObjects = GameObject.FindGameObjectsWithTag(Tag);
		GameObjectCount = GameObjects.Length;
		_found = GameObjectCount > 0;
		FirstGameObject = _found ? GameObjects[0] : null;
	}
}
