// Stand-in of the stock uScript spawn nodes: what spawning a prefab and copying an object share.
using UnityEngine;

/// <summary>
/// Instantiates an original and reports it; FinishedSpawning fires from the next Update.
/// </summary>
public abstract class uScriptAct_Spawn : uScriptLogic
{
	public delegate void uScriptEventHandler(object sender, System.EventArgs args);

	private bool _spawned;

	[FriendlyName("Finished Spawning")]
	public event uScriptEventHandler FinishedSpawning;

	/// <summary>The prefab at ResourcePath/PrefabName in Resources, or null with a warning.</summary>
	protected static GameObject LoadPrefab(string node, string prefabName, string resourcePath)
	{
		string path = string.IsNullOrEmpty(resourcePath) ? prefabName : resourcePath.Replace('\\', '/').TrimEnd('/') + "/" + prefabName;
		GameObject prefab = Resources.Load(path, typeof(GameObject)) as GameObject;
		if (prefab == null)
		{
			Debug.LogWarning(node + ": no prefab at '" + path + "'.");
		}
		return prefab;
	}

	/// <summary>
	/// Copies the original at the spawn point's position plus the offset, turned like the spawn
	/// point (at the offset itself when there is none).
	/// </summary>
	protected void SpawnAt(GameObject original, GameObject spawnPoint, Vector3 offset, string spawnedName, out GameObject spawned, out int instanceId)
	{
		Vector3 position = offset;
		Quaternion rotation = Quaternion.identity;
		if (spawnPoint != null)
		{
			position = spawnPoint.transform.position + offset;
			rotation = spawnPoint.transform.rotation;
		}
		Spawn(original, position, rotation, spawnedName, out spawned, out instanceId);
	}

	protected void Spawn(GameObject original, Vector3 position, Quaternion rotation, string spawnedName, out GameObject spawned, out int instanceId)
	{
		spawned = null;
		instanceId = 0;
		if (original == null)
		{
			return;
		}
		spawned = (GameObject)Object.Instantiate(original, position, rotation);
		if (!string.IsNullOrEmpty(spawnedName))
		{
			spawned.name = spawnedName;
		}
		instanceId = spawned.GetInstanceID();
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
