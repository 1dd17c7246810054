// Stand-in for UnityEngine rendering types (renderers, materials, textures, meshes, camera, light, particles): keep state, draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();
		static Shader() { EngineStandIn.ResetHooks += () => found.Clear(); }
		public static Shader Find(string name)
		{
			Shader s;
			// Any name gives a shader here, made and cached on first request, whereas Unity's
			// Shader.Find returns null for a shader it cannot find.
			if (!found.TryGetValue(name, out s)) { s = new Shader(); s.name = name; found[name] = s; }
			return s;
		}
		public static int PropertyToID(string name) { return Animator.StringToHash(name); }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			shader = source.shader; renderQueue = source.renderQueue; name = source.name;
			foreach (KeyValuePair<string, object> kv in source.props) props[kv.Key] = kv.Value;
		}
		internal Material() { shader = Shader.Find("Standard"); }
		internal override Object CloneAsset() { return new Material(this); }

		public Shader shader { get; set; }
		public int renderQueue { get; set; } = -1;
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return Get("_MainTex_ST", Vector2.one); } set { props["_MainTex_ST"] = value; } }

		T Get<T>(string key, T dflt) { object v; return props.TryGetValue(key, out v) && v is T ? (T)v : dflt; }
		// A property exists once it has been set (the shader source is not known).
		public bool HasProperty(string name) { return props.ContainsKey(name) || props.ContainsKey(name + "_ST"); }
		public void SetColor(string name, Color value) { props[name] = value; }
		public Color GetColor(string name) { return Get(name, Color.white); }
		public void SetFloat(string name, float value) { props[name] = value; }
		public float GetFloat(string name) { return Get(name, 0f); }
		public void SetInt(string name, int value) { props[name] = (float)value; }
		public int GetInt(string name) { return (int)Get(name, 0f); }
		public void SetVector(string name, Vector4 value) { props[name] = value; }
		public Vector4 GetVector(string name) { return Get(name, Vector4.zero); }
		public void SetTexture(string name, Texture value) { props[name] = value; }
		public Texture GetTexture(string name) { return Get<Texture>(name, null); }
		// By property id (Shader.PropertyToID of the name).
		public Texture GetTexture(int nameID) { foreach (string k in props.Keys) if (Shader.PropertyToID(k) == nameID) return GetTexture(k); return null; }
		public void SetTextureOffset(string name, Vector2 value) { props[name + "_Offset"] = value; }
		public Vector2 GetTextureOffset(string name) { return Get(name + "_Offset", Vector2.zero); }
		public void EnableKeyword(string keyword) { props["keyword:" + keyword] = true; }
		public void DisableKeyword(string keyword) { props.Remove("keyword:" + keyword); }
		public bool IsKeywordEnabled(string keyword) { return props.ContainsKey("keyword:" + keyword); }
	}

	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, ETC_RGB4 = 34, ETC2_RGBA8 = 47, ASTC_4x4 = 48 }
	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }

	public class Texture : Object
	{
		internal int w = 2, h = 2;
		public virtual int width { get { return w; } set { w = value; } }
		public virtual int height { get { return h; } set { h = value; } }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public TextureWrapMode wrapMode { get; set; }
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			w = width; h = height; this.format = format;
			pixels = new Color[Math.Max(0, width * height)];
		}
		public TextureFormat format { get; private set; }
		/// <summary>
		/// Coordinates outside the texture read as clear in this stub, whereas Unity clamps or
		/// repeats them according to the wrap mode.
		/// </summary>
		public Color GetPixel(int x, int y) { return Inside(x, y) ? pixels[y * w + x] : Color.clear; }
		public void SetPixel(int x, int y, Color c) { if (Inside(x, y)) pixels[y * w + x] = c; }
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		/// <summary>
		/// Takes an array of any length and replaces the pixel store with it, while Unity requires
		/// exactly width times height colors.
		/// </summary>
		public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }
		/// <summary>
		/// Does nothing in this stub, where Unity uploads the changed pixels to the GPU.
		/// </summary>
		public void Apply() { }
		bool Inside(int x, int y) { return x >= 0 && y >= 0 && x < w && y < h; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; internal set; }
		public Rect rect { get; internal set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			Sprite s = new Sprite(); s.texture = texture; s.rect = rect;
			return s;
		}
	}

	public class Renderer : Component
	{
		Material[] mats = new Material[0];
		public bool enabled { get; set; } = true;
		/// <summary>
		/// Visible here only means enabled on an object active in the hierarchy, while Unity counts
		/// a renderer as visible only when some camera sees it.
		/// </summary>
		public bool isVisible { get { return enabled && go != null && go.activeInHierarchy; } }
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public int sortingLayerID { get; set; }
		public bool receiveShadows { get; set; } = true;
		public Bounds bounds { get; set; }
		public Material sharedMaterial { get { return mats.Length > 0 ? mats[0] : null; } set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; } }
		/// <summary>
		/// Returns and sets the shared material itself, while Unity's material getter first gives
		/// this renderer its own copy.
		/// </summary>
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
		public Material[] sharedMaterials { get { return (Material[])mats.Clone(); } set { mats = value != null ? (Material[])value.Clone() : new Material[0]; } }
		/// <summary>
		/// Gives a copy of the array holding the shared materials themselves, while Unity's getter
		/// copies each material for this renderer.
		/// </summary>
		public Material[] materials { get { return sharedMaterials; } set { sharedMaterials = value; } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
		public Transform[] bones { get; set; } = new Transform[0];
		public Transform rootBone { get; set; }
	}

	public struct CombineInstance
	{
		public Mesh mesh { get; set; }
		public int subMeshIndex { get; set; }
		public Matrix4x4 transform { get; set; }
	}

	public sealed class Mesh : Object
	{
		Vector3[] verts = new Vector3[0], norms = new Vector3[0];
		Vector2[] uvs = new Vector2[0];
		Color[] cols = new Color[0];
		List<int[]> subs = new List<int[]> { new int[0] };

		public Mesh() { }
		internal override Object CloneAsset()
		{
			Mesh m = new Mesh();
			m.vertices = verts; m.normals = norms; m.uv = uvs; m.colors = cols;
			m.subs = subs.ConvertAll(t => (int[])t.Clone());
			return m;
		}

		public Vector3[] vertices { get { return (Vector3[])verts.Clone(); } set { verts = (Vector3[])value.Clone(); } }
		public Vector3[] normals { get { return (Vector3[])norms.Clone(); } set { norms = (Vector3[])value.Clone(); } }
		public Vector2[] uv { get { return (Vector2[])uvs.Clone(); } set { uvs = (Vector2[])value.Clone(); } }
		public Color[] colors { get { return (Color[])cols.Clone(); } set { cols = (Color[])value.Clone(); } }
		public int vertexCount { get { return verts.Length; } }
		public Bounds bounds { get; set; }
		public int subMeshCount
		{
			get { return subs.Count; }
			set { while (subs.Count < value) subs.Add(new int[0]); if (value >= 1 && subs.Count > value) subs.RemoveRange(value, subs.Count - value); }
		}
		public int[] triangles
		{
			get { List<int> all = new List<int>(); foreach (int[] s in subs) all.AddRange(s); return all.ToArray(); }
			set { subs = new List<int[]> { (int[])value.Clone() }; }
		}
		public int[] GetTriangles(int submesh) { return (int[])subs[submesh].Clone(); }
		public void SetTriangles(int[] tris, int submesh) { subMeshCount = Math.Max(subMeshCount, submesh + 1); subs[submesh] = (int[])tris.Clone(); }
		public void Clear()
		{
			verts = new Vector3[0]; norms = new Vector3[0]; uvs = new Vector2[0]; cols = new Color[0];
			subs = new List<int[]> { new int[0] };
		}
		public void RecalculateBounds()
		{
			if (verts.Length == 0) { bounds = new Bounds(); return; }
			Bounds b = new Bounds(verts[0], Vector3.zero);
			foreach (Vector3 v in verts) b.Encapsulate(v);
			bounds = b;
		}
		public void RecalculateNormals()
		{
			Vector3[] n = new Vector3[verts.Length];
			foreach (int[] s in subs)
				for (int i = 0; i + 2 < s.Length; i += 3)
				{
					Vector3 f = Vector3.Cross(verts[s[i + 1]] - verts[s[i]], verts[s[i + 2]] - verts[s[i]]);
					n[s[i]] += f; n[s[i + 1]] += f; n[s[i + 2]] += f;
				}
			for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
			norms = n;
		}

		// Appends the vertices (through each matrix when useMatrices) and the chosen submesh triangles of every instance.
		public void CombineMeshes(CombineInstance[] combine) { CombineMeshes(combine, true, true); }
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes) { CombineMeshes(combine, mergeSubMeshes, true); }
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
		{
			List<Vector3> v = new List<Vector3>(), n = new List<Vector3>();
			List<Vector2> u = new List<Vector2>();
			List<int[]> s = new List<int[]>();
			List<int> merged = new List<int>();
			bool allNormals = true, allUv = true;
			foreach (CombineInstance ci in combine) if (ci.mesh != null) { allNormals &= ci.mesh.norms.Length == ci.mesh.verts.Length; allUv &= ci.mesh.uvs.Length == ci.mesh.verts.Length; }
			foreach (CombineInstance ci in combine)
			{
				if (ci.mesh == null) continue;
				int start = v.Count;
				Matrix4x4 m = ci.transform;
				foreach (Vector3 p in ci.mesh.verts) v.Add(useMatrices ? m.MultiplyPoint(p) : p);
				if (allNormals) foreach (Vector3 d in ci.mesh.norms) n.Add(useMatrices ? m.MultiplyVector(d).normalized : d);
				if (allUv) u.AddRange(ci.mesh.uvs);
				int[] src = ci.subMeshIndex < ci.mesh.subs.Count ? ci.mesh.subs[ci.subMeshIndex] : new int[0];
				int[] tris = new int[src.Length];
				for (int i = 0; i < src.Length; i++) tris[i] = src[i] + start;
				if (mergeSubMeshes) merged.AddRange(tris); else s.Add(tris);
			}
			verts = v.ToArray();
			norms = allNormals ? n.ToArray() : new Vector3[0];
			uvs = allUv ? u.ToArray() : new Vector2[0];
			cols = new Color[0];
			subs = mergeSubMeshes ? new List<int[]> { merged.ToArray() } : (s.Count > 0 ? s : new List<int[]> { new int[0] });
			RecalculateBounds();
		}
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh { get; set; }
		/// <summary>
		/// Hands out the shared mesh itself, while Unity's mesh getter makes a copy for this filter
		/// on first use.
		/// </summary>
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject g in EngineStandIn.SceneObjects())
					if (g.CompareTag("MainCamera") && g.activeInHierarchy)
						foreach (Component c in g.components) if (c is Camera && ((Camera)c).enabled && !c.destroyed) return (Camera)c;
				return null;
			}
		}
		public static Camera current { get { return main; } }
		public float fieldOfView { get; set; } = 60f;
		public float orthographicSize { get; set; } = 5f;
		public bool orthographic { get; set; }
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public Color backgroundColor { get; set; }
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public float aspect { get { return Screen.height > 0 ? (float)Screen.width / Screen.height : 1f; } }
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }
		// Without a projection the maps keep x/y and pass depth through.
		public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
		public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
		public Vector3 WorldToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
		public Vector3 ViewportToWorldPoint(Vector3 p) { return new Vector3(p.x * Screen.width, p.y * Screen.height, p.z); }
	}

	public enum LightType { Spot = 0, Directional = 1, Point = 2 }
	public class Light : Behaviour
	{
		public LightType type { get; set; } = LightType.Point;
		public Color color { get; set; } = Color.white;
		public float intensity { get; set; } = 1f;
		public float range { get; set; } = 10f;
	}

	public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }

	public struct ParticleSystemMinMaxGradient
	{
		public Color color { get; set; }
		public ParticleSystemMinMaxGradient(Color color) : this() { this.color = color; }
		public static implicit operator ParticleSystemMinMaxGradient(Color c) { return new ParticleSystemMinMaxGradient(c); }
	}
	public struct ParticleSystemMinMaxCurve
	{
		public float constant { get; set; }
		public ParticleSystemMinMaxCurve(float constant) : this() { this.constant = constant; }
		public static implicit operator ParticleSystemMinMaxCurve(float f) { return new ParticleSystemMinMaxCurve(f); }
	}

	public class ParticleSystem : Component
	{
		bool playing = true, paused;
		internal float simTime;
		// Module values live on the particle system, as in the engine (the module struct is a view).
		internal ParticleSystemMinMaxGradient mStartColor = Color.white;
		internal ParticleSystemMinMaxCurve mStartSize = 1f, mStartSpeed = 5f, mStartLifetime = 5f;
		internal float mDuration = 5f, mSimulationSpeed = 1f;
		internal bool mLoop = true, mPlayOnAwake = true;
		internal int mMaxParticles = 1000;

		public struct MainModule
		{
			internal ParticleSystem ps;
			public ParticleSystemMinMaxGradient startColor { get { return ps.mStartColor; } set { ps.mStartColor = value; } }
			public ParticleSystemMinMaxCurve startSize { get { return ps.mStartSize; } set { ps.mStartSize = value; } }
			public ParticleSystemMinMaxCurve startSpeed { get { return ps.mStartSpeed; } set { ps.mStartSpeed = value; } }
			public ParticleSystemMinMaxCurve startLifetime { get { return ps.mStartLifetime; } set { ps.mStartLifetime = value; } }
			public float duration { get { return ps.mDuration; } set { ps.mDuration = value; } }
			public float simulationSpeed { get { return ps.mSimulationSpeed; } set { ps.mSimulationSpeed = value; } }
			public bool loop { get { return ps.mLoop; } set { ps.mLoop = value; } }
			public bool playOnAwake { get { return ps.mPlayOnAwake; } set { ps.mPlayOnAwake = value; } }
			public int maxParticles { get { return ps.mMaxParticles; } set { ps.mMaxParticles = value; } }
		}
		public MainModule main { get { MainModule m = new MainModule(); m.ps = this; return m; } }
		[Obsolete] public Color startColor { get { return mStartColor.color; } set { mStartColor = value; } }
		[Obsolete] public float startSize { get { return mStartSize.constant; } set { mStartSize = value; } }

		public bool isPlaying { get { return playing && !paused; } }
		public bool isPaused { get { return paused; } }
		public bool isStopped { get { return !playing; } }
		public bool isEmitting { get { return isPlaying; } }
		public float time { get { return simTime; } set { simTime = value; } }
		/// <summary>
		/// Always 0 because nothing is simulated, while Unity reports the number of live particles.
		/// </summary>
		public int particleCount { get { return 0; } }
		public void Play() { Play(true); }
		public void Play(bool withChildren) { ForAll(withChildren, p => { p.playing = true; p.paused = false; }); }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { ForAll(withChildren, p => { p.playing = false; p.paused = false; }); }
		/// <summary>
		/// The stop behavior is ignored, so both choices act alike here, while in Unity
		/// StopEmitting leaves existing particles alive.
		/// </summary>
		public void Stop(bool withChildren, ParticleSystemStopBehavior behavior) { Stop(withChildren); }
		public void Pause() { Pause(true); }
		public void Pause(bool withChildren) { ForAll(withChildren, p => p.paused = true); }
		public void Clear() { Clear(true); }
		/// <summary>
		/// Does nothing in this stub, while Unity removes all live particles.
		/// </summary>
		public void Clear(bool withChildren) { }
		public void Simulate(float t) { Simulate(t, true, true); }
		public void Simulate(float t, bool withChildren) { Simulate(t, withChildren, true); }
		public void Simulate(float t, bool withChildren, bool restart)
		{
			ForAll(withChildren, p => { p.simTime = restart ? t : p.simTime + t; p.paused = true; });
		}
		public bool IsAlive() { return IsAlive(true); }
		/// <summary>
		/// Alive only means not stopped, and withChildren is ignored, while Unity checks for live
		/// particles or ongoing emission.
		/// </summary>
		public bool IsAlive(bool withChildren) { return playing; }
		void ForAll(bool withChildren, Action<ParticleSystem> f)
		{
			if (!withChildren || go == null) { f(this); return; }
			foreach (ParticleSystem p in go.GetComponentsInChildren<ParticleSystem>(true)) f(p);
		}
	}
}
