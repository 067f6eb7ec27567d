// Stand-in of a stock uScript node: spawns a prefab from Resources at a position.
using UnityEngine;

/// <summary>
/// Loads ResourcePath/PrefabName from Resources and instantiates it at SpawnPosition turned by
/// SpawnRotation. FinishedSpawning fires from the next Update.
/// </summary>
[NodePath("Actions/Prefabs")]
[FriendlyName("Spawn Prefab At Location", "Spawns a prefab from Resources at a position.")]
public class uScriptAct_SpawnPrefabAtLocation : uScriptLogic
{
	public delegate void uScriptEventHandler(object sender, System.EventArgs args);

	private bool _spawned;

	[FriendlyName("Finished Spawning")]
	public event uScriptEventHandler FinishedSpawning;

	public void In([FriendlyName("Prefab Name")] string PrefabName, [FriendlyName("Resource Path")] string ResourcePath, [FriendlyName("Position")] Vector3 SpawnPosition, [FriendlyName("Rotation")] Quaternion SpawnRotation, [FriendlyName("Spawned Name")] string SpawnedName, [FriendlyName("Spawned GameObject")] out GameObject SpawnedGameObject, [FriendlyName("Spawned InstanceID")] out int SpawnedInstancedID)
	{
		SpawnedGameObject = null;
		SpawnedInstancedID = 0;
		string path = string.IsNullOrEmpty(ResourcePath) ? PrefabName : ResourcePath.Replace('\\', '/').TrimEnd('/') + "/" + PrefabName;
		GameObject prefab = Resources.Load(path, typeof(GameObject)) as GameObject;
		if (prefab == null)
		{
			Debug.LogWarning("Spawn Prefab At Location: no prefab at '" + path + "'.");
			return;
		}
		SpawnedGameObject = (GameObject)Object.Instantiate(prefab, SpawnPosition, SpawnRotation);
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
