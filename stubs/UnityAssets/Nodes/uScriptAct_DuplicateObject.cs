// Stand-in of a stock uScript node: copies a GameObject.
using UnityEngine;

/// <summary>
/// Instantiates a copy of ObjectPrototype at the spawn point's position plus LocationOffset,
/// turned like the spawn point (at the offset itself when there is none). ResourcePath is not
/// needed for a copy and is ignored. FinishedSpawning fires from the next Update.
/// </summary>
[NodePath("Actions/GameObjects")]
[FriendlyName("Duplicate Object", "Makes a copy of a GameObject at a spawn point.")]
public class uScriptAct_DuplicateObject : uScriptLogic
{
	public delegate void uScriptEventHandler(object sender, System.EventArgs args);

	private bool _spawned;

	[FriendlyName("Finished Spawning")]
	public event uScriptEventHandler FinishedSpawning;

	public void In([FriendlyName("Prototype")] GameObject ObjectPrototype, [FriendlyName("Resource Path")] string ResourcePath, [FriendlyName("Spawn Point")] GameObject SpawnPoint, [FriendlyName("Spawned Name")] string SpawnedName, [FriendlyName("Location Offset")] Vector3 LocationOffset, [FriendlyName("Spawned GameObject")] out GameObject SpawnedGameObject, [FriendlyName("Spawned InstanceID")] out int SpawnedInstancedID)
	{
		SpawnedGameObject = null;
		SpawnedInstancedID = 0;
		if (ObjectPrototype == null)
		{
			return;
		}
		Vector3 position = LocationOffset;
		Quaternion rotation = Quaternion.identity;
		if (SpawnPoint != null)
		{
			position = SpawnPoint.transform.position + LocationOffset;
			rotation = SpawnPoint.transform.rotation;
		}
		SpawnedGameObject = (GameObject)Object.Instantiate(ObjectPrototype, position, rotation);
		if (!string.IsNullOrEmpty(SpawnedName))
		{
			SpawnedGameObject.name = SpawnedName;
		}
		SpawnedInstancedID = SpawnedGameObject.GetInstanceID();
		_spawned = true;
	}

	public void Update()
	{
		if (!_spawned)
		{
			return;
		}
		_spawned = false;
		if (FinishedSpawning != null)
		{
			FinishedSpawning(this, new System.EventArgs());
		}
	}
}
