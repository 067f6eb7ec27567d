/*
 * A test scene component for timing prefab instantiation and memory cleanup with Profiler. OnGUI
 * shows one button per entry in Objects; a click destroys the previous instance and instantiates
 * the chosen prefab inside a profiler block. A separate button runs a coroutine that unloads
 * unused assets and then collects garbage, also timed. Start sets up the profiler report in a
 * timestamped folder, and OnDisable writes it out.
 */
using System;
using System.Collections;
using System.IO;

using UnityEngine;

using CydeRa;

using Lobby.Configs;
using Lobby.Tools;
using Profiler = CydeRa.Profiler;


public class ObjectLoaderTest : MonoBehaviour
{
	public GameObject[] Objects;
	
	private GameObject _currentObject;
	/// <summary>
	/// Shared by both operations so that every profiler id is unique. Example: two creations and
	/// then a clear give the ids "Name #1", "Name #2" and "#3".
	/// </summary>
	private int _counter = 0;
	
	private void Start()
	{
		string profilerFolderName = EnvironmentUtils.PersonalLogFolder + DateTime.Now.ToString("yyyy.MM.dd-HH.mm.ss");
		Directory.CreateDirectory(profilerFolderName);
		Profiler.Init(Path.Combine(profilerFolderName, string.Format("{0}-{1}-{2}-{3}", AssemblyInfoAccessor.ShortTitle, AssemblyInfoAccessor.Configuration, AssemblyInfoAccessor.FullVersion, "ProfilerReport.xml")), Config.ProfilerLevel);
	}
	
	private void OnGUI()
	{
		foreach(GameObject obj in this.Objects)
		{
			if(GUILayout.Button(obj.name))
			{	
				this.CreateObject(obj);
			}
		}
		
		if(GUILayout.Button("Unload resources"))
		{	
			// Started by name, so the string must match the coroutine's method name.
			StartCoroutine("ClearMemory");
		}
	}

	private IEnumerator ClearMemory()
	{
		Debug.Log("Clearing memory...");
		
		this._counter++;
		string id = string.Format("#{0}", this._counter);
		
		Profiler.Start(id, string.Format("Memory clear #{0}", this._counter));
		
		AsyncOperation op = Resources.UnloadUnusedAssets();
		// Waits until the asset unload has finished before forcing garbage collection.
		yield return op;

		GC.Collect();
		
		Profiler.Stop(id);	
		
		Debug.Log("Clearing memory...Ok");		
	}
	
	private void CreateObject(GameObject target)
	{
		this._counter++;
						
		if (this._currentObject != null)
		{
			GameObject.Destroy(this._currentObject);
		}

		string id = string.Format("{0} #{1}", target.name, this._counter);
		Profiler.Start(id, string.Format("Instantiating object '{0}' #{1}", target.name, this._counter));
		this._currentObject = GameObject.Instantiate(target, Vector3.zero, Quaternion.identity) as GameObject;
		Profiler.Stop(id);
	}
	
	private void OnDisable()
	{
		Debug.Log("Storing...");
		Profiler.Store();
		Debug.Log("Storing...Ok");
	}
}
