// Stand-in for Unity's runtime services (UnityEngine): Time, Debug, Input, Application,
// PlayerPrefs (a file), attributes and the plain settings classes the scripts read or set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;
		internal static void Advance(float dt)
		{
			frameCount++;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}
		internal static void Reset() { deltaTime = time = 0; frameCount = 0; timeScale = 1f; }
	}

	public static class Debug
	{
		/// <summary>Where log lines go; the start prints them.</summary>
		public static Action<string> logger = Console.WriteLine;
		public static void Log(object message) { logger("" + message); }
		public static void LogError(object message) { logger("Error: " + message); }
		public static void LogException(Exception e) { logger("Exception: " + e); }
		/// <summary>
		/// Draws nothing, where Unity draws the ray as a line in the editor's Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public enum KeyCode { None, Escape, Space, J, O, P, Q, R, X, Z, Mouse0 }

	/// <summary>Input as the host sets it: keys down for one frame (Mouse0 is the click), axes that keep their value; the mouse at the screen's centre.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		public static void PressKey(KeyCode key) { down.Add(key); }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		/// <summary>
		/// Gives true only in the frame the key is pressed, the same as GetKeyDown, while Unity's
		/// GetKey stays true in every frame the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return down.Contains(key); }
		/// <summary>
		/// An axis that was never set gives 0 here, where Unity throws an ArgumentException for an
		/// axis not set up in its input settings.
		/// </summary>
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0f; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down.Contains(KeyCode.Mouse0); }
		internal static void EndOfFrame() { down.Clear(); }
		internal static void Reset() { EndOfFrame(); axes.Clear(); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }
	public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer }

	public static class Application
	{
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string identifier = "com.game.city";
		public static string lastOpenedURL;
		public static int loadedLevel { get { return SceneManagement.SceneManager.GetActiveScene().buildIndex; } }
		public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
		/// <summary>
		/// Only records and logs the URL, while Unity opens it with the system's handler, such as
		/// the browser.
		/// </summary>
		public static void OpenURL(string url) { lastOpenedURL = url; Debug.Log("OpenURL " + url); }
		public static void Quit()
		{
			PlayerPrefs.Save();
			EngineHost.quitRequested = true;
		}
	}

	/// <summary>Kept in memory, written to the file that UNITY_PLAYERPREFS names on Save, read at the first use.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					string path = FilePath;
					if (path != null && File.Exists(path))
						foreach (string line in File.ReadAllLines(path))
						{
							string[] p = line.Split('\t');
							if (p.Length == 3)
								values[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? int.Parse(p[2]) : p[0] == "f" ? (object)float.Parse(p[2], System.Globalization.CultureInfo.InvariantCulture) : Uri.UnescapeDataString(p[2]);
						}
				}
				return values;
			}
		}
		static string FilePath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
				return string.IsNullOrEmpty(path) ? null : path;
			}
		}
		/// <summary>Drops what is in memory, so the next use reads the file again.</summary>
		public static void Reload() { values = null; }
		public static void Save()
		{
			string path = FilePath;
			if (path == null) return;
			File.WriteAllLines(path, Values.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t" +
				(kv.Value is float ? ((float)kv.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value is string ? Uri.EscapeDataString((string)kv.Value) : kv.Value.ToString())));
		}
		public static int GetInt(string key, int defaultValue = 0) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { object v; return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }
	}

	public static class SystemInfo
	{
		public static int systemMemorySize = 4096;
	}

	public static class QualitySettings
	{
		static int level = 2;
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
		public static int GetQualityLevel() { return level; }
	}

	public static class Screen
	{
		public static int sleepTimeout;
		public static int width = 1280, height = 720;
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public static class RenderSettings
	{
		public static bool fog;
	}

	/// <summary>No server: every setting answers its default.</summary>
	public static class RemoteSettings
	{
		public static int GetInt(string key, int defaultValue = 0) { return defaultValue; }
		public static bool GetBool(string key, bool defaultValue = false) { return defaultValue; }
	}

	/// <summary>A real ICMP ping, done in the background; isDone and time as Unity's.</summary>
	public sealed class Ping
	{
		volatile bool isDoneValue;
		volatile int timeValue = -1;
		public Ping(string address)
		{
			System.Threading.Tasks.Task.Run(() =>
			{
				try
				{
					var reply = new System.Net.NetworkInformation.Ping().Send(address, 2000);
					if (reply.Status == System.Net.NetworkInformation.IPStatus.Success)
						timeValue = (int)reply.RoundtripTime;
				}
				catch (Exception) { }
				isDoneValue = true;
			});
		}
		public bool isDone { get { return isDoneValue; } }
		public int time { get { return timeValue; } }
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		/// <summary>
		/// Takes one type, where Unity's RequireComponent also has constructors for two and three
		/// types, filling m_Type1 and m_Type2.
		/// </summary>
		public RequireComponent(Type t) { m_Type0 = t; }
	}
}
