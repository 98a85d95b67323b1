// Stand-in for the game engine's static services: Time (advanced by EngineLoop), Debug (one line
// per message on standard output), Application (folders and platform from settings), PlayerPrefs
// (persisted to a file under persistentDataPath), Input (keys pressed by the host's input lines).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		/// <summary>
		/// This is deltaTime with no smoothing, unlike Unity. timeSinceLevelLoad below is Time.time
		/// and never restarts when a scene loads, where Unity restarts it.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeSinceLevelLoad { get { return time; } }
		/// <summary>
		/// While SimulatedDeltaTime is set, this is the simulated unscaled time, not the wall clock
		/// that Unity reports.
		/// </summary>
		public static float realtimeSinceStartup { get { return EngineLoop.SimulatedDeltaTime > 0 ? unscaledTime : (float)EngineLoop.RealTime; } }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; private set; }

		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			unscaledTime += dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}

		internal static void Reset()
		{
			time = unscaledTime = deltaTime = unscaledDeltaTime = 0;
			timeScale = 1f;
		}
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Debug
	{
		public static bool isDebugBuild { get { return Settings.Flag("UNITY_DEBUG_BUILD", true); } }

		public static void Log(object message) { Write(LogType.Log, message); }
		public static void Log(object message, Object context) { Write(LogType.Log, message); }
		public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
		public static void LogWarning(object message) { Write(LogType.Warning, message); }
		public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
		public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args)); }
		public static void LogError(object message) { Write(LogType.Error, message); }
		public static void LogError(object message, Object context) { Write(LogType.Error, message); }
		public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
		public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message + " " + exception.StackTrace); }
		public static void LogException(Exception exception, Object context) { LogException(exception); }
		public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed"); }
		public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void Break() { }

		static readonly object gate = new object();

		static void Write(LogType type, object message)
		{
			var text = (message == null ? "Null" : message.ToString()).Replace("\r\n", " / ").Replace('\n', ' ');
			lock (gate)
			{
				Console.Out.WriteLine((type == LogType.Log ? "[Log] " : "[" + type + "] ") + text);
				Console.Out.Flush();
			}
			// Handlers always get an empty stack trace here, while Unity passes the message's
			// stack trace.
			Application.RaiseLog(text, "", type);
		}
	}

	/// <summary>Settings of the stand-in: environment variables, with defaults under the repo.</summary>
	public static class Settings
	{
		static string root;

		/// <summary>The repo root: the folder holding BravoNor.csproj above the working or program folder.</summary>
		public static string Root
		{
			get
			{
				if (root == null)
				{
					root = Environment.GetEnvironmentVariable("BRAVONOR_ROOT");
					foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
					{
						for (var d = new DirectoryInfo(start); root == null && d != null; d = d.Parent)
						{
							if (File.Exists(Path.Combine(d.FullName, "BravoNor.csproj")))
							{
								root = d.FullName;
							}
						}
					}
					root = root ?? Directory.GetCurrentDirectory();
				}
				return root;
			}
		}

		public static string Get(string name, string fallback)
		{
			var v = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(v) ? fallback : v;
		}

		public static bool Flag(string name, bool fallback)
		{
			var v = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(v) ? fallback : v == "1" || v.Equals("true", StringComparison.OrdinalIgnoreCase);
		}

		public static string Folder(string name, string fallback)
		{
			var path = Get(name, Path.Combine(Root, fallback));
			Directory.CreateDirectory(path);
			return path;
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
		LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17, WSAPlayerX86 = 18, WSAPlayerX64 = 19, WSAPlayerARM = 20
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum SystemLanguage { English = 10, French = 14, German = 15, Italian = 21, Japanese = 22, Korean = 23, Portuguese = 28, Russian = 30, Spanish = 34, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static event LogCallback logMessageReceived;

		internal static void RaiseLog(string condition, string stackTrace, LogType type) { logMessageReceived?.Invoke(condition, stackTrace, type); }

		public static string persistentDataPath { get { return Settings.Folder("UNITY_PERSISTENT_DATA_PATH", Path.Combine("run", "persistent")); } }
		public static string streamingAssetsPath { get { return Settings.Folder("UNITY_STREAMING_ASSETS_PATH", "StreamingAssets"); } }
		public static string temporaryCachePath { get { return Settings.Folder("UNITY_TEMPORARY_CACHE_PATH", Path.Combine("run", "cache")); } }
		public static string dataPath { get { return Settings.Root; } }

		public static RuntimePlatform platform
		{
			get { return Enum.TryParse(Settings.Get("UNITY_PLATFORM", "Android"), out RuntimePlatform p) ? p : RuntimePlatform.Android; }
		}

		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.LinuxEditor; } }
		public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
		public static string version { get { return Settings.Get("UNITY_APP_VERSION", "1.0.0"); } }
		public static string identifier { get { return "com.bravonor.client"; } }
		public static string bundleIdentifier { get { return identifier; } }
		public static string productName { get { return "BravoNor"; } }
		public static string companyName { get { return "BravoNor"; } }
		public static string unityVersion { get { return "stand-in"; } }
		/// <summary>
		/// This is fixed at English whatever the machine's language, unlike Unity, which reports
		/// the device's language.
		/// </summary>
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static NetworkReachability internetReachability { get { return Enum.TryParse(Settings.Get("UNITY_REACHABILITY", "ReachableViaLocalAreaNetwork"), out NetworkReachability r) ? r : NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static int targetFrameRate { get; set; } = 60;
		public static bool runInBackground { get; set; }

		/// <summary>Set by Quit; the host ends its frame loop when it sees it.</summary>
		public static bool quitRequested { get; internal set; }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			EngineLoop.Broadcast("OnApplicationQuit");
			quitRequested = true;
		}

		/// <summary>
		/// The exit code is ignored here, while Unity's Quit(int) hands it to the process on exit.
		/// </summary>
		public static void Quit(int exitCode) { Quit(); }
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, object> Values
		{
			get
			{
				var path = FilePath;
				if (values == null || loadedFrom != path)
				{
					loadedFrom = path;
					values = File.Exists(path)
						? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(path)) ?? new Dictionary<string, object>()
						: new Dictionary<string, object>();
				}
				return values;
			}
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			// Each change is written to the file at once, where Unity writes on Save or on quit.
			Save();
		}

		public static void Save() { File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values, Formatting.Indented)); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out var v) && v is long l ? (int)l : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out var v) && (v is double || v is long) ? Convert.ToSingle(v) : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }

		/// <summary>Forgets the values in memory so the next read loads the file again (tests).</summary>
		public static void Reload() { values = null; }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Mouse0 = 323, Mouse1, Mouse2, BackQuote = 96, Menu = 319
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> queued = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		static readonly object gate = new object();

		/// <summary>Presses and releases a key during the next frame (the host's "key" input line).</summary>
		public static void PressKey(KeyCode key) { lock (gate) queued.Add(key); }

		internal static void BeginFrame()
		{
			lock (gate)
			{
				down.Clear();
				down.UnionWith(queued);
				queued.Clear();
			}
		}

		internal static void EndFrame()
		{
			up.Clear();
			up.UnionWith(down);
		}

		internal static void Clear() { lock (gate) { queued.Clear(); down.Clear(); up.Clear(); } }

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		/// <summary>
		/// A key queued by PressKey reads as held and as pressed during one frame only, and as
		/// released during the next frame. Unity keeps GetKey true for as long as the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		/// <summary>
		/// Mouse buttons, named buttons, the pointer position and touches never report anything
		/// here, unlike Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return false; }
		public static bool GetMouseButton(int button) { return false; }
		public static bool GetMouseButtonUp(int button) { return false; }
		public static bool GetButtonDown(string name) { return false; }
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static int touchCount { get { return 0; } }
		public static bool anyKeyDown { get { return down.Count > 0; } }
		public static bool multiTouchEnabled { get; set; }
	}
}
