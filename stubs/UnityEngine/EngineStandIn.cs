// Stand-in control class (not Unity API): runs frames and sets what the device reports, for the host and the tests.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineStandIn
	{
		public static readonly List<string> Log = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		public static readonly List<string> OpenedUrls = new List<string>();
		public static bool QuitCalled;
		public static int Frame { get { return Time.frames; } }

		// Hooks for the other stand-ins of this assembly (tween runner, widget state...).
		internal static event Action ResetHooks;
		internal static event Action UpdateHooks;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<SceneLoad> loads = new List<SceneLoad>();
		internal static string activeScene = "";
		internal static float levelLoadTime;
		internal static double timeD, unscaledD;
		static int tick;
		const double Eps = 1e-5;

		class InvokeEntry { public MonoBehaviour owner; public string name; public double due; public float rate; public int tick; }
		class SceneLoad { public string name; public SceneManagement.LoadSceneMode mode; public AsyncOperation op; public int readyFrame; }

		// ---- control ----
		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray()) Kill(g);
			foreach (GameObject g in prefabs.Values) Kill(g);
			objects.Clear(); behaviours.Clear(); routines.Clear(); invokes.Clear(); destroys.Clear();
			prefabs.Clear(); scenes.Clear(); loads.Clear();
			activeScene = ""; levelLoadTime = 0f; timeD = unscaledD = 0; tick = 0;
			Time.Reset(); Input.Reset(); GUI.pressed = null; Random.Reset(); PlayerPrefs.Reset();
			Screen.w = 1080; Screen.h = 1920; Screen.orientation = ScreenOrientation.Portrait;
			Application.plat = RuntimePlatform.Android;
			Application.lang = SystemLanguage.English;
			Application.net = NetworkReachability.ReachableViaLocalAreaNetwork;
			Application.targetFrameRate = -1;
			Log.Clear(); Errors.Clear(); OpenedUrls.Clear(); QuitCalled = false;
			PreviewLabs.PlayerPrefs.DeleteAll(); JinxServer.JinxServerClock.Reset();
			if (ResetHooks != null) ResetHooks();
		}
		// Marks an object tree destroyed without running game code.
		static void Kill(GameObject g)
		{
			foreach (Component c in g.components) c.destroyed = true;
			foreach (Transform t in g.transform.children) Kill(t.go);
			g.destroyed = true;
			g.inScene = false;
		}

		public static void SetScreen(int width, int height) { Screen.w = width; Screen.h = height; }
		public static void SetPlatform(RuntimePlatform p) { Application.plat = p; }
		public static void SetLanguage(SystemLanguage l) { Application.lang = l; }
		public static void SetNetwork(NetworkReachability r) { Application.net = r; }
		public static void SetKey(KeyCode k, bool down) { Input.Press(k, down); }
		public static void SetMouse(int button, bool down, Vector3 pos) { Input.mousePos = pos; Input.Press(KeyCode.Mouse0 + button, down); }
		// The immediate-mode GUI button with this text reports a press during the next frame's OnGUI.
		public static void PressGUIButton(string text) { GUI.pressed = text; }
		public static void RegisterPrefab(string resourcesPath, GameObject prefab)
		{
			prefab.transform.SetParentRaw(null);
			RemoveTree(prefab);
			prefabs[resourcesPath] = prefab;
		}
		// Extra: the full path ("Base Layer.idle.shieldIdle") that Animator.Play of its last name resolves to.
		public static void RegisterAnimatorState(string fullPath)
		{
			Animator.statePaths[fullPath.Substring(fullPath.LastIndexOf('.') + 1)] = fullPath;
		}
		// Extra: a state machine behaviour that the animator's controller attaches to a state (OnStateEnter/Exit on Play).
		public static void AttachStateBehaviour(Animator animator, string stateName, StateMachineBehaviour behaviour)
		{
			List<StateMachineBehaviour> list;
			if (!animator.stateBehaviours.TryGetValue(stateName, out list)) animator.stateBehaviours[stateName] = list = new List<StateMachineBehaviour>();
			list.Add(behaviour);
		}
		public static void RegisterScene(string name, Action build)
		{
			int i = scenes.FindIndex(s => s.Key == name);
			if (i >= 0) scenes[i] = new KeyValuePair<string, Action>(name, build);
			else scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		// ---- frames ----
		public static void Step(int frames = 1, float deltaTime = 1f / 30f)
		{
			for (int f = 0; f < frames; f++) RunFrame(deltaTime);
		}

		static void RunFrame(float dt)
		{
			Time.frames++;
			Time.udt = dt;
			Time.dt = dt * Time.scale;
			timeD += Time.dt; unscaledD += dt;
			Time.t = (float)timeD; Time.unscaledT = (float)unscaledD; Time.realT = (float)unscaledD;
			Input.BeginFrame();
			ProcessLoads(false);

			tick++;
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.started && mb.live && !mb.destroyed) { mb.started = true; Messages.Call(mb, "Start"); }
			// FixedUpdate runs once per frame whenever time is not paused, whatever deltaTime and
			// fixedDeltaTime are. Unity instead runs it as many times as fixed steps fit into the
			// elapsed time.
			if (Time.scale > 0f)
			{
				tick++;
				ForLive("FixedUpdate");
				RunRoutines(1);
			}
			tick++;
			RunInvokes();
			tick++;
			ForLive("Update");
			if (UpdateHooks != null) UpdateHooks();
			tick++;
			RunRoutines(0);
			tick++;
			ForLive("LateUpdate");
			ForLive("OnGUI");
			GUI.pressed = null;
			tick++;
			RunRoutines(2);
			for (int pass = 0; pass < 8 && RunDestroys(); pass++) { }
			ProcessLoads(true);
			Input.EndFrame();
		}

		static void ForLive(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (mb.started && mb.live && !mb.destroyed) Messages.Call(mb, message);
		}

		// ---- registry ----
		internal static List<GameObject> SceneObjects() { return objects; }
		internal static void RegisterTree(GameObject go)
		{
			if (go.inScene) return;
			go.inScene = true;
			objects.Add(go);
			foreach (Component c in go.components)
				if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
			foreach (Transform t in go.transform.children) RegisterTree(t.go);
		}
		static void RemoveTree(GameObject go)
		{
			Unregister(go);
			foreach (Component c in go.components) if (c is MonoBehaviour) behaviours.Remove((MonoBehaviour)c);
			foreach (Transform t in go.transform.children) RemoveTree(t.go);
		}
		internal static void Unregister(GameObject go) { if (go.inScene) { go.inScene = false; objects.Remove(go); } }
		internal static void RegisterBehaviour(MonoBehaviour mb) { behaviours.Add(mb); }
		internal static void UnregisterBehaviour(MonoBehaviour mb) { behaviours.Remove(mb); }
		internal static int RootIndex(GameObject go)
		{
			int i = 0;
			foreach (GameObject g in objects) { if (g == go) return i; if (g.transform.parentRaw == null) i++; }
			return -1;
		}

		internal static void QueueDestroy(Object obj, float delay) { destroys.Add(new KeyValuePair<Object, double>(obj, timeD + delay)); }
		static bool RunDestroys()
		{
			bool any = false;
			foreach (KeyValuePair<Object, double> d in destroys.ToArray())
				if (d.Value <= timeD + Eps)
				{
					destroys.Remove(d);
					any = true;
					if (!d.Key.destroyed) d.Key.DestroyNow();
				}
			return any;
		}

		// ---- coroutines ----
		internal static Coroutine StartRoutine(MonoBehaviour owner, System.Collections.IEnumerator e, string methodName)
		{
			if (owner.go == null || !owner.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.owner = owner; c.root = e; c.methodName = methodName;
			c.stack.Push(e);
			routines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			while (!c.done)
			{
				System.Collections.IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); c.done = true; return; }
				if (c.done) return;
				if (!more)
				{
					c.stack.Pop();
					if (c.stack.Count == 0) { c.done = true; return; }
					continue;
				}
				object y = top.Current;
				if (y is System.Collections.IEnumerator) { c.stack.Push((System.Collections.IEnumerator)y); continue; }
				c.wait = y; c.waitFrame = Time.frames; c.waitTick = tick;
				if (y is WaitForSeconds) c.resumeAt = (float)(timeD + ((WaitForSeconds)y).seconds);
				return;
			}
		}

		// kind 0: after Update; 1: fixed step; 2: end of frame.
		static void RunRoutines(int kind)
		{
			foreach (Coroutine c in routines.ToArray())
			{
				if (c.done || c.owner.destroyed || !c.owner.go.inScene) continue;
				object w = c.wait;
				bool ready;
				if (w is WaitForEndOfFrame) ready = kind == 2 && c.waitTick < tick;
				else if (w is WaitForFixedUpdate) ready = kind == 1 && c.waitFrame < Time.frames;
				else if (kind != 0) ready = false;
				else if (w is WaitForSeconds) ready = c.waitFrame < Time.frames && timeD + Eps >= c.resumeAt;
				else if (w is Coroutine) ready = ((Coroutine)w).done;
				else if (w is AsyncOperation) ready = ((AsyncOperation)w).isDone;
				else ready = c.waitFrame < Time.frames;
				if (ready) Advance(c);
			}
			routines.RemoveAll(c => c.done);
		}

		// what: null (all), IEnumerator, Coroutine or method name.
		internal static void StopCoroutines(MonoBehaviour owner, object what)
		{
			foreach (Coroutine c in routines)
			{
				if (c.owner != (object)owner || c.done) continue;
				if (what == null || what == c || what == c.root || (what is string && (string)what == c.methodName))
					c.done = true;
			}
		}

		// ---- invoke ----
		internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate)
		{
			InvokeEntry e = new InvokeEntry();
			e.owner = owner; e.name = name; e.due = timeD + time; e.rate = rate; e.tick = tick;
			invokes.Add(e);
		}
		internal static void CancelInvokes(MonoBehaviour owner, string name)
		{
			invokes.RemoveAll(e => e.owner == (object)owner && (name == null || e.name == name));
		}
		internal static bool IsInvoking(MonoBehaviour owner, string name)
		{
			return invokes.Exists(e => e.owner == (object)owner && (name == null || e.name == name));
		}
		static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (e.owner.destroyed) { invokes.Remove(e); continue; }
				if (e.tick >= tick || timeD + Eps < e.due || !invokes.Contains(e)) continue;
				if (e.rate < 0f) invokes.Remove(e);
				else e.due = e.rate > 0f ? e.due + e.rate : timeD + Eps * 2;
				if (!Messages.Call(e.owner, e.name)) Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.name + " couldn't be called.");
			}
		}

		// ---- scenes ----
		internal static SceneManagement.Scene SceneOf(GameObject go)
		{
			if (go.transform.root.go.keepOnLoad) return new SceneManagement.Scene("DontDestroyOnLoad", -1);
			return go.inScene ? ActiveScene() : new SceneManagement.Scene(null, -1);
		}
		internal static SceneManagement.Scene ActiveScene()
		{
			return new SceneManagement.Scene(activeScene, scenes.FindIndex(s => s.Key == activeScene));
		}
		internal static string SceneName(int index) { return index >= 0 && index < scenes.Count ? scenes[index].Key : null; }
		internal static int SceneCount { get { return scenes.Count; } }

		internal static AsyncOperation RequestLoad(string name, SceneManagement.LoadSceneMode mode, bool async)
		{
			SceneLoad l = new SceneLoad();
			l.name = name; l.mode = mode;
			l.readyFrame = async ? Time.frames + 1 : 0;
			if (async) l.op = new AsyncOperation();
			loads.Add(l);
			return l.op;
		}

		// Sync loads run at the next frame boundary; async loads at the end of a later frame, once activation is allowed.
		static void ProcessLoads(bool endOfFrame)
		{
			foreach (SceneLoad l in loads.ToArray())
			{
				if (l.op != null)
				{
					if (!endOfFrame || Time.frames < l.readyFrame) continue;
					if (!l.op.allowSceneActivation) { l.op.progressValue = 0.9f; continue; }
				}
				loads.Remove(l);
				LoadNow(l.name, l.mode);
				if (l.op != null) { l.op.progressValue = 1f; l.op.done = true; }
			}
		}

		static void LoadNow(string name, SceneManagement.LoadSceneMode mode)
		{
			if (mode == SceneManagement.LoadSceneMode.Single)
			{
				foreach (GameObject g in objects.ToArray())
					if (!g.destroyed && g.transform.parentRaw == null && !g.keepOnLoad) g.DestroyNow();
				activeScene = name;
				levelLoadTime = Time.t;
			}
			int i = scenes.FindIndex(s => s.Key == name);
			if (i >= 0 && scenes[i].Value != null) scenes[i].Value();
		}
	}
}
