// Stand-in of a stock uScript node: spawns a prefab from Resources at a spawn point.
using UnityEngine;

/// <summary>
/// Loads ResourcePath/PrefabName from Resources and instantiates it at the spawn point's position
/// plus LocationOffset, turned like the spawn point (at the offset itself when there is none).
/// FinishedSpawning fires from the next Update.
/// </summary>
[NodePath("Actions/Prefabs")]
[FriendlyName("Spawn Prefab", "Spawns a prefab from Resources at a spawn point.")]
public class uScriptAct_SpawnPrefab : uScriptAct_Spawn
{
	public void In([FriendlyName("Prefab Name")] string PrefabName, [FriendlyName("Resource Path")] string ResourcePath, [FriendlyName("Spawn Point")] GameObject SpawnPoint, [FriendlyName("Spawned Name")] string SpawnedName, [FriendlyName("Location Offset")] Vector3 LocationOffset, [FriendlyName("Spawned GameObject")] out GameObject SpawnedGameObject, [FriendlyName("Spawned InstanceID")] out int SpawnedInstancedID)
	{
		SpawnAt(LoadPrefab("Spawn Prefab", PrefabName, ResourcePath), SpawnPoint, LocationOffset, SpawnedName, out SpawnedGameObject, out SpawnedInstancedID);
	}
}
