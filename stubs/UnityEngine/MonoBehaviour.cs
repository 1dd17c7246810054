// Stand-in for UnityEngine.MonoBehaviour: lifecycle messages by name, coroutines, Invoke timers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, live;

		/// <summary>
		/// Stored only; nothing here reads it, whereas in Unity setting it to false skips the
		/// GUILayout pass for OnGUI.
		/// </summary>
		public bool useGUILayout { get; set; }

		internal override void ResetForClone(GameObject owner)
		{
			base.ResetForClone(owner);
			awoken = started = live = false;
		}

		// Awake once, then OnEnable when enabled; called when the object is (or becomes) active in hierarchy.
		internal void Activate()
		{
			if (!awoken)
			{
				awoken = true;
				Messages.Call(this, "Awake");
				if (destroyed || !go.activeInHierarchy) return;
			}
			if (enabledFlag && !live)
			{
				live = true;
				Messages.Call(this, "OnEnable");
			}
		}
		internal void Deactivate()
		{
			if (live)
			{
				live = false;
				Messages.Call(this, "OnDisable");
			}
			EngineStandIn.StopCoroutines(this, null);
		}
		internal void Destroyed()
		{
			if (awoken) Messages.Call(this, "OnDestroy");
			EngineStandIn.StopCoroutines(this, null);
			EngineStandIn.CancelInvokes(this, null);
			EngineStandIn.UnregisterBehaviour(this);
		}
		internal override void EnabledChanged()
		{
			if (go == null || !awoken || !go.activeInHierarchy) return;
			if (enabledFlag && !live) { live = true; Messages.Call(this, "OnEnable"); }
			else if (!enabledFlag && live) { live = false; Messages.Call(this, "OnDisable"); }
		}

		// ---- coroutines ----
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			return EngineStandIn.StartRoutine(this, routine, null);
		}
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Messages.Find(GetType(), methodName, value != null ? 1 : 0);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length == 1 && value == null && ps[0].ParameterType.IsValueType) value = Activator.CreateInstance(ps[0].ParameterType);
			IEnumerator e;
			try { e = (IEnumerator)m.Invoke(this, ps.Length == 1 ? new object[] { value } : null); }
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); return null; }
			return EngineStandIn.StartRoutine(this, e, methodName);
		}
		[Obsolete] public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
		public void StopCoroutine(IEnumerator routine) { EngineStandIn.StopCoroutines(this, routine); }
		public void StopCoroutine(Coroutine routine) { EngineStandIn.StopCoroutines(this, routine); }
		public void StopCoroutine(string methodName) { EngineStandIn.StopCoroutines(this, methodName); }
		public void StopAllCoroutines() { EngineStandIn.StopCoroutines(this, null); }

		// ---- invoke ----
		public void Invoke(string methodName, float time) { EngineStandIn.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineStandIn.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { EngineStandIn.CancelInvokes(this, null); }
		public void CancelInvoke(string methodName) { EngineStandIn.CancelInvokes(this, methodName); }
		public bool IsInvoking() { return EngineStandIn.IsInvoking(this, null); }
		public bool IsInvoking(string methodName) { return EngineStandIn.IsInvoking(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	// Message methods found by name (any visibility, base classes too), as the engine does.
	internal static class Messages
	{
		static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

		internal static MethodInfo Find(Type type, string name, int preferredArgs)
		{
			var key = (type, name, preferredArgs);
			MethodInfo found;
			if (cache.TryGetValue(key, out found)) return found;
			MethodInfo fallback = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (n == preferredArgs) { found = m; break; }
					if (n <= 1 && fallback == null) fallback = m;
				}
			found = found ?? fallback;
			cache[key] = found;
			return found;
		}

		// Calls the method (with the value if it takes one); an IEnumerator result runs as a coroutine.
		internal static bool Call(Component target, string name, object value = null, bool hasValue = false)
		{
			MethodInfo m = Find(target.GetType(), name, hasValue ? 1 : 0);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
			{
				object v = value;
				if (v == null && ps[0].ParameterType.IsValueType) v = Activator.CreateInstance(ps[0].ParameterType);
				args = new object[] { v };
			}
			try
			{
				object r = m.Invoke(target, args);
				IEnumerator e = r as IEnumerator;
				MonoBehaviour mb = target as MonoBehaviour;
				if (e != null && mb != null) EngineStandIn.StartRoutine(mb, e, name);
			}
			catch (TargetInvocationException ex)
			{
				Debug.LogException(ex.InnerException ?? ex);
			}
			return true;
		}

		internal static bool SendToObject(GameObject go, string name, object value)
		{
			bool found = false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) found |= Call(c, name, value, true);
			return found;
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator root;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal int waitFrame, waitTick;
		internal float resumeAt;
		internal bool done;
		internal Coroutine() { }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}
	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		float until = -1f;
		public float waitTime { get; set; }
		public WaitForSecondsRealtime(float time) { waitTime = time; }
		public override bool keepWaiting
		{
			get
			{
				if (until < 0f) until = Time.realtimeSinceStartup + waitTime;
				bool wait = Time.realtimeSinceStartup < until;
				if (!wait) until = -1f;
				return wait;
			}
		}
	}
	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return !predicate(); } }
	}
	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> predicate;
		public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting { get { return predicate(); } }
	}
}
