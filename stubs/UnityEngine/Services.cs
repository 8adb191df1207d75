// Stand-in for UnityEngine's static services: Time, Input (touches, mouse, keys, axes and
// acceleration, all set by the host), Screen, Application, PlayerPrefs (kept in a plain file),
// Debug, SystemInfo, QualitySettings, and the coroutine yield instructions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static partial class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float timeScale = 1;
		public static float timeSinceLevelLoad { get; internal set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float fixedDeltaTime = 0.02f;
		/// <summary>
		/// This stub returns the plain deltaTime, whereas Unity returns a smoothed value.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static int frameCount { get; private set; }
		internal static void Advance(float dt)
		{
			unscaledDeltaTime = dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
			// This stub advances it only by the step the host passes in, whereas Unity reads it
			// from the real clock.
			realtimeSinceStartup += dt;
			frameCount++;
		}
		internal static void Reset()
		{
			deltaTime = time = timeSinceLevelLoad = realtimeSinceStartup = unscaledDeltaTime = 0;
			timeScale = 1; frameCount = 0;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public partial struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		LeftShift, RightShift, LeftControl, RightControl, Mouse0, Mouse1, Mouse2, Menu
	}

	public static partial class Input
	{
		// Host side: what the player's hands are doing this frame.
		public static List<Touch> CurrentTouches = new List<Touch>();
		public static Vector3 MousePosition;
		public static bool[] MouseHeld = new bool[3], MouseDown = new bool[3], MouseUp = new bool[3];
		public static HashSet<string> KeysHeld = new HashSet<string>(), KeysDown = new HashSet<string>(), KeysUp = new HashSet<string>();
		public static Dictionary<string, float> Axes = new Dictionary<string, float>();
		public static Vector3 Acceleration = new Vector3(0, 0, -1);

		public static int touchCount { get { return CurrentTouches.Count; } }
		public static Touch[] touches { get { return CurrentTouches.ToArray(); } }
		public static Touch GetTouch(int i) { return CurrentTouches[i]; }
		public static Vector3 mousePosition { get { return MousePosition; } }
		public static bool GetMouseButton(int b) { return MouseHeld[b]; }
		public static bool GetMouseButtonDown(int b) { return MouseDown[b]; }
		public static bool GetMouseButtonUp(int b) { return MouseUp[b]; }
		public static Vector3 acceleration { get { return Acceleration; } }
		public static bool multiTouchEnabled { get; set; }
		public static float GetAxis(string name) { float v; return Axes.TryGetValue(name, out v) ? v : 0; }
		/// <summary>
		/// This stub keeps only the sign, so an axis set to 0.5 reads 1, whereas Unity returns the
		/// axis's unsmoothed value.
		/// </summary>
		public static float GetAxisRaw(string name) { return Math.Sign(GetAxis(name)); }
		/// <summary>
		/// This stub treats a button name as a key name, whereas Unity looks the name up among the
		/// Input Manager's buttons and throws on an unknown one.
		/// </summary>
		public static bool GetButton(string name) { return KeysHeld.Contains(KeyName(name)); }
		public static bool GetButtonDown(string name) { return KeysDown.Contains(KeyName(name)); }
		public static bool GetKey(string name) { return KeysHeld.Contains(KeyName(name)); }
		public static bool GetKey(KeyCode k) { return KeysHeld.Contains(KeyName(k.ToString())); }
		public static bool GetKeyDown(string name) { return KeysDown.Contains(KeyName(name)); }
		public static bool GetKeyDown(KeyCode k) { return KeysDown.Contains(KeyName(k.ToString())); }
		public static bool GetKeyUp(string name) { return KeysUp.Contains(KeyName(name)); }
		public static bool GetKeyUp(KeyCode k) { return KeysUp.Contains(KeyName(k.ToString())); }
		/// <summary>One spelling for a key: "escape", "Escape" and KeyCode.Escape are the same key.</summary>
		public static string KeyName(string name)
		{
			string n = name.ToLowerInvariant().Replace(" ", "");
			if (n.EndsWith("arrow")) n = n.Substring(0, n.Length - 5);
			if (n.StartsWith("alpha")) n = n.Substring(5);
			return n;
		}

		static GameObject hover, pressed;
		// OnMouseEnter/Over/Exit/Down/Drag/Up/UpAsButton, sent to the collider under the mouse as seen
		// by the main camera.
		internal static void SendMouseEvents()
		{
			Camera cam = Camera.main;
			GameObject hit = null;
			RaycastHit h;
			if (cam && Physics.Raycast(cam.ScreenPointToRay(MousePosition), out h)) hit = h.collider.gameObject;
			if (hover != hit)
			{
				if (hover) hover.SendMessage("OnMouseExit", SendMessageOptions.DontRequireReceiver);
				hover = hit;
				if (hit) hit.SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
			}
			if (hit) hit.SendMessage("OnMouseOver", SendMessageOptions.DontRequireReceiver);
			if (MouseDown[0] && hit) { pressed = hit; hit.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver); }
			if (MouseHeld[0] && pressed) pressed.SendMessage("OnMouseDrag", SendMessageOptions.DontRequireReceiver);
			if (MouseUp[0] && pressed)
			{
				pressed.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
				if (pressed == hit) hit.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
				pressed = null;
			}
		}
		/// <summary>After a frame: presses and releases are over, a touch that began is now held, one that ended is gone.</summary>
		public static void EndFrame()
		{
			for (int i = 0; i < 3; i++) { MouseDown[i] = MouseUp[i] = false; }
			KeysDown.Clear(); KeysUp.Clear();
			CurrentTouches = CurrentTouches.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
				.Select(t => { t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; return t; }).ToList();
		}
		internal static void Reset()
		{
			CurrentTouches.Clear(); MousePosition = Vector3.zero;
			MouseHeld = new bool[3]; MouseDown = new bool[3]; MouseUp = new bool[3];
			KeysHeld.Clear(); KeysDown.Clear(); KeysUp.Clear(); Axes.Clear();
			Acceleration = new Vector3(0, 0, -1); hover = pressed = null;
		}
	}

	public static partial class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static partial class Screen
	{
		public static int width = 1024, height = 768;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		public static bool lockCursor, showCursor = true;
		public static ScreenOrientation orientation;
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }
	public enum SystemLanguage { English, Japanese, Unknown }

	public partial class YieldInstruction { }
	public partial class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float s) { seconds = s; } }
	public partial class WaitForEndOfFrame : YieldInstruction { }
	public partial class WaitForFixedUpdate : YieldInstruction { }
	public partial class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		/// <summary>
		/// This stub reports only 0 or 1, whereas Unity reports fractions while loading.
		/// </summary>
		public float progress { get { return isDone ? 1 : 0; } }
		public bool allowSceneActivation = true;
		public int priority;
	}

	public static partial class Application
	{
		/// <summary>
		/// This stub fixes the platform, whereas Unity reports the one the player runs on.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static SystemLanguage systemLanguage = SystemLanguage.Japanese;
		public static int targetFrameRate = -1;
		public static bool runInBackground;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static bool isLoadingLevel { get { return EngineHost.LastLevelAsked != null && EngineHost.LastLevelAsked != loadedLevelName; } }
		public static int levelCount { get { return EngineHost.Levels.Count; } }
		/// <summary>
		/// This stub gives both paths the working directory, whereas Unity gives them separate
		/// locations.
		/// </summary>
		public static string dataPath { get { return Directory.GetCurrentDirectory(); } }
		public static string persistentDataPath { get { return Directory.GetCurrentDirectory(); } }

		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= EngineHost.Levels.Count) { Debug.LogError("Level " + index + " is not in the build"); return; }
			LoadLevel(EngineHost.Levels[index]);
		}
		public static void LoadLevel(string name) { EngineHost.RequestLevel(name, null); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			EngineHost.RequestLevel(name, op);
			return op;
		}
		public static AsyncOperation LoadLevelAsync(int index) { return LoadLevelAsync(EngineHost.Levels[index]); }
		// Everything is on the device: a level is fully there.
		public static float GetStreamProgressForLevel(string name) { return 1; }
		public static float GetStreamProgressForLevel(int index) { return 1; }
		public static void Quit() { EngineHost.QuitRequested = true; EngineHost.Output("Application.Quit"); }
		public static void OpenURL(string url) { EngineHost.OpenedURLs.Add(url); EngineHost.Output("Application.OpenURL: " + url); }
		public static void CaptureScreenshot(string file) { Renderer.CaptureScreenshot(file); }
	}

	public static partial class SystemInfo
	{
		public static string graphicsDeviceName = "Stand-in renderer";
		public static string deviceModel = "Stand-in device";
		public static string deviceUniqueIdentifier = "0";
	}
	public static partial class QualitySettings { public static int antiAliasing; }

	public static partial class Debug
	{
		public static void Log(object m) { EngineHost.Output("log: " + m); }
		public static void Log(object m, Object context) { Log(m); }
		public static void LogWarning(object m) { EngineHost.Output("warning: " + m); }
		public static void LogError(object m) { EngineHost.Output("error: " + m); }
		/// <summary>
		/// These do nothing in this stub, whereas in Unity they draw in the Scene view or pause the
		/// editor.
		/// </summary>
		public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
		public static void DrawRay(Vector3 a, Vector3 d, Color c) { }
		public static void DrawRay(Vector3 a, Vector3 d) { }
		public static void Break() { }
	}

	/// <summary>Kept in a plain text file, one "kind key value" a line; the host names the file.</summary>
	public static partial class PlayerPrefs
	{
		public static string FilePath = "PlayerPrefs.txt";
		static Dictionary<string, object> values;
		static Dictionary<string, object> Values { get { if (values == null) Reload(); return values; } }

		public static void Reload()
		{
			values = new Dictionary<string, object>();
			if (!File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] p = line.Split('\t');
				if (p.Length < 3) continue;
				string key = Unescape(p[1]), v = Unescape(p[2]);
				if (p[0] == "int") values[key] = int.Parse(v, CultureInfo.InvariantCulture);
				else if (p[0] == "float") values[key] = float.Parse(v, CultureInfo.InvariantCulture);
				else values[key] = v;
			}
		}
		public static void Save()
		{
			if (values == null) return;
			File.WriteAllLines(FilePath, values.OrderBy(kv => kv.Key, StringComparer.Ordinal).Select(kv =>
				(kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + "\t" + Escape(kv.Key) + "\t" +
				Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length) { i++; b.Append(s[i] == 't' ? '\t' : s[i] == 'n' ? '\n' : s[i]); }
				else b.Append(s[i]);
			}
			return b.ToString();
		}
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int d) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : d; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float d) { object v; return Values.TryGetValue(key, out v) && v is float ? (float)v : d; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string d) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : d; }
		public static void SetInt(string key, int v) { Values[key] = v; }
		public static void SetFloat(string key, float v) { Values[key] = v; }
		public static void SetString(string key, string v) { Values[key] = v; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }
		/// <summary>Host side: every key and value, for showing them.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All() { return Values.OrderBy(kv => kv.Key, StringComparer.Ordinal); }
	}
}
