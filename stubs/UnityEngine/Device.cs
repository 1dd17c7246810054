// Stand-in for UnityEngine Time, Screen, Application, Input, Debug, GUI: values set by EngineStandIn.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Time, screen, platform, input, logging and GUI values come from static fields that
	/// EngineStandIn sets and advances each frame. Presses queued by Press become down or up only
	/// at the next BeginFrame, and Debug output also goes into EngineStandIn's lists.
	/// </summary>
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }
	public enum SystemLanguage
	{
		Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7, Danish = 8, Dutch = 9,
		English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15, Greek = 16, Hebrew = 17, Hungarian = 18,
		Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26,
		Polish = 27, Portuguese = 28, Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34,
		Swedish = 35, Thai = 36, Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42
	}

	public static class Time
	{
		internal static float t, unscaledT, realT, dt, udt, scale = 1f;
		internal static int frames;
		public static float time { get { return t; } }
		public static float deltaTime { get { return dt; } }
		public static float unscaledTime { get { return unscaledT; } }
		public static float unscaledDeltaTime { get { return udt; } }
		public static float realtimeSinceStartup { get { return realT; } }
		public static float timeSinceLevelLoad { get { return t - EngineStandIn.levelLoadTime; } }
		public static int frameCount { get { return frames; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		/// <summary>
		/// Returns the same value as time, whereas Unity reports the time at which the latest
		/// FixedUpdate started.
		/// </summary>
		public static float fixedTime { get { return t; } }
		public static float timeScale
		{
			get { return scale; }
			set { if (value < 0f) throw new ArgumentException("Time.timeScale can't be negative"); scale = value; }
		}
		internal static void Reset() { t = unscaledT = realT = dt = udt = 0f; scale = 1f; frames = 0; fixedDeltaTime = 0.02f; }
	}

	public static class Screen
	{
		internal static int w = 1080, h = 1920;
		public static int width { get { return w; } }
		public static int height { get { return h; } }
		/// <summary>
		/// Always 420 in this stub, unlike Unity, which reports the device's own dpi.
		/// </summary>
		public static float dpi { get { return 420f; } }
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
		public static int sleepTimeout { get; set; }
		/// <summary>
		/// The fullscreen argument is ignored here.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) { w = width; h = height; }
	}

	public static class Application
	{
		internal static RuntimePlatform plat = RuntimePlatform.Android;
		internal static SystemLanguage lang = SystemLanguage.English;
		internal static NetworkReachability net = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static RuntimePlatform platform { get { return plat; } }
		public static SystemLanguage systemLanguage { get { return lang; } }
		public static NetworkReachability internetReachability { get { return net; } }
		public static bool isMobilePlatform { get { return plat == RuntimePlatform.Android || plat == RuntimePlatform.IPhonePlayer; } }
		/// <summary>
		/// isEditor is always false and isPlaying always true here, whereas Unity reports the real
		/// run state.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		/// <summary>
		/// Both paths are folders under the program's base directory, created on each read, not the
		/// platform locations Unity returns.
		/// </summary>
		public static string persistentDataPath
		{
			get { string p = Path.Combine(AppContext.BaseDirectory, "persistent"); Directory.CreateDirectory(p); return p; }
		}
		public static string temporaryCachePath
		{
			get { string p = Path.Combine(AppContext.BaseDirectory, "cache"); Directory.CreateDirectory(p); return p; }
		}
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
		/// <summary>
		/// Fixed strings here, where Unity reads them from the player settings.
		/// </summary>
		public static string version { get { return "1.0"; } }
		public static string identifier { get { return "com.standin.game"; } }
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }
		public static void Quit() { EngineStandIn.QuitCalled = true; }
		public static void OpenURL(string url) { EngineStandIn.OpenedUrls.Add(url); }

		[Obsolete] public static string loadedLevelName { get { return SceneManagement.SceneManager.GetActiveScene().name; } }
		[Obsolete] public static int loadedLevel { get { return SceneManagement.SceneManager.GetActiveScene().buildIndex; } }
		[Obsolete] public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
		[Obsolete] public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
		[Obsolete] public static AsyncOperation LoadLevelAsync(string name) { return SceneManagement.SceneManager.LoadSceneAsync(name); }
		[Obsolete] public static AsyncOperation LoadLevelAdditiveAsync(string name)
		{
			return SceneManagement.SceneManager.LoadSceneAsync(name, SceneManagement.LoadSceneMode.Additive);
		}
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306,
		Mouse0 = 323, Mouse1 = 324, Mouse2 = 325, Menu = 319
	}
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
		public int tapCount { get; set; }
	}

	public static class Input
	{
		// A press is "down" only during the first frame that sees it.
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> pendingDown = new HashSet<KeyCode>(), pendingUp = new HashSet<KeyCode>();
		internal static Vector3 mousePos, lastMousePos;
		public static Vector3 mousePosition { get { return mousePos; } }
		public static bool anyKey { get { return held.Count > 0; } }
		public static bool anyKeyDown { get { return down.Count > 0; } }
		public static bool multiTouchEnabled { get; set; }

		internal static void Press(KeyCode k, bool isDown)
		{
			if (isDown) { if (held.Add(k)) pendingDown.Add(k); }
			else if (held.Remove(k)) pendingUp.Add(k);
		}
		internal static void BeginFrame()
		{
			down.Clear(); up.Clear();
			down.UnionWith(pendingDown); up.UnionWith(pendingUp);
			pendingDown.Clear(); pendingUp.Clear();
		}
		internal static void EndFrame() { lastMousePos = mousePos; }
		internal static void Reset()
		{
			held.Clear(); down.Clear(); up.Clear(); pendingDown.Clear(); pendingUp.Clear();
			mousePos = lastMousePos = Vector3.zero;
		}

		/// <summary>
		/// Accepts only these names, single letters and digits, so other names Unity knows, such as
		/// "left shift", throw here.
		/// </summary>
		static KeyCode Parse(string name)
		{
			switch (name)
			{
				case "space": return KeyCode.Space;
				case "escape": return KeyCode.Escape;
				case "return": case "enter": return KeyCode.Return;
				case "backspace": return KeyCode.Backspace;
				case "tab": return KeyCode.Tab;
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
			}
			if (name.Length == 1 && name[0] >= 'a' && name[0] <= 'z') return (KeyCode)name[0];
			if (name.Length == 1 && name[0] >= '0' && name[0] <= '9') return (KeyCode)name[0];
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}
		public static bool GetKey(KeyCode k) { return held.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return up.Contains(k); }
		public static bool GetKey(string name) { return GetKey(Parse(name)); }
		public static bool GetKeyDown(string name) { return GetKeyDown(Parse(name)); }
		public static bool GetKeyUp(string name) { return GetKeyUp(Parse(name)); }
		public static bool GetMouseButton(int b) { return GetKey(KeyCode.Mouse0 + b); }
		public static bool GetMouseButtonDown(int b) { return GetKeyDown(KeyCode.Mouse0 + b); }
		public static bool GetMouseButtonUp(int b) { return GetKeyUp(KeyCode.Mouse0 + b); }
		/// <summary>
		/// Gives an unsmoothed -1, 0 or 1 from the arrow keys and 0 for an unknown axis, where
		/// Unity smooths the value and throws for an axis that is not set up.
		/// </summary>
		public static float GetAxis(string axis)
		{
			switch (axis)
			{
				case "Horizontal": return (GetKey(KeyCode.RightArrow) ? 1f : 0f) - (GetKey(KeyCode.LeftArrow) ? 1f : 0f);
				case "Vertical": return (GetKey(KeyCode.UpArrow) ? 1f : 0f) - (GetKey(KeyCode.DownArrow) ? 1f : 0f);
				case "Mouse X": return mousePos.x - lastMousePos.x;
				case "Mouse Y": return mousePos.y - lastMousePos.y;
			}
			return 0f;
		}
		public static float GetAxisRaw(string axis) { return GetAxis(axis); }

		// The first mouse button stands for one finger.
		public static int touchCount { get { return GetMouseButton(0) || GetMouseButtonUp(0) ? 1 : 0; } }
		public static Touch GetTouch(int index)
		{
			if (index >= touchCount) throw new ArgumentException("Index out of bounds.");
			Touch t = new Touch();
			t.position = mousePos;
			t.deltaPosition = mousePos - lastMousePos;
			t.tapCount = 1;
			t.phase = GetMouseButtonDown(0) ? TouchPhase.Began : GetMouseButtonUp(0) ? TouchPhase.Ended
				: mousePos != lastMousePos ? TouchPhase.Moved : TouchPhase.Stationary;
			return t;
		}
		public static Touch[] touches
		{
			get { Touch[] r = new Touch[touchCount]; for (int i = 0; i < r.Length; i++) r[i] = GetTouch(i); return r; }
		}
	}

	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public static class Debug
	{
		public static bool isDebugBuild { get { return true; } }
		static void Write(LogType type, object message)
		{
			string text = message == null ? "Null" : message.ToString();
			EngineStandIn.Log.Add(text);
			if (type == LogType.Error || type == LogType.Exception || type == LogType.Assert) EngineStandIn.Errors.Add(text);
			Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
		}
		public static void Log(object message) { Write(LogType.Log, message); }
		public static void Log(object message, Object context) { Write(LogType.Log, message); }
		public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
		public static void LogWarning(object message) { Write(LogType.Warning, message); }
		public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
		public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args)); }
		public static void LogError(object message) { Write(LogType.Error, message); }
		public static void LogError(object message, Object context) { Write(LogType.Error, message); }
		public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
		public static void LogException(Exception e) { Write(LogType.Exception, e); }
		public static void LogException(Exception e, Object context) { Write(LogType.Exception, e); }
		public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed"); }
		public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	// Immediate-mode GUI draws nothing here; a button is pressed only in the frame after EngineStandIn.PressGUIButton named its text.
	public static class GUI
	{
		internal static string pressed;
		public static bool Button(Rect position, string text) { return text == pressed; }
		public static void Label(Rect position, string text) { }
	}
}
