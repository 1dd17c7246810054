// Stand-in for UnityEngine.Object: identity, fake-null after destroy, Destroy/Find/Instantiate (hierarchy copy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		int instanceId = ++nextId;
		string objName = "";
		internal bool destroyed;

		public virtual string name { get { return objName; } set { objName = value ?? ""; } }
		public HideFlags hideFlags { get; set; }
		public int GetInstanceID() { return instanceId; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o)
		{
			if (o == null) return destroyed;
			return ReferenceEquals(this, o) || (o is Object && this == (Object)o);
		}
		public override int GetHashCode() { return instanceId; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// ---- destroy ----
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			EngineStandIn.QueueDestroy(obj, t);
		}
		public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
		/// <summary>
		/// allowDestroyingAssets is ignored and anything not already destroyed is marked destroyed
		/// at once, whereas Unity refuses to destroy an asset unless it is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (IsNull(obj)) return;
			obj.DestroyNow();
		}
		internal virtual void DestroyNow() { destroyed = true; }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
			// Marks the topmost object of the hierarchy, so a child or a child's component
			// protects its whole root; Unity instead warns and applies only to root objects.
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		// ---- find ----
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			Object[] all = FindObjectsOfType(typeof(T));
			T[] r = new T[all.Length];
			Array.Copy(all, r, all.Length);
			return r;
		}
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> r = new List<Object>();
			foreach (GameObject go in EngineStandIn.SceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) { r.Add(go); continue; }
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c)) r.Add(c);
			}
			return r.ToArray();
		}

		// ---- instantiate ----
		public static Object Instantiate(Object original) { return Instantiate(original, null, false); }
		public static Object Instantiate(Object original, Transform parent) { return Instantiate(original, parent, false); }
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
		{
			return CloneObject(original, parent, instantiateInWorldSpace, false, Vector3.zero, Quaternion.identity);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return CloneObject(original, null, true, true, position, rotation);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
		{
			return CloneObject(original, parent, true, true, position, rotation);
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
		public static T Instantiate<T>(T original, Transform parent, bool worldSpace) where T : Object { return (T)Instantiate((Object)original, parent, worldSpace); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Instantiate((Object)original, position, rotation, parent); }

		// A non-GameObject asset copy (Material, Mesh...): fields copied.
		internal virtual Object CloneAsset() { Object o = (Object)MemberwiseClone(); o.instanceId = ++nextId; return o; }

		static Object CloneObject(Object original, Transform parent, bool worldStays, bool setPose, Vector3 pos, Quaternion rot)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (srcGo == null)
			{
				Object copy = original.CloneAsset();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CopyTree(srcGo, map);
			root.name = srcGo.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> kv in map)
				if (kv.Value is Component && !(kv.Value is Transform)) Remap((Component)kv.Value, map);
			Transform src = srcGo.transform, t = root.transform;
			if (setPose)
			{
				if (parent != null) t.SetParentRaw(parent);
				t.position = pos; t.rotation = rot;
			}
			else if (parent != null)
			{
				t.SetParentRaw(parent);
				if (worldStays) { t.position = src.position; t.rotation = src.rotation; }
			}
			EngineStandIn.RegisterTree(root);
			root.ActivateTree();
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name, true);
			map[src] = go;
			go.tag = src.tag; go.layer = src.layer; go.activeSelfRaw = src.activeSelf;
			Transform st = src.transform, t = go.transform;
			map[st] = t;
			t.CopyLocal(st);
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				// The copy starts as a shallow copy of every field, private and non-serialized
				// ones too, while Unity's Instantiate copies only serialized fields.
				Component k = (Component)c.MemberwiseClone();
				k.instanceId = ++nextId;
				k.ResetForClone(go);
				go.components.Add(k);
				map[c] = k;
			}
			for (int i = 0; i < st.childCount; i++)
			{
				GameObject child = CopyTree(st.GetChild(i).gameObject, map);
				child.transform.SetParentRaw(t);
			}
			return go;
		}

		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
		static FieldInfo[] UserFields(Type type)
		{
			FieldInfo[] r;
			if (fieldCache.TryGetValue(type, out r)) return r;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					list.Add(f);
			return fieldCache[type] = list.ToArray();
		}

		static object Map(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			Object m;
			return o != null && map.TryGetValue(o, out m) ? m : v;
		}

		// Points references to objects inside the copied tree at their copies; arrays and lists are copied.
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			c.OnCloned();
			foreach (FieldInfo f in UserFields(c.GetType()))
			{
				object v = f.GetValue(c);
				if (v == null) continue;
				if (v is Object) { f.SetValue(c, Map(v, map)); continue; }
				// Only one-dimensional arrays and List<T> are copied; any other reference-typed
				// field stays shared between original and clone, whereas Unity gives the clone its
				// own copy of serializable nested objects.
				Type vt = v.GetType();
				if (vt.IsArray && vt.GetArrayRank() == 1)
				{
					Array a = (Array)((Array)v).Clone();
					if (!vt.GetElementType().IsValueType)
						for (int i = 0; i < a.Length; i++) a.SetValue(Map(a.GetValue(i), map), i);
					f.SetValue(c, a);
				}
				else if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
				{
					IList l = (IList)Activator.CreateInstance(vt);
					foreach (object e in (IList)v) l.Add(Map(e, map));
					f.SetValue(c, l);
				}
			}
		}
	}

	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }
}
