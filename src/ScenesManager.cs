/*
 * Marks the objects listed in IndestructibleObjects to survive scene changes when it starts, and
 * loads scenes asynchronously through coroutines. After a plain or additive load completes, it
 * raises SceneLoadedEvent with the scene name.
 */
using UnityEngine;
using System.Collections;

public class ScenesManager : MonoBehaviour {
    public GameObject[] IndestructibleObjects = null;

    public System.Action<string> SceneLoadedEvent;

	void Start() {
		foreach(GameObject o in IndestructibleObjects) {
			DontDestroyOnLoad(o);
		}
	}
	
	public void LoadSceneAdditive(string sceneName) {
		StartCoroutine(LoadAdditive(sceneName));
	}
	
	/// <summary>
	/// Additive loading keeps the current scene's objects and adds the new scene to them.
	/// </summary>
	IEnumerator LoadAdditive(string sceneName) {	
		AsyncOperation async = Application.LoadLevelAdditiveAsync (sceneName);
		
		// Wait until the level loading is done
		yield return async;
		
		// The check skips the call when no handler is attached.
		if(SceneLoadedEvent != null) {
			SceneLoadedEvent (sceneName);
		}
	}

	public void LoadScene(string sceneName) {
		StartCoroutine(Load(sceneName));
	}
	
	IEnumerator Load(string sceneName) {	
		AsyncOperation async = Application.LoadLevelAsync (sceneName);
		
		// Wait until the level loading is done
		yield return async;

		if(SceneLoadedEvent != null) {
			SceneLoadedEvent(sceneName);
		}
	}
}
