// Stand-in of a stock uScript node: spawns a prefab from Resources at a position.
using UnityEngine;

/// <summary>
/// Loads ResourcePath/PrefabName from Resources and instantiates it at SpawnPosition turned by
/// SpawnRotation. FinishedSpawning fires from the next Update.
/// </summary>
[NodePath("Actions/Prefabs")]
[FriendlyName("Spawn Prefab At Location", "Spawns a prefab from Resources at a position.")]
public class uScriptAct_SpawnPrefabAtLocation : uScriptAct_Spawn
{
	public void In([FriendlyName("Prefab Name")] string PrefabName, [FriendlyName("Resource Path")] string ResourcePath, [FriendlyName("Position")] Vector3 SpawnPosition, [FriendlyName("Rotation")] Quaternion SpawnRotation, [FriendlyName("Spawned Name")] string SpawnedName, [FriendlyName("Spawned GameObject")] out GameObject SpawnedGameObject, [FriendlyName("Spawned InstanceID")] out int SpawnedInstancedID)
	{
		Spawn(LoadPrefab("Spawn Prefab At Location", PrefabName, ResourcePath), SpawnPosition, SpawnRotation, SpawnedName, out SpawnedGameObject, out SpawnedInstancedID);
	}
}
