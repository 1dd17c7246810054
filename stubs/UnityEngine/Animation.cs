// Stand-in for UnityEngine animation types: Animator remembers parameters and the state it was told to play; Animation its clips.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
		/// <summary>
		/// Only runs the type's constructor, while Unity's CreateInstance also calls Awake and
		/// OnEnable on the new object.
		/// </summary>
		public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
	}

	public abstract class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
	}

	public struct AnimatorStateInfo
	{
		internal string fullPath, shortName;
		internal float normTime, len, spd;
		public int fullPathHash { get { return Animator.StringToHash(fullPath ?? ""); } }
		public int shortNameHash { get { return Animator.StringToHash(shortName ?? ""); } }
		[Obsolete] public int nameHash { get { return fullPathHash; } }
		public float normalizedTime { get { return normTime; } }
		public float length { get { return len; } }
		public float speed { get { return spd; } }
		/// <summary>
		/// Always false here, while Unity reports whether the current state loops.
		/// </summary>
		public bool loop { get { return false; } }
		public bool IsName(string name) { return name == shortName || name == fullPath; }
		/// <summary>
		/// Always false because states carry no tags in this stub, unlike Unity, which matches the
		/// state's tag.
		/// </summary>
		public bool IsTag(string tag) { return false; }
	}

	public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2 }

	public class Animator : Behaviour
	{
		// Full state paths ("Base Layer.idle.shieldIdle") that a short name played resolves to.
		internal static readonly Dictionary<string, string> statePaths = new Dictionary<string, string>();
		static Animator() { EngineStandIn.ResetHooks += () => statePaths.Clear(); }

		Dictionary<string, object> parameters = new Dictionary<string, object>();
		Dictionary<int, AnimatorStateInfo> layers = new Dictionary<int, AnimatorStateInfo>();
		// State machine behaviours by state short name, as the controller asset attaches them (EngineStandIn.AttachStateBehaviour).
		internal Dictionary<string, List<StateMachineBehaviour>> stateBehaviours = new Dictionary<string, List<StateMachineBehaviour>>();

		internal override void OnCloned()
		{
			parameters = new Dictionary<string, object>(parameters);
			layers = new Dictionary<int, AnimatorStateInfo>(layers);
			stateBehaviours = new Dictionary<string, List<StateMachineBehaviour>>(stateBehaviours);
		}

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public float speed { get; set; } = 1f;
		public bool applyRootMotion { get; set; }
		public AnimatorCullingMode cullingMode { get; set; }
		public int layerCount { get { return 1; } }
		public bool isInitialized { get { return go != null && go.activeInHierarchy; } }

		// Unity's hash is a CRC-32 of the name; any fixed hash serves here as both sides use this one.
		public static int StringToHash(string name)
		{
			uint crc = 0xFFFFFFFF;
			foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name))
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
			}
			return unchecked((int)~crc);
		}

		T Get<T>(string name) { object v; return parameters.TryGetValue(name, out v) && v is T ? (T)v : default(T); }
		string Key(int id) { foreach (string k in parameters.Keys) if (StringToHash(k) == id) return k; return "#" + id; }

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetBool(int id, bool value) { parameters[Key(id)] = value; }
		public bool GetBool(string name) { return Get<bool>(name); }
		public bool GetBool(int id) { return Get<bool>(Key(id)); }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void SetInteger(int id, int value) { parameters[Key(id)] = value; }
		public int GetInteger(string name) { return Get<int>(name); }
		public int GetInteger(int id) { return Get<int>(Key(id)); }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetFloat(int id, float value) { parameters[Key(id)] = value; }
		/// <summary>
		/// Sets the value at once and ignores dampTime and deltaTime, while Unity moves the
		/// parameter toward the value over time.
		/// </summary>
		public void SetFloat(string name, float value, float dampTime, float deltaTime) { parameters[name] = value; }
		public float GetFloat(string name) { return Get<float>(name); }
		public float GetFloat(int id) { return Get<float>(Key(id)); }
		// A trigger stays set until reset (no state machine consumes it here).
		public void SetTrigger(string name) { parameters[name] = true; }
		public void SetTrigger(int id) { parameters[Key(id)] = true; }
		public void ResetTrigger(string name) { parameters[name] = false; }
		public void ResetTrigger(int id) { parameters[Key(id)] = false; }
		public bool GetTrigger(string name) { return Get<bool>(name); }

		public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
		public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }
		public void Play(string stateName, int layer, float normalizedTime)
		{
			string shortName = stateName, full;
			int dot = stateName.LastIndexOf('.');
			if (dot >= 0) { shortName = stateName.Substring(dot + 1); full = stateName; }
			else if (!statePaths.TryGetValue(stateName, out full)) full = "Base Layer." + stateName;
			AnimatorStateInfo s = new AnimatorStateInfo();
			// Length and speed are fixed at 1, and normalizedTime never advances because Update
			// does nothing. In Unity these come from the clip and from playback.
			s.fullPath = full; s.shortName = shortName; s.len = 1f; s.spd = 1f;
			s.normTime = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime;
			AnimatorStateInfo previous;
			int index = layer < 0 ? 0 : layer;
			bool had = layers.TryGetValue(index, out previous);
			layers[index] = s;
			List<StateMachineBehaviour> list;
			if (had && stateBehaviours.TryGetValue(previous.shortName ?? "", out list))
				foreach (StateMachineBehaviour b in list.ToArray()) b.OnStateExit(this, previous, index);
			if (stateBehaviours.TryGetValue(shortName, out list))
				foreach (StateMachineBehaviour b in list.ToArray()) b.OnStateEnter(this, s, index);
		}
		/// <summary>
		/// Switches state at once with no blend, so IsInTransition stays false, unlike Unity, which
		/// crossfades over transitionDuration.
		/// </summary>
		public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }
		public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName, layer); }
		public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { Play(stateName, layer, normalizedTime); }
		public void CrossFadeInFixedTime(string stateName, float transitionDuration) { Play(stateName); }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			AnimatorStateInfo s;
			return layers.TryGetValue(layerIndex, out s) ? s : new AnimatorStateInfo();
		}
		public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
		public bool IsInTransition(int layerIndex) { return false; }
		public void Rebind() { parameters.Clear(); layers.Clear(); }
		/// <summary>
		/// Does nothing, while Unity advances the animator by deltaTime.
		/// </summary>
		public void Update(float deltaTime) { }
	}

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

	public class AnimationClip : Object
	{
		public float length { get; set; } = 1f;
		public float frameRate { get; set; } = 60f;
		public WrapMode wrapMode { get; set; }
		public bool legacy { get; set; } = true;
	}

	public class AnimationState
	{
		internal bool playing;
		public string name { get; internal set; }
		public AnimationClip clip { get; internal set; }
		public float speed { get; set; } = 1f;
		public float time { get; set; }
		public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
		public float length { get { return clip != null ? clip.length : 1f; } }
		public float weight { get; set; } = 1f;
		public bool enabled { get { return playing; } set { playing = value; } }
		public WrapMode wrapMode { get; set; }
	}

	// Legacy Animation: remembers its clips and which one is playing.
	public class Animation : Behaviour, IEnumerable
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationClip defaultClip;

		internal override void OnCloned()
		{
			Dictionary<string, AnimationState> copy = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> kv in states)
			{
				AnimationState s = new AnimationState();
				s.name = kv.Value.name; s.clip = kv.Value.clip; s.speed = kv.Value.speed; s.wrapMode = kv.Value.wrapMode;
				copy[kv.Key] = s;
			}
			states = copy;
		}

		public AnimationClip clip { get { return defaultClip; } set { defaultClip = value; if (value != null) AddClip(value, value.name); } }
		public bool playAutomatically { get; set; } = true;
		public WrapMode wrapMode { get; set; }
		public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.playing) return true; return false; } }
		public AnimationState this[string name] { get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; } }
		public int GetClipCount() { return states.Count; }
		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState s = new AnimationState();
			s.name = newName; s.clip = clip; s.wrapMode = clip != null ? clip.wrapMode : WrapMode.Default;
			states[newName] = s;
		}
		public void RemoveClip(string clipName) { states.Remove(clipName); }
		AnimationState State(string name)
		{
			AnimationState s;
			if (!states.TryGetValue(name, out s)) { AddClip(null, name); s = states[name]; }
			return s;
		}
		public bool Play() { return defaultClip != null && Play(defaultClip.name); }
		public bool Play(PlayMode mode) { return Play(); }
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
		/// <summary>
		/// Always returns true, because an unknown name gets an empty state added. Unity returns
		/// false when no clip of that name exists.
		/// </summary>
		public bool Play(string animation, PlayMode mode)
		{
			foreach (AnimationState o in states.Values) o.playing = false;
			AnimationState s = State(animation);
			s.playing = true; s.time = 0f;
			return true;
		}
		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation); }
		public AnimationState PlayQueued(string animation) { AnimationState s = State(animation); if (!isPlaying) Play(animation); return s; }
		public void Stop() { foreach (AnimationState s in states.Values) { s.playing = false; s.time = 0f; } }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.playing = false; s.time = 0f; } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.playing; }
		public void Rewind() { foreach (AnimationState s in states.Values) s.time = 0f; }
		/// <summary>
		/// Does nothing, while Unity applies the current animation states to the object.
		/// </summary>
		public void Sample() { }
		public IEnumerator GetEnumerator() { return new List<AnimationState>(states.Values).GetEnumerator(); }
	}
}
