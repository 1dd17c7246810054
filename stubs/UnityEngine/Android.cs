// Stand-in for the UnityEngine Android bridge: Java class names dispatch to C# stand-ins marked [JavaClass]; proxies are called by method name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	// Marks a C# class that stands in for the named Java class.
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum, AllowMultiple = true)]
	public sealed class JavaClassAttribute : Attribute
	{
		public readonly string className;
		public JavaClassAttribute(string className) { this.className = className; }
	}

	public sealed class AndroidJavaException : Exception
	{
		public AndroidJavaException(string message) : base(message) { }
		public AndroidJavaException(string message, Exception inner) : base(message, inner) { }
	}

	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject : IDisposable
	{
		internal object instance;
		internal Type cls;
		IntPtr raw;

		internal AndroidJavaObject() { }
		internal AndroidJavaObject(object instance) { this.instance = instance; cls = instance.GetType(); }
		public AndroidJavaObject(string className, params object[] args)
		{
			cls = AndroidBridge.Resolve(className);
			instance = AndroidBridge.Construct(cls, args ?? new object[] { null });
		}

		public void Call(string methodName, params object[] args) { AndroidBridge.Invoke(cls, instance, methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return AndroidBridge.Result<T>(AndroidBridge.Invoke(cls, instance, methodName, args)); }
		public void CallStatic(string methodName, params object[] args) { AndroidBridge.Invoke(cls, null, methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return AndroidBridge.Result<T>(AndroidBridge.Invoke(cls, null, methodName, args)); }
		public T Get<T>(string fieldName) { return AndroidBridge.Result<T>(AndroidBridge.GetMember(cls, instance, fieldName)); }
		public void Set<T>(string fieldName, T val) { AndroidBridge.SetMember(cls, instance, fieldName, val); }
		public T GetStatic<T>(string fieldName) { return AndroidBridge.Result<T>(AndroidBridge.GetMember(cls, null, fieldName)); }
		public void SetStatic<T>(string fieldName, T val) { AndroidBridge.SetMember(cls, null, fieldName, val); }
		/// <summary>
		/// Returns a handle number from this stub's own table, not a JNI object pointer as in
		/// Unity. It means something only to AndroidJNI and AndroidJNIHelper here, and it stays the
		/// same for the life of this wrapper.
		/// </summary>
		public IntPtr GetRawObject() { if (raw == IntPtr.Zero) raw = AndroidBridge.Handle(this); return raw; }
		public IntPtr GetRawClass() { return AndroidBridge.Handle(cls); }
		/// <summary>
		/// Does nothing in this stub, while Unity's Dispose releases the Java global reference the
		/// wrapper holds.
		/// </summary>
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { cls = AndroidBridge.Resolve(className); }
	}

	public class AndroidJavaProxy
	{
		/// <summary>
		/// A plain interface name string here, where Unity's AndroidJavaProxy keeps javaInterface
		/// as an AndroidJavaClass.
		/// </summary>
		public readonly string javaInterface;
		public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }

		// A call from the Java side: the C# method of the same name (any visibility) is run.
		public virtual AndroidJavaObject Invoke(string methodName, object[] args)
		{
			object r = AndroidBridge.Invoke(GetType(), this, methodName, args ?? new object[0], true);
			return r == null ? null : r as AndroidJavaObject ?? new AndroidJavaObject(r);
		}
	}

	public struct jvalue
	{
		public bool z;
		public int i;
		public long j;
		public float f;
		public double d;
		public IntPtr l;
	}

	// Raw JNI calls map onto the same dispatch through handles.
	public static class AndroidJNIHelper
	{
		public static IntPtr GetMethodID(IntPtr javaClass, string methodName, string signature)
		{
			// The signature is ignored, so the handle names only the class and the method and the
			// overload is picked later by fitting the arguments. Unity instead resolves the exact
			// method the JNI signature names.
			return AndroidBridge.Handle(new KeyValuePair<Type, string>((Type)AndroidBridge.FromHandle(javaClass), methodName));
		}
		public static IntPtr GetMethodID(IntPtr javaClass, string methodName) { return GetMethodID(javaClass, methodName, ""); }
		public static jvalue[] CreateJNIArgArray(object[] args)
		{
			jvalue[] r = new jvalue[args.Length];
			// Every argument, primitives too, goes into the l field as a handle, while Unity fills
			// z, i, j, f or d for primitive values.
			for (int i = 0; i < args.Length; i++) r[i].l = args[i] == null ? IntPtr.Zero : AndroidBridge.Handle(args[i]);
			return r;
		}
	}

	public static class AndroidJNI
	{
		public static IntPtr CallObjectMethod(IntPtr obj, IntPtr methodID, jvalue[] args)
		{
			AndroidJavaObject target = (AndroidJavaObject)AndroidBridge.FromHandle(obj);
			KeyValuePair<Type, string> m = (KeyValuePair<Type, string>)AndroidBridge.FromHandle(methodID);
			object[] a = new object[args.Length];
			for (int i = 0; i < a.Length; i++) a[i] = AndroidBridge.FromHandle(args[i].l);
			object r = AndroidBridge.Invoke(target.cls, target.instance, m.Value, a);
			return r == null ? IntPtr.Zero : AndroidBridge.Handle(r);
		}
		/// <summary>
		/// Does nothing here, while Unity deletes the JNI local reference.
		/// </summary>
		public static void DeleteLocalRef(IntPtr obj) { }
	}

	internal static class AndroidBridge
	{
		static Dictionary<string, Type> classes;
		static readonly Dictionary<object, IntPtr> handles = new Dictionary<object, IntPtr>();
		static readonly Dictionary<IntPtr, object> objects = new Dictionary<IntPtr, object>();
		static long nextHandle;
		const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic;

		static AndroidBridge() { EngineStandIn.ResetHooks += () => { handles.Clear(); objects.Clear(); }; }

		internal static Type Resolve(string className)
		{
			Type t;
			if (classes != null && classes.TryGetValue(className, out t)) return t;
			classes = new Dictionary<string, Type>();
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (a != typeof(JavaClassAttribute).Assembly && Array.Find(a.GetReferencedAssemblies(), n => n.Name == "Stubs") == null) continue;
				Type[] types;
				try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = Array.FindAll(e.Types, x => x != null); }
				foreach (Type ty in types)
					foreach (JavaClassAttribute j in ty.GetCustomAttributes(typeof(JavaClassAttribute), false)) classes[j.className] = ty;
			}
			if (classes.TryGetValue(className, out t)) return t;
			throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
		}

		internal static IntPtr Handle(object o)
		{
			IntPtr h;
			if (!handles.TryGetValue(o, out h)) { h = new IntPtr(++nextHandle); handles[o] = h; objects[h] = o; }
			return h;
		}
		internal static object FromHandle(IntPtr h) { object o; return objects.TryGetValue(h, out o) ? o : null; }

		// Fits a caller's value to a parameter type: wrappers are opened or made as the parameter needs.
		static bool Fit(object a, Type p, out object v)
		{
			v = a;
			if (p.IsByRef) return false;
			if (a == null) return !p.IsValueType;
			AndroidJavaObject w = a as AndroidJavaObject;
			// A Java-side parameter gets the stand-in object itself unless it asks for the wrapper.
			if (w != null && w.instance != null && !typeof(AndroidJavaObject).IsAssignableFrom(p) && p.IsInstanceOfType(w.instance)) { v = w.instance; return true; }
			if (p.IsInstanceOfType(a)) return true;
			if (w != null && p == typeof(string)) { v = w.instance != null ? w.instance.ToString() : null; return true; }
			if (p == typeof(AndroidJavaObject)) { v = new AndroidJavaObject(a); return true; }
			if (a is IConvertible && (p.IsPrimitive || p.IsEnum))
			{
				try { v = p.IsEnum ? Enum.ToObject(p, a) : Convert.ChangeType(a, p); return true; } catch { return false; }
			}
			return false;
		}

		static object[] FitAll(ParameterInfo[] ps, object[] args)
		{
			if (ps.Length != args.Length) return null;
			object[] r = new object[args.Length];
			for (int i = 0; i < ps.Length; i++) if (!Fit(args[i], ps[i].ParameterType, out r[i])) return null;
			return r;
		}

		internal static object Construct(Type t, object[] args)
		{
			foreach (ConstructorInfo c in t.GetConstructors(BindingFlags.Instance | Any))
			{
				object[] a = FitAll(c.GetParameters(), args);
				if (a != null) return Run(() => c.Invoke(a));
			}
			throw new AndroidJavaException("java.lang.NoSuchMethodError: no constructor of " + t.Name + " takes " + args.Length + " arguments");
		}

		internal static object Invoke(Type t, object target, string name, object[] args, bool proxy = false)
		{
			args = args ?? new object[] { null };
			for (Type ty = t; ty != null; ty = ty.BaseType)
				foreach (MethodInfo m in ty.GetMethods(Any | BindingFlags.Static | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || (target == null && !m.IsStatic)) continue;
					object[] a = FitAll(m.GetParameters(), args);
					if (a != null) return Run(() => m.Invoke(m.IsStatic ? null : target, a));
				}
			if (proxy) throw new Exception("No such proxy method: " + t.Name + "." + name);
			throw new AndroidJavaException("java.lang.NoSuchMethodError: " + t.Name + "." + name + " with " + args.Length + " arguments");
		}

		static object Run(Func<object> f)
		{
			try { return f(); }
			catch (TargetInvocationException e) { throw new AndroidJavaException(e.InnerException.Message, e.InnerException); }
		}

		static MemberInfo Member(Type t, string name, bool isStatic)
		{
			BindingFlags b = Any | (isStatic ? BindingFlags.Static : BindingFlags.Instance) | BindingFlags.FlattenHierarchy;
			MemberInfo m = (MemberInfo)t.GetField(name, b) ?? t.GetProperty(name, b);
			if (m == null) throw new AndroidJavaException("java.lang.NoSuchFieldError: " + t.Name + "." + name);
			return m;
		}
		internal static object GetMember(Type t, object target, string name)
		{
			MemberInfo m = Member(t, name, target == null);
			return m is FieldInfo ? ((FieldInfo)m).GetValue(target) : ((PropertyInfo)m).GetValue(target);
		}
		internal static void SetMember(Type t, object target, string name, object value)
		{
			MemberInfo m = Member(t, name, target == null);
			Type mt = m is FieldInfo ? ((FieldInfo)m).FieldType : ((PropertyInfo)m).PropertyType;
			object v;
			if (!Fit(value, mt, out v)) throw new AndroidJavaException("java.lang.IllegalArgumentException: " + t.Name + "." + name);
			if (m is FieldInfo) ((FieldInfo)m).SetValue(target, v); else ((PropertyInfo)m).SetValue(target, v);
		}

		internal static T Result<T>(object r)
		{
			if (r == null) return default(T);
			if (r is T) return (T)r;
			AndroidJavaObject w = r as AndroidJavaObject;
			if (w != null && w.instance is T) return (T)w.instance;
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(r);
			if (typeof(T) == typeof(string)) return (T)(object)(w != null ? w.instance : r).ToString();
			return (T)Convert.ChangeType(w != null ? w.instance : r, typeof(T));
		}
	}
}
