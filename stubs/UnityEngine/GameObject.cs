// Stand-in for UnityEngine.GameObject: components, activation, find, messages; no renderer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Imitates GameObject over an internal component list whose first entry is the Transform made
	/// in the constructor. Constructors register the object with EngineStandIn. SetActive and
	/// destruction walk the Transform children to send activation and destruction messages, and
	/// component, message and find lookups walk the same tree.
	/// </summary>
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfRaw = true;
		internal bool keepOnLoad;
		internal bool inScene;
		string tagName = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { EngineStandIn.RegisterTree(this); }
		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components) AddComponent(t);
		}
		internal GameObject(string name, bool raw)
		{
			this.name = name;
			Transform t = new Transform();
			t.go = this;
			components.Add(t);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is accepted here, null becomes Untagged, and CompareTag only compares
		/// strings, whereas Unity reports an error for a tag not defined in the project.
		/// </summary>
		public string tag { get { return tagName; } set { tagName = value ?? "Untagged"; } }
		/// <summary>
		/// There is no range check here, while Unity accepts only layers 0 to 31.
		/// </summary>
		public int layer { get; set; }
		public bool isStatic { get; set; }
		public bool CompareTag(string t) { return tagName == t; }
		public SceneManagement.Scene scene { get { return EngineStandIn.SceneOf(this); } }

		// ---- activation ----
		public bool activeSelf { get { return activeSelfRaw; } }
		[Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public bool activeInHierarchy
		{
			get
			{
				if (!inScene || destroyed) return false;
				for (Transform t = transform; t != null; t = t.parentRaw)
					if (!t.go.activeSelfRaw) return false;
				return true;
			}
		}
		public void SetActive(bool value)
		{
			if (activeSelfRaw == value || destroyed) return;
			bool was = activeInHierarchy;
			activeSelfRaw = value;
			bool now = activeInHierarchy;
			if (was && !now) DeactivateTree();
			else if (!was && now) ActivateTree();
		}
		[Obsolete] public void SetActiveRecursively(bool state) { SetActive(state); }

		// Awake/OnEnable for every behaviour now active in this subtree.
		internal void ActivateTree()
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed && activeInHierarchy) mb.Activate();
			}
			Transform t = transform;
			for (int i = 0; i < t.childCount; i++)
				if (t.GetChild(i).go.activeSelfRaw) t.GetChild(i).go.ActivateTree();
		}
		// OnDisable and coroutine stop for every live behaviour of this subtree.
		internal void DeactivateTree()
		{
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed) mb.Deactivate();
			}
			Transform t = transform;
			for (int i = 0; i < t.childCount; i++)
				if (t.GetChild(i).go.activeSelfRaw) t.GetChild(i).go.DeactivateTree();
		}

		internal override void DestroyNow()
		{
			if (destroyed) return;
			if (activeInHierarchy) DeactivateTree();
			DestroyTree();
			Transform t = transform;
			if (t.parentRaw != null) t.parentRaw.children.Remove(t);
			t.parentRaw = null;
		}
		void DestroyTree()
		{
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed) mb.Destroyed();
				c.destroyed = true;
			}
			foreach (Transform child in transform.children.ToArray()) child.go.DestroyTree();
			destroyed = true;
			EngineStandIn.Unregister(this);
		}

		// ---- components ----
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform)) return null;
			// Only RequireComponent is honoured here, so a type marked DisallowMultipleComponent
			// can be added twice, which Unity refuses.
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
					if (req != null && GetComponent(req) == null) AddComponent(req);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (inScene) EngineStandIn.RegisterBehaviour(mb);
				if (activeInHierarchy) mb.Activate();
			}
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in components)
				if (!c.destroyed && c.GetType().Name == type) return c;
			return null;
		}
		public bool TryGetComponent<T>(out T component) { component = GetComponent<T>(); return component != null; }
		public T[] GetComponents<T>() { return ToArray<T>(Collect(typeof(T), 0, true)); }
		public Component[] GetComponents(Type type) { return Collect(type, 0, true).ToArray(); }
		public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
		public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			List<Component> r = Collect(type, 1, includeInactive, true);
			return r.Count > 0 ? r[0] : null;
		}
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return ToArray<T>(Collect(typeof(T), 1, includeInactive)); }
		public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); results.AddRange(GetComponentsInChildren<T>(includeInactive)); }
		public void GetComponentsInChildren<T>(List<T> results) { GetComponentsInChildren(false, results); }
		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return Collect(type, 1, includeInactive).ToArray(); }

		public T GetComponentInParent<T>() { return GetComponentInParent<T>(false); }
		public T GetComponentInParent<T>(bool includeInactive) { return (T)(object)GetComponentInParent(typeof(T), includeInactive); }
		public Component GetComponentInParent(Type type) { return GetComponentInParent(type, false); }
		public Component GetComponentInParent(Type type, bool includeInactive)
		{
			List<Component> r = Collect(type, 2, includeInactive, true);
			return r.Count > 0 ? r[0] : null;
		}
		public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }
		public T[] GetComponentsInParent<T>(bool includeInactive) { return ToArray<T>(Collect(typeof(T), 2, includeInactive)); }

		static T[] ToArray<T>(List<Component> list)
		{
			T[] r = new T[list.Count];
			for (int i = 0; i < r.Length; i++) r[i] = (T)(object)list[i];
			return r;
		}
		// scope 0: this object; 1: this and descendants (depth first); 2: this and ancestors.
		List<Component> Collect(Type type, int scope, bool includeInactive, bool firstOnly = false)
		{
			List<Component> r = new List<Component>();
			if (scope == 0) { AddOwn(type, r, false); return r; }
			if (scope == 1) { CollectDown(this, type, includeInactive, r, firstOnly); return r; }
			for (Transform t = transform; t != null; t = t.parentRaw)
			{
				if (includeInactive || t.go.activeInHierarchy) t.go.AddOwn(type, r, firstOnly);
				if (firstOnly && r.Count > 0) break;
			}
			return r;
		}
		static void CollectDown(GameObject g, Type type, bool includeInactive, List<Component> r, bool firstOnly)
		{
			if (!includeInactive && !g.activeInHierarchy) return;
			g.AddOwn(type, r, firstOnly);
			foreach (Transform c in g.transform.children)
			{
				if (firstOnly && r.Count > 0) return;
				CollectDown(c.go, type, includeInactive, r, firstOnly);
			}
		}
		void AddOwn(Type type, List<Component> r, bool firstOnly)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) { r.Add(c); if (firstOnly) return; }
		}

		// ---- messages ----
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool found = Messages.SendToObject(this, methodName, value);
			if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			bool found = false;
			for (Transform t = transform; t != null; t = t.parentRaw) found |= Messages.SendToObject(t.go, methodName, value);
			if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object value) { BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			bool found = Broadcast(this, methodName, value);
			if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}
		static bool Broadcast(GameObject g, string methodName, object value)
		{
			bool found = Messages.SendToObject(g, methodName, value);
			foreach (Transform c in g.transform.children.ToArray())
				if (c.go.activeInHierarchy) found |= Broadcast(c.go, methodName, value);
			return found;
		}

		// ---- find ----
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			bool rooted = name[0] == '/';
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject g in EngineStandIn.SceneObjects())
			{
				if (g.name != parts[parts.Length - 1] || !g.activeInHierarchy) continue;
				Transform t = g.transform;
				int i = parts.Length - 2;
				for (; i >= 0; i--)
				{
					t = t.parentRaw;
					if (t == null || t.go.name != parts[i]) break;
				}
				if (i < 0 && (!rooted || t.parentRaw == null)) return g;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> r = new List<GameObject>();
			foreach (GameObject g in EngineStandIn.SceneObjects())
				if (g.tagName == tag && g.activeInHierarchy) r.Add(g);
			return r.ToArray();
		}
	}
}
