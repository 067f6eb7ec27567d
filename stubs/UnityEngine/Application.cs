// Stand-in of the Unity engine: Application, Debug, PlayerPrefs, Resources, Screen, Cursor and the system queries.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		OSXWebPlayer = 3,
		OSXDashboardPlayer = 4,
		WindowsWebPlayer = 5,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13
	}

	public enum LogType
	{
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		private static string _dataPath;
		private static string _persistentDataPath;
		private static bool _quitting;
		private static bool _quitCancelled;
		private static LogCallback _logCallback;
		private static readonly List<string> _levels = new List<string>();

		internal static void Reset()
		{
			_logCallback = null;
			loadedLevelName = "";
			loadedLevel = -1;
			_quitting = false;
			_quitCancelled = false;
		}

		/// <summary>The host points it at the repository's src folder.</summary>
		public static string dataPath
		{
			get { return _dataPath ?? Path.Combine(AppContext.BaseDirectory, "Data"); }
			set { _dataPath = value; }
		}

		/// <summary>The host or a test may point it elsewhere; PlayerPrefs live here.</summary>
		public static string persistentDataPath
		{
			get
			{
				if (_persistentDataPath == null)
				{
					_persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "CastleClient");
				}
				return _persistentDataPath;
			}
			set { _persistentDataPath = value; }
		}

		public static string temporaryCachePath
		{
			get { return Path.Combine(Path.GetTempPath(), "CastleClient"); }
		}

		public static RuntimePlatform platform
		{
			// Always WindowsPlayer here, and isEditor and isWebPlayer are always false, whatever
			// the host runs on; Unity reports the actual platform.
			get { return RuntimePlatform.WindowsPlayer; }
		}

		public static bool isEditor
		{
			get { return false; }
		}

		public static bool isWebPlayer
		{
			get { return false; }
		}

		public static bool isPlaying
		{
			get { return true; }
		}

		public static bool isLoadingLevel { get; private set; }
		public static bool runInBackground { get; set; }
		public static int targetFrameRate { get; set; }
		/// <summary>
		/// A fixed string; Unity returns the version of the running engine.
		/// </summary>
		public static string unityVersion { get { return "3.5.7f6"; } }
		public static string loadedLevelName { get; private set; }
		public static int loadedLevel { get; private set; }

		/// <summary>Scenes named by the host in build order; loadedLevel is the index in it.</summary>
		public static void SetLevels(params string[] names)
		{
			_levels.Clear();
			_levels.AddRange(names);
		}

		internal static void SetLoadedLevel(string name)
		{
			loadedLevelName = name;
			loadedLevel = _levels.IndexOf(name);
			Time.LevelLoadTime = Time.time;
		}

		public static void LoadLevel(string name)
		{
			EngineLoop.Load(name, false);
		}

		public static void LoadLevel(int index)
		{
			LoadLevel(_levels[index]);
		}

		public static void LoadLevelAdditive(string name)
		{
			EngineLoop.Load(name, true);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			return EngineLoop.Load(name, false);
		}

		public static AsyncOperation LoadLevelAdditiveAsync(string name)
		{
			return EngineLoop.Load(name, true);
		}

		/// <summary>Quits at the end of the frame; called during OnApplicationQuit, it takes back an earlier CancelQuit.</summary>
		public static void Quit()
		{
			if (_quitting)
			{
				_quitCancelled = false;
				return;
			}
			EngineLoop.RequestQuit();
		}

		/// <summary>Unity 3: called during OnApplicationQuit, it keeps the program running.</summary>
		public static void CancelQuit()
		{
			if (_quitting)
			{
				_quitCancelled = true;
			}
		}

		internal static void BeginQuit()
		{
			_quitting = true;
			_quitCancelled = false;
		}

		internal static bool EndQuit()
		{
			_quitting = false;
			return !_quitCancelled;
		}

		public static void OpenURL(string url)
		{
			// Only writes a log line; Unity opens the address in the system browser.
			Debug.Log("OpenURL " + url);
		}

		public static void CaptureScreenshot(string filename)
		{
			// Nothing is captured and no file is written; Unity saves a PNG of the screen.
			Debug.Log("CaptureScreenshot " + filename);
		}

		public static void RegisterLogCallback(LogCallback handler)
		{
			_logCallback = handler;
		}

		internal static void Report(string condition, string stackTrace, LogType type)
		{
			if (_logCallback != null)
			{
				_logCallback(condition, stackTrace, type);
			}
		}
	}

	public static class Debug
	{
		private static readonly object _lock = new object();

		/// <summary>Where the log lines go; standard output unless the host or a test sets another.</summary>
		public static TextWriter Output = Console.Out;

		public static bool isDebugBuild
		{
			get { return true; }
		}

		public static void Log(object message) { Write(LogType.Log, message); }
		/// <summary>
		/// The context object is ignored; Unity uses it to select the object in the editor.
		/// </summary>
		public static void Log(object message, Object context) { Write(LogType.Log, message); }
		public static void LogWarning(object message) { Write(LogType.Warning, message); }
		public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
		public static void LogError(object message) { Write(LogType.Error, message); }
		public static void LogError(object message, Object context) { Write(LogType.Error, message); }

		public static void LogException(Exception exception)
		{
			Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");
		}

		public static void LogException(Exception exception, Object context)
		{
			LogException(exception);
		}

		/// <summary>
		/// Break does nothing here, and the Draw methods draw nothing; in Unity, Break pauses the
		/// editor and the lines show in the Scene view.
		/// </summary>
		public static void Break()
		{
		}

		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }

		private static void Write(LogType type, object message)
		{
			Write(type, message == null ? "Null" : message.ToString(), Environment.StackTrace);
		}

		private static void Write(LogType type, string text, string stackTrace)
		{
			lock (_lock)
			{
				string prefix = type == LogType.Log ? "" : type.ToString().ToUpperInvariant() + ": ";
				Output.WriteLine(prefix + text);
				Output.Flush();
			}
			Application.Report(text, stackTrace, type);
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, string> _values;
		private static string _loadedFrom;

		private static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		private static Dictionary<string, string> Values
		{
			get
			{
				if (_values == null || _loadedFrom != FilePath)
				{
					_loadedFrom = FilePath;
					_values = new Dictionary<string, string>();
					if (File.Exists(_loadedFrom))
					{
						foreach (string line in File.ReadAllLines(_loadedFrom))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0)
							{
								_values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
							}
						}
					}
				}
				return _values;
			}
		}

		private static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
		}

		private static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					i++;
					sb.Append(s[i] == 't' ? '\t' : (s[i] == 'n' ? '\n' : s[i]));
				}
				else
				{
					sb.Append(s[i]);
				}
			}
			return sb.ToString();
		}

		private static void Set(string key, string value)
		{
			Values[key] = value;
			// Every set, delete and clear writes the whole file at once, while Unity keeps changes
			// in memory until Save or quit.
			Save();
		}

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values)
			{
				lines.Add(Escape(pair.Key) + "\t" + Escape(pair.Value));
			}
			File.WriteAllLines(FilePath, lines.ToArray());
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static string GetString(string key) { return GetString(key, ""); }

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			string text;
			return Values.TryGetValue(key, out text) && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			float value;
			string text;
			return Values.TryGetValue(key, out text) && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			string text;
			return Values.TryGetValue(key, out text) ? text : defaultValue;
		}
	}

	public class TextAsset : Object
	{
		private readonly byte[] _bytes;

		public TextAsset()
		{
			_bytes = new byte[0];
		}

		internal TextAsset(string name, byte[] bytes)
		{
			this.name = name;
			_bytes = bytes;
		}

		public string text
		{
			get { return Encoding.UTF8.GetString(_bytes); }
		}

		public byte[] bytes
		{
			get { return _bytes; }
		}
	}

	public static class Resources
	{
		private static readonly string[] _textExtensions = { ".txt", ".xml", ".json", ".bytes", ".html", ".htm", ".csv", ".yaml", ".fnt" };
		private static readonly Dictionary<string, Func<Object>> _builders = new Dictionary<string, Func<Object>>();
		private static readonly Dictionary<string, Object> _loaded = new Dictionary<string, Object>();

		internal static void Reset()
		{
			_loaded.Clear();
		}

		/// <summary>The host registers how the asset at a path is built (a prefab with its components).</summary>
		public static void Register(string path, Func<Object> builder)
		{
			_builders[path] = builder;
			_loaded.Remove(path);
		}

		public static Object Load(string path)
		{
			return Load(path, null);
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = path + "|" + (systemTypeInstance == null ? "" : systemTypeInstance.FullName);
			Object asset;
			if (_loaded.TryGetValue(key, out asset) && asset)
			{
				return asset;
			}
			// Unity returns null when nothing lies at the path, but here a missing asset becomes
			// an empty GameObject, a component on one, or a new instance of the type. Only a
			// missing TextAsset, an abstract type or a type without a parameterless constructor
			// gives null.
			asset = Create(path, systemTypeInstance);
			_loaded[key] = asset;
			return asset;
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		private static Object Create(string path, Type type)
		{
			Func<Object> builder;
			if (_builders.TryGetValue(path, out builder))
			{
				bool wasBuilding = EngineLoop.BuildingAsset;
				EngineLoop.BuildingAsset = true;
				try
				{
					Object built = builder();
					if (type == null || type.IsInstanceOfType(built))
					{
						return built;
					}
				}
				finally
				{
					EngineLoop.BuildingAsset = wasBuilding;
				}
			}
			if (type == null || type == typeof(TextAsset) || type == typeof(Object))
			{
				string folder = Path.Combine(Application.dataPath, "Resources");
				foreach (string extension in _textExtensions)
				{
					string file = Path.Combine(folder, path + extension);
					if (File.Exists(file))
					{
						return new TextAsset(Path.GetFileName(path), File.ReadAllBytes(file));
					}
				}
				if (type == typeof(TextAsset))
				{
					return null;
				}
			}
			string name = Path.GetFileName(path);
			if (type == null || type == typeof(Object) || type == typeof(GameObject))
			{
				return new GameObject(name, true);
			}
			if (typeof(Component).IsAssignableFrom(type))
			{
				GameObject holder = new GameObject(name, true);
				Component own = holder.GetComponent(type);
				return own != null ? own : holder.AddComponent(type);
			}
			if (type.IsAbstract || (type.GetConstructor(Type.EmptyTypes) == null && type != typeof(Material)))
			{
				return null;
			}
			Object placeholder = type == typeof(Material) ? new Material((Shader)null) : (Object)Activator.CreateInstance(type);
			placeholder.name = name;
			return placeholder;
		}

		public static Object[] LoadAll(string path)
		{
			return LoadAll(path, typeof(Object));
		}

		/// <summary>The assets of that type in the folder and below: those the host registered, and the text files.</summary>
		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			string prefix = path.TrimEnd('/') + "/";
			List<Object> result = new List<Object>();
			List<string> registered = new List<string>(_builders.Keys);
			registered.Sort(StringComparer.Ordinal);
			foreach (string key in registered)
			{
				Object asset = key.StartsWith(prefix, StringComparison.Ordinal) ? Load(key, null) : null;
				if (asset != null && systemTypeInstance.IsInstanceOfType(asset))
				{
					result.Add(asset);
				}
			}
			string folder = Path.Combine(Application.dataPath, "Resources", path);
			if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)) && Directory.Exists(folder))
			{
				string[] files = Directory.GetFiles(folder, "*", SearchOption.AllDirectories);
				Array.Sort(files, StringComparer.Ordinal);
				foreach (string file in files)
				{
					if (Array.IndexOf(_textExtensions, Path.GetExtension(file)) >= 0)
					{
						result.Add(new TextAsset(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file)));
					}
				}
			}
			return result.ToArray();
		}

		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			List<Object> result = new List<Object>(Object.FindObjectsOfType(type));
			foreach (Object o in _loaded.Values)
			{
				if (o && type.IsInstanceOfType(o))
				{
					result.Add(o);
				}
			}
			Object[] typed = (Object[])Array.CreateInstance(type, result.Count);
			result.CopyTo(typed);
			return typed;
		}

		/// <summary>
		/// UnloadAsset does nothing, and UnloadUnusedAssets returns an operation already done
		/// without freeing anything; in Unity both release assets from memory.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload)
		{
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation done = new AsyncOperation();
			done._isDone = true;
			return done;
		}
	}

	public static class Screen
	{
		private static int _width = 1280;
		private static int _height = 720;

		public static int width { get { return _width; } }
		public static int height { get { return _height; } }
		public static bool fullScreen { get; set; }
		public static bool showCursor { get; set; }
		public static bool lockCursor { get; set; }
		/// <summary>
		/// dpi and the resolutions list are fixed here rather than read from the display as in
		/// Unity.
		/// </summary>
		public static float dpi { get { return 96f; } }
		public static int sleepTimeout { get; set; }

		public static Resolution currentResolution
		{
			get { return Make(_width, _height); }
		}

		public static Resolution[] resolutions
		{
			get { return new Resolution[] { Make(1024, 768), Make(1280, 720), Make(1280, 1024), Make(1366, 768), Make(1600, 900), Make(1920, 1080) }; }
		}

		private static Resolution Make(int w, int h)
		{
			Resolution r = new Resolution();
			r.width = w;
			r.height = h;
			r.refreshRate = 60;
			return r;
		}

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			_width = width;
			_height = height;
			fullScreen = fullscreen;
		}

		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			// The preferred refresh rate is ignored, and only width, height and fullScreen are
			// stored; Unity changes the actual window or display mode.
			SetResolution(width, height, fullscreen);
		}
	}

	public enum CursorMode
	{
		Auto = 0,
	}

	/// <summary>The pointer's look: it keeps the texture last set (null for the system's arrow), which the host shows.</summary>
	public static class Cursor
	{
		public static Texture2D Shown { get; private set; }

		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
		{
			Shown = texture;
		}

		internal static void Reset()
		{
			Shown = null;
		}
	}

	public static class SystemInfo
	{
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		/// <summary>
		/// Graphics values are fixed here; Unity reports those of the actual graphics device.
		/// </summary>
		public static int graphicsMemorySize { get { return 512; } }
		public static int graphicsShaderLevel { get { return 30; } }
		public static int graphicsPixelFillrate { get { return -1; } }
		public static string graphicsDeviceName { get { return "Stand-in renderer"; } }
		public static string graphicsDeviceVendor { get { return "none"; } }
		public static string graphicsDeviceVersion { get { return "none"; } }
		public static int graphicsDeviceID { get { return 0; } }
		public static int graphicsDeviceVendorID { get { return 0; } }
		public static string processorType { get { return Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER") ?? "cpu"; } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		/// <summary>
		/// Returns the machine name, while Unity derives an identifier from the device's hardware.
		/// </summary>
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static bool supportsShadows { get { return true; } }
		public static bool supportsRenderTextures { get { return true; } }
		public static bool supportsVertexPrograms { get { return true; } }
		public static bool supportsImageEffects { get { return true; } }
	}

	public static class QualitySettings
	{
		private static int _level = 3;

		public static string[] names
		{
			get { return new string[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; }
		}

		public static int GetQualityLevel() { return _level; }
		public static void SetQualityLevel(int index) { _level = index; }
		/// <summary>
		/// applyExpensiveChanges is ignored; in Unity, passing false skips costly changes such as
		/// anti-aliasing.
		/// </summary>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { _level = index; }
		public static int vSyncCount { get; set; }
		public static int antiAliasing { get; set; }
		public static int masterTextureLimit { get; set; }
		public static float shadowDistance { get; set; }
		public static int pixelLightCount { get; set; }
	}
}
