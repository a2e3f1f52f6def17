// Stand-in for the Unity engine (not rebuilt): time, input from the host, the application and its
// scene loading, PlayerPrefs kept in a file, the log, and a physics query that only reports the
// object the host says was touched.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine.Hosting;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale = 1f;
		internal static void Advance(float step)
		{
			deltaTime = step * timeScale;
			time += deltaTime;
			realtimeSinceStartup += step;
		}
		internal static void Reset() { deltaTime = 0; time = 0; realtimeSinceStartup = 0; timeScale = 1f; }
	}

	public enum KeyCode { Escape }

	/// <summary>One finger, as the host reports it: touch, move, release.</summary>
	public static class Input
	{
		static bool down, held, up;
		public static Vector3 mousePosition { get; private set; }
		public static bool multiTouchEnabled;
		internal static GameObject touched;
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		public static bool GetKeyUp(KeyCode key) => false;

		public static void Touch(GameObject target, float x, float y) { touched = target; mousePosition = new Vector3(x, y, 0); down = held = true; }
		public static void Move(float x, float y) => mousePosition = new Vector3(x, y, 0);
		public static void Release() { held = false; up = true; }
		internal static void EndFrame() { down = false; if (up) touched = null; up = false; }
		internal static void Reset() { down = held = up = false; touched = null; mousePosition = Vector3.zero; }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum SystemLanguage { Japanese, English }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel => new List<string>(Engine.scenes.Keys).IndexOf(loadedLevelName);
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static SystemLanguage systemLanguage = SystemLanguage.Japanese;
		public static string persistentDataPath => Path.GetDirectoryName(PlayerPrefs.FilePath);
		/// <summary>The addresses handed to the device's browser or mailer, in order.</summary>
		public static readonly List<string> openedURLs = new List<string>();
		public static void LoadLevel(string name) => Engine.pendingLevel = name;
		public static void OpenURL(string url) { openedURLs.Add(url); Debug.Log("OpenURL " + url); }
		public static void Quit() => Debug.Log("Application.Quit");
		public static void CaptureScreenshot(string file) => Debug.Log("CaptureScreenshot " + file);
		internal static void Reset() { loadedLevelName = ""; openedURLs.Clear(); }
	}

	/// <summary>Save data in a file: BAKUROBO_PREFS, else ~/.bakurobo-prefs.json; loaded on first use.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values;
		static bool hooked;
		internal static string FilePath => Environment.GetEnvironmentVariable("BAKUROBO_PREFS") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".bakurobo-prefs.json");

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (values != null) return values;
				values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) : new Dictionary<string, JsonElement>();
				if (!hooked) { hooked = true; AppDomain.CurrentDomain.ProcessExit += (s, e) => { if (values != null) Save(); }; }
				return values;
			}
		}
		internal static void Reload() => values = null;

		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static void DeleteKey(string key) => Values.Remove(key);
		public static void SetInt(string key, int value) => Values[key] = JsonSerializer.SerializeToElement(value);
		public static void SetString(string key, string value) => Values[key] = JsonSerializer.SerializeToElement(value);
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
		public static void Save()
		{
			string dir = Path.GetDirectoryName(FilePath);
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}
	}

	public static class Debug
	{
		public static bool isDebugBuild => false;
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
		public static void LogException(Exception e)
		{
			string at = e.StackTrace?.Split('\n')[0].Trim() ?? "";
			Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " " + at);
		}
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 1136;
	}

	public static class SystemInfo
	{
		public static string deviceModel => "BakuRoboHost";
		public static string operatingSystem => Environment.OSVersion.ToString();
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform => collider?.transform;
	}

	/// <summary>No physics is simulated: a ray from the screen hits the object the host touched, and nothing else.</summary>
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			if (!ray.fromScreen || Input.touched == null || !Input.touched.activeInHierarchy) return false;
			hit.collider = Input.touched.GetComponent<Collider>() ?? Input.touched.AddComponent<Collider>();
			return true;
		}
		/// <summary>A ray from a point in the scene hits the nearest collider it enters: each one a unit box at its object's position and scale
		/// (the root clones of art placeholders, the blocks and robots set on a stage, carry their art's collider).</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			GameObject best = null;
			foreach (GameObject g in Engine.AllObjects())
			{
				if (!g.activeInHierarchy || g.asset) continue;
				Collider c = g.components.OfType<Collider>().FirstOrDefault();
				if (c == null ? !(g.blankOnDemand && g.transform.parent == null) : !c.enabled) continue;
				Vector3 p = g.transform.position, h = g.transform.lossyScale * 0.5f;
				float near = 0, far = distance;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					float o = origin[i] - p[i], e = Mathf.Abs(h[i]);
					if (d[i] == 0) { if (Mathf.Abs(o) > e) near = far + 1; continue; }
					float t1 = (-e - o) / d[i], t2 = (e - o) / d[i];
					near = Mathf.Max(near, Mathf.Min(t1, t2));
					far = Mathf.Min(far, Mathf.Max(t1, t2));
				}
				bool inside = Mathf.Abs(origin.x - p.x) <= Mathf.Abs(h.x) && Mathf.Abs(origin.y - p.y) <= Mathf.Abs(h.y) && Mathf.Abs(origin.z - p.z) <= Mathf.Abs(h.z);
				if (inside || near > far || (best != null && near >= hit.distance)) continue;
				best = g;
				hit.distance = near;
			}
			if (best != null) hit.collider = best.components.OfType<Collider>().FirstOrDefault() ?? best.AddComponent<Collider>();
			return best != null;
		}
		public static RaycastHit[] RaycastAll(Ray ray) => Raycast(ray, out RaycastHit h, float.MaxValue) ? new[] { h } : new RaycastHit[0];
		/// <summary>The colliders whose objects stand within the radius (a geometric query, no simulation).</summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			var list = new List<Collider>();
			foreach (GameObject g in Engine.AllObjects())
				if (g.activeInHierarchy && Vector3.Distance(g.transform.position, position) <= radius)
					foreach (Component c in g.GetComponents(typeof(Collider))) if (((Collider)c).enabled) list.Add((Collider)c);
			return list.ToArray();
		}
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore) { }
	}
}

namespace UnityEngine
{
	public class GUISkin { public Font font; }

	/// <summary>Immediate-mode GUI: nothing is drawn; a button is pressed when the host's touch lands in its rectangle.</summary>
	public static class GUI
	{
		public static GUISkin skin { get; } = new GUISkin();
		public static Color color = Color.white;
		public static bool Button(Rect r, string text)
		{
			if (!Input.GetMouseButtonDown(0)) return false;
			Vector3 p = Input.mousePosition;
			float y = Screen.height - p.y;
			return p.x >= r.x && p.x < r.x + r.width && y >= r.y && y < r.y + r.height;
		}
		/// <summary>The labels the last OnGUI calls drew, with the object whose script drew each (the host's dump prints them); a text drawn again over itself (an outline) shows once.</summary>
		public static readonly List<(GameObject by, string text)> drawn = new List<(GameObject, string)>();
		internal static GameObject drawing;
		public static void Label(Rect r, string text) { if (!drawn.Contains((drawing, text))) drawn.Add((drawing, text)); }
	}
}
