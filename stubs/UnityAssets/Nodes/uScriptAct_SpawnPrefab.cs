// Stand-in of a stock uScript node: spawns a prefab from Resources at a spawn point.
using UnityEngine;

/// <summary>
/// Loads ResourcePath/PrefabName from Resources and instantiates it at the spawn point's position
/// plus LocationOffset, turned like the spawn point (at the offset itself when there is none).
/// FinishedSpawning fires from the next Update.
/// </summary>
[NodePath("Actions/Prefabs")]
[FriendlyName("Spawn Prefab", "Spawns a prefab from Resources at a spawn point.")]
public class uScriptAct_SpawnPrefab : uScriptLogic
{
	public delegate void uScriptEventHandler(object sender, System.EventArgs args);

	private bool _spawned;

	[FriendlyName("Finished Spawning")]
	public event uScriptEventHandler FinishedSpawning;

	public void In([FriendlyName("Prefab Name")] string PrefabName, [FriendlyName("Resource Path")] string ResourcePath, [FriendlyName("Spawn Point")] GameObject SpawnPoint, [FriendlyName("Spawned Name")] string SpawnedName, [FriendlyName("Location Offset")] Vector3 LocationOffset, [FriendlyName("Spawned GameObject")] out GameObject SpawnedGameObject, [FriendlyName("Spawned InstanceID")] out int SpawnedInstancedID)
	{
		SpawnedGameObject = null;
		SpawnedInstancedID = 0;
		string path = string.IsNullOrEmpty(ResourcePath) ? PrefabName : ResourcePath.Replace('\\', '/').TrimEnd('/') + "/" + PrefabName;
		GameObject prefab = Resources.Load(path, typeof(GameObject)) as GameObject;
		if (prefab == null)
		{
			Debug.LogWarning("Spawn Prefab: no prefab at '" + path + "'.");
			return;
		}
		Vector3 position = LocationOffset;
		Quaternion rotation = Quaternion.identity;
		if (SpawnPoint != null)
		{
			position = SpawnPoint.transform.position + LocationOffset;
			rotation = SpawnPoint.transform.rotation;
		}
		SpawnedGameObject = (GameObject)Object.Instantiate(prefab, position, rotation);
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
