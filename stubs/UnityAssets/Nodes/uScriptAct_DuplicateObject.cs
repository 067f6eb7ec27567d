// Stand-in of a stock uScript node: copies a GameObject.
using UnityEngine;

/// <summary>
/// Instantiates a copy of ObjectPrototype at the spawn point's position plus LocationOffset,
/// turned like the spawn point (at the offset itself when there is none). ResourcePath is not
/// needed for a copy and is ignored. FinishedSpawning fires from the next Update.
/// </summary>
[NodePath("Actions/GameObjects")]
[FriendlyName("Duplicate Object", "Makes a copy of a GameObject at a spawn point.")]
public class uScriptAct_DuplicateObject : uScriptAct_Spawn
{
	public void In([FriendlyName("Prototype")] GameObject ObjectPrototype, [FriendlyName("Resource Path")] string ResourcePath, [FriendlyName("Spawn Point")] GameObject SpawnPoint, [FriendlyName("Spawned Name")] string SpawnedName, [FriendlyName("Location Offset")] Vector3 LocationOffset, [FriendlyName("Spawned GameObject")] out GameObject SpawnedGameObject, [FriendlyName("Spawned InstanceID")] out int SpawnedInstancedID)
	{
		SpawnAt(ObjectPrototype, SpawnPoint, LocationOffset, SpawnedName, out SpawnedGameObject, out SpawnedInstancedID);
	}
}
