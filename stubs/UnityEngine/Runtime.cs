// Stand-in for Unity's runtime services: Time (fixed 1/30 s frames, no wall clock), Input (fed by the
// host), Screen, Application, Debug, PlayerPrefs (one file, path from ZOMBIE_PREFS), SystemInfo (this
// machine), Random (seedable) and QualitySettings. The Android and WWW classes never succeed here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, realtimeSinceStartup, timeScale = 1f;
		public static int frameCount;
		internal static void Reset() { time = deltaTime = realtimeSinceStartup = 0; timeScale = 1f; frameCount = 0; }
		internal static void Advance()
		{
			frameCount++;
			deltaTime = Engine.FrameTime * timeScale;
			time += deltaTime;
			realtimeSinceStartup += Engine.FrameTime;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None = 0, Escape = 27 }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		// what the host sets for the next frame
		public static bool nextMouseHeld;
		public static Vector2 nextMousePosition;
		public static Touch[] nextTouches = new Touch[0];
		public static bool nextEscape;

		static bool held, wasHeld, escape;
		static Vector2 mouse;
		static Touch[] current = new Touch[0];

		internal static void Reset() { nextMouseHeld = held = wasHeld = escape = nextEscape = false; nextTouches = current = new Touch[0]; }
		internal static void BeginFrame()
		{
			wasHeld = held;
			held = nextMouseHeld;
			mouse = nextMousePosition;
			current = nextTouches;
			escape = nextEscape;
			nextEscape = false;
		}
		public static Vector3 mousePosition { get { return mouse; } }
		/// <summary>
		/// Only the left button (0) is tracked, so any other button reads as never pressed, unlike
		/// Unity.
		/// </summary>
		public static bool GetMouseButton(int b) { return b == 0 && held; }
		public static bool GetMouseButtonDown(int b) { return b == 0 && held && !wasHeld; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && !held && wasHeld; }
		public static int touchCount { get { return current.Length; } }
		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		/// <summary>
		/// Only Escape is reported, so every other key reads as never released.
		/// </summary>
		public static bool GetKeyUp(KeyCode key) { return key == KeyCode.Escape && escape; }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static float dpi { get { return 0f; } }
	}

	public enum SystemLanguage { English, French, Italian, German, Spanish, Unknown }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	public static class Application
	{
		public static int targetFrameRate;
		public static bool genuineCheckAvailable { get { return true; } }
		/// <summary>
		/// Reports the build as not genuine, while Unity gives true for an unmodified build.
		/// </summary>
		public static bool genuine { get { return false; } }
		public static string dataPath { get { return AppContext.BaseDirectory; } }
		public static string persistentDataPath { get { return Path.GetDirectoryName(PlayerPrefs.FilePath); } }
		public static string temporaryCachePath { get { return Path.GetTempPath(); } }
		public static string unityVersion { get { return "4.x stand-in"; } }
		public static bool HasProLicense() { return false; }
		/// <summary>
		/// Always NotReachable, whatever the machine's network state.
		/// </summary>
		public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = (Environment.GetEnvironmentVariable("LANG") ?? "en").ToLowerInvariant();
				if (lang.StartsWith("fr")) return SystemLanguage.French;
				if (lang.StartsWith("it")) return SystemLanguage.Italian;
				if (lang.StartsWith("de")) return SystemLanguage.German;
				if (lang.StartsWith("es")) return SystemLanguage.Spanish;
				return SystemLanguage.English;
			}
		}
		public static void LoadLevel(string name) { Engine.QueueLevel(name); }
		public static void Quit() { Engine.quitRequested = true; }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.log(Convert.ToString(message)); }
		public static void LogError(object message) { Engine.log("error: " + message); }
		public static void LogException(Exception e) { Engine.log("exception: " + e.Message); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		public static string FilePath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("ZOMBIE_PREFS");
				if (string.IsNullOrEmpty(p))
					p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZombieAwakening", "prefs.txt");
				return p;
			}
		}
		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
						foreach (string line in File.ReadAllLines(FilePath))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
				}
				return values;
			}
		}
		// forget what was read, so that the file is read again (a new start of the game)
		public static void Reload() { values = null; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static string GetString(string key) { string v; return Values.TryGetValue(key, out v) ? v : ""; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void DeleteAll() { Values.Clear(); }
		public static void Save()
		{
			// Writes the whole table to the file only when called, while Unity also writes
			// PlayerPrefs by itself when the application quits.
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in Values) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(FilePath, lines);
		}
	}

	public static class SystemInfo
	{
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }
		public static string deviceUniqueIdentifier
		{
			get
			{
				string id = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
				byte[] h = MD5.HashData(Encoding.UTF8.GetBytes(id));
				return Convert.ToHexString(h).ToLowerInvariant();
			}
		}
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		public static string deviceModel { get { return Environment.OSVersion.Platform.ToString(); } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string processorType { get { return System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString(); } }
		public static string graphicsDeviceName { get { return "none"; } }
		public static int graphicsMemorySize { get { return 0; } }
		public static int graphicsPixelFillrate { get { return 0; } }
		public static int graphicsShaderLevel { get { return 0; } }
		public static int supportedRenderTargetCount { get { return 0; } }
		public static bool supportsComputeShaders { get { return false; } }
		public static bool supportsImageEffects { get { return false; } }
		public static bool supportsRenderTextures { get { return false; } }
		public static bool supportsShadows { get { return false; } }
		public static bool supportsStencil { get { return false; } }
		public static bool supportsVertexPrograms { get { return false; } }
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 0 at load, so every run gives the same sequence until InitState is called,
		/// whereas Unity seeds from the clock.
		/// </summary>
		static System.Random rng = new System.Random(0);
		public static void InitState(int seed) { rng = new System.Random(seed); }
		public static float value { get { return (float)rng.NextDouble(); } }
		/// <summary>
		/// NextDouble stays below 1, so max is never returned, while Unity's float Range can return
		/// max itself.
		/// </summary>
		public static float Range(float min, float max) { return min + (max - min) * value; }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		public static Vector3 onUnitSphere
		{
			get { Vector3 v; do { v = insideUnitSphere; } while (v.magnitude < 1e-3f); return v.normalized; }
		}
		public static Vector3 insideUnitSphere
		{
			get { Vector3 v; do { v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); } while (v.magnitude > 1); return v; }
		}
	}

	public static class QualitySettings
	{
		/// <summary>
		/// Does nothing, so the quality level is not changed.
		/// </summary>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { }
	}

	// no Java VM here: every Android call fails
	public class AndroidJavaObject
	{
		public AndroidJavaObject(string className) { throw new InvalidOperationException("AndroidJavaObject: no Android runtime here"); }
		public T Call<T>(string method, params object[] args) { throw new InvalidOperationException("no Android runtime here"); }
		public T Get<T>(string field) { throw new InvalidOperationException("no Android runtime here"); }
		public T GetStatic<T>(string field) { throw new InvalidOperationException("no Android runtime here"); }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	// no network here: a request never completes
	public class WWW
	{
		public WWW(string url) { }
		public byte[] bytes { get { return new byte[0]; } }
		public int size { get { return 0; } }
	}
}
