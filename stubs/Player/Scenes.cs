// Stand-in of the Unity player: builds the objects of the client's scenes as the scene files would.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Player
{
	/// <summary>
	/// The scenes' objects: name, tag and the components the client looks up. A component whose class
	/// does not compile yet is left out with a log line.
	/// </summary>
	public static class Scenes
	{
		public static readonly string[] Names = { "LoginScene", "CastleA", "CastleB" };

		/// <summary>Builds the named scene; false for a scene the client does not have.</summary>
		public static bool Build(string name)
		{
			switch (name)
			{
				case "LoginScene":
					BuildLogin();
					return true;
				case "CastleA":
				case "CastleB":
					BuildCastle();
					return true;
				default:
					return false;
			}
		}

		private static void BuildLogin()
		{
			GameObject systemObjects = Make("SystemObjects", "SystemObjects", "ApplicationControllerBehaviour", "ComponentsKeeper", "ComponentsLoadingManager");
			GameObject tools = Make("Tools", "Tools", "CustomInput", "UnityTimer");
			GameObject scenesManager = Make("ScenesManager", "ScenesManager", "ScenesManager");
			SetField(scenesManager, "ScenesManager", "IndestructibleObjects", new GameObject[] { systemObjects, tools, scenesManager });
			GameObject camera = Make("Camera", "MainCamera");
			camera.AddComponent<Camera>();
		}

		private static void BuildCastle()
		{
			GameObject camera = Make("Camera", "MainCamera", "CameraModeSwitcher");
			camera.AddComponent<Camera>();
			Make("uScriptBase", "uScriptBase").AddComponent<uScript_MasterComponent>();
		}

		/// <summary>An object with a tag and the named components, in that order.</summary>
		public static GameObject Make(string name, string tag, params string[] components)
		{
			GameObject go = new GameObject(name);
			go.tag = tag;
			foreach (string component in components)
			{
				Type type = FindType(component);
				if (type == null)
				{
					Console.WriteLine("[player] " + name + ": component " + component + " is not built yet");
					continue;
				}
				go.AddComponent(type);
			}
			return go;
		}

		private static void SetField(GameObject go, string component, string field, object value)
		{
			Type type = FindType(component);
			Component c = type == null ? null : go.GetComponent(type);
			if (c != null)
			{
				type.GetField(field).SetValue(c, value);
			}
		}

		private static Type FindType(string name)
		{
			return typeof(ScenesManager).Assembly.GetType(name);
		}
	}
}
