// Stand-in of the Unity player: builds the objects of the client's scenes as the scene files would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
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
					BuildCastle(name == "CastleA");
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
			// The loading screen's status line is a GUIText.
			Resources.Register("Prefabs/UI/LoadingStatus", () => new GameObject("LoadingStatus", typeof(GUIText)));
			// The castle music's folders of sides A and B: two blank tracks of half a minute each.
			foreach (string side in new[] { "A", "B" })
			{
				for (int i = 1; i <= 2; i++)
				{
					string track = "Track" + side + i;
					Resources.Register("Sounds/MusicFlow" + side + "/" + track, () => new AudioClip { name = track, length = 30f });
				}
			}
			// The heroes' voices that the static data names: a blank line of two seconds each.
			foreach (string ask in StaticDataValues("Heroes", "askSound"))
			{
				Resources.Register("Sounds/" + ask, () => new AudioClip { name = ask, length = 2f });
			}
			// The F11 overlay lives in the login scene and keeps itself across loads.
			Make("ShowVersionAndFPS", "Untagged", "ShowVersionAndFPS");
			// The watermark: its script and a faint text with a font.
			Resources.Register("Prefabs/watermark", () =>
			{
				GameObject watermark = Make("watermark", "Untagged", "Watermark");
				watermark.AddComponent<GUIText>().font = new Font { material = new Material((Shader)null) };
				return watermark;
			});
		}

		/// <summary>The string values of a key in the static data files of a folder.</summary>
		private static IEnumerable<string> StaticDataValues(string folder, string key)
		{
			foreach (string file in Directory.GetFiles(Path.Combine(Application.dataPath, "Resources", "StaticData", folder), "*.json"))
			{
				Match value = Regex.Match(File.ReadAllText(file), "\"" + key + "\"\\s*:\\s*\"([^\"]+)\"");
				if (value.Success)
				{
					yield return value.Groups[1].Value;
				}
			}
		}

		/// <summary>The project's layers that the castle's code asks for by name.</summary>
		private const int TerrainLayer = 8;
		private const int BlockObjectLayer = 9;
		private const float FlightSeconds = 20f;

		/// <summary>
		/// A castle scene, side A or B: its ground over the building map, the landmarks, the camera with
		/// its limit points, and the objects holding the scene's tools and effects.
		/// </summary>
		private static void BuildCastle(bool sideA)
		{
			EngineLoop.DefineLayer("Terrain", TerrainLayer);
			EngineLoop.DefineLayer("BlockObject", BlockObjectLayer);
			Resources.Register("BuildMaterial", () => new Material((Shader)null));
			// The hover marker is a projector looking down on the building.
			Resources.Register("Prefabs/Selection/Marker", () => new GameObject("Marker", typeof(Projector)).transform);
			// The fly-by's camera path: a blank clip as long as a flight over the castle.
			string flight = sideA ? "CameraObservationA_01" : "CameraObservationB_01";
			Resources.Register("Prefabs/Camera/" + flight, () => new AnimationClip { name = flight, length = FlightSeconds });
			// The buildings' models: a blank one, named as its folder, in each folder the static data names.
			foreach (string models in StaticDataValues("Buildings", "ModelsPath"))
			{
				string name = Path.GetFileName(models);
				Resources.Register(models + "/" + name, () => new GameObject(name));
			}

			// The ground: its top at the map's height, under the map and the point the map samples.
			GameObject terrain = Make("Terrain", "Untagged");
			terrain.layer = TerrainLayer;
			terrain.transform.position = new Vector3(1150f, 26.5f, 1300f);
			terrain.AddComponent<BoxCollider>().size = new Vector3(600f, 1f, 600f);

			GameObject castle = Landmark("Castle", new Vector3(1080f, 27f, 1100f));
			Landmark("Gate", new Vector3(1170f, 27f, 1200f));
			Landmark("HeroesAcademy", new Vector3(990f, 27f, 1250f));
			Landmark(sideA ? "BathhouseA" : "BathhouseB", new Vector3(1000f, 27f, 1120f));
			Make("Ex_0", "CastleTerritoryExtension");

			GameObject nodes = Make("CameraNodes", "CameraNodes");
			Node(nodes, "VLL", 1000f, 1130f);
			Node(nodes, "VRU", 1160f, 1290f);
			Node(nodes, "HLL", 1000f, 1130f);
			Node(nodes, "HRU", 1160f, 1290f);
			Node(nodes, "HnLL", 1020f, 1150f);
			Node(nodes, "HnRU", 1140f, 1270f);

			GameObject camera = new GameObject("Camera");
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();
			camera.AddComponent<AudioSource>();
			Type switcherType = FindType("CameraModeSwitcher");
			if (switcherType != null)
			{
				Component switcher = camera.AddComponent(switcherType);
				switcherType.GetField("i_currentMode").SetValue(switcher, Enum.Parse(FindType("CameraModes"), "HORIZONTAL"));
				foreach (string mode in new[] { "i_beautifulBaseMode", "i_beautifulNearMode", "i_beautifulExtendedMode" })
				{
					object parameters = switcherType.GetField(mode).GetValue(switcher);
					parameters.GetType().GetField("Target").SetValue(parameters, castle.transform);
				}
				// The plane views start over the middle of the building map.
				foreach (string mode in new[] { "i_horizontalMode", "i_horizontalNearMode", "i_verticalMode" })
				{
					object parameters = switcherType.GetField(mode).GetValue(switcher);
					parameters.GetType().GetField("_target").SetValue(parameters, new Vector3(1080f, 27f, 1210f));
				}
			}
			else
			{
				Console.WriteLine("[player] Camera: component CameraModeSwitcher is not built yet");
			}

			Make("uScriptBase", "uScriptBase", "uScript_ScriptProviderEvents", "uScript_RebuildEffectBEvent", "uScript_MyInputEvents",
				"uScript_BuildingEffectBEvent", sideA ? "CastleA_Extension_01_Component" : "ExpandTerritotyEffectB_Component",
				"Tutorial_Fly_01_Component", sideA ? "Tutorial_Fly_02_Component" : "Tutorial_Fly_03_Component")
				.AddComponent<uScript_MasterComponent>();

			GameObject effects = Make("EffectsManager", "EffectsManager", "EffectsManager");
			SetField(effects, "EffectsManager", "BuildingEffect", Resources.Load("Prefabs/Effects/BuildingEffect", typeof(GameObject)));
			SetField(effects, "EffectsManager", "DestructionEffect", Resources.Load("Prefabs/Effects/DestructionEffect", typeof(GameObject)));
			SetField(effects, "EffectsManager", "FadeOutAnimationClip", new AnimationClip { name = "FadeOut" });
			SetField(effects, "EffectsManager", "FadeInAnimationClip", new AnimationClip { name = "FadeIn" });
			SetField(effects, "EffectsManager", "FadeOutMaterial", new Material((Shader)null));
			SetField(effects, "EffectsManager", "FadeInMaterial", new Material((Shader)null));
			SetField(effects, "EffectsManager", "BackPointMaterial", new Material((Shader)null));

			GameObject factories = Make("Factories", "Factories", "BrushesFactory");
			SetField(factories, "BrushesFactory", "OpenMaterial", new Material((Shader)null));
			SetField(factories, "BrushesFactory", "CloseMaterial", new Material((Shader)null));
			Make("ObjectPlacer", "ObjectPlacer", "ObjectPlacer");
			// The premium skin puts its banners in place of the standard ones.
			Make("Banners", "SkinStandard");
			Component skins = Make("SkinsConfig", "SkinsConfig", "SkinsConfig").GetComponent("SkinsConfig");
			if (skins != null)
			{
				object premium = skins.GetType().GetField("Premium").GetValue(skins);
				premium.GetType().GetField("OldObjectsTag").SetValue(premium, "SkinStandard");
				premium.GetType().GetField("NewObjects").SetValue(premium, new GameObject[] { (GameObject)Resources.Load("Prefabs/Skins/PremiumBanners", typeof(GameObject)) });
			}
			Make("IndependentTools", "Untagged", "IndependentToolsController");
		}

		/// <summary>A clickable scene building: tagged by its name, with a collider to point at.</summary>
		private static GameObject Landmark(string name, Vector3 position)
		{
			GameObject go = Make(name, name);
			go.transform.position = position;
			BoxCollider box = go.AddComponent<BoxCollider>();
			box.size = new Vector3(20f, 20f, 20f);
			box.center = new Vector3(0f, 10f, 0f);
			return go;
		}

		/// <summary>A camera limit point at the map's height.</summary>
		private static void Node(GameObject nodes, string name, float x, float z)
		{
			GameObject node = new GameObject(name);
			node.transform.parent = nodes.transform;
			node.transform.position = new Vector3(x, 27f, z);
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
