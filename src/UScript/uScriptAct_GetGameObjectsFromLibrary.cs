using UnityEngine;
using Lobby.Tools;

[NodePath("Castle/Library")]
[FriendlyName("Get GameObject From Library", "Returns the GameObject stored in uScriptObjectsLibrary under a key.")]
public class uScriptAct_GetGameObjectsFromLibrary : uScriptLogic
{
	private bool _found;

	/// <summary>
	/// True after In when the key holds an object that still exists.
	/// </summary>
	public bool GameObjectsFound
	{
		get { return _found; }
	}

	/// <summary>
	/// Reads the entry without removing it. A destroyed object comes back as null and counts as
	/// not found, since the library keeps entries after their object is gone.
	/// </summary>
	public void In([FriendlyName("Key")] string Key, [FriendlyName("Found GameObject")] out GameObject FoundedGameObject)
	{
		GameObject go;
		_found = uScriptObjectsLibrary.TryGet(Key, out go) && go != null;
		FoundedGameObject = _found ? go : null;
	}
}
