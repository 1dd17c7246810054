// Stand-in for UnityEngine audio: AudioSource keeps clip/volume/play state, nothing is heard.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; internal set; } = 1f;
		public int samples { get { return (int)(length * frequency); } }
		/// <summary>
		/// Fixed at 44100, where Unity gives the clip's own rate, so Create(name, 22050, 1, 22050,
		/// false) gives length 1 but samples 44100 here.
		/// </summary>
		public int frequency { get { return 44100; } }
		public int channels { get { return 2; } }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			AudioClip c = new AudioClip(); c.name = name; c.length = (float)lengthSamples / frequency;
			return c;
		}
	}

	public class AudioSource : Behaviour
	{
		bool playing, paused;
		public AudioClip clip { get; set; }
		public float volume { get { return vol; } set { vol = Mathf.Clamp01(value); } }
		float vol = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float time { get; set; }
		public float spatialBlend { get; set; }
		public int priority { get; set; } = 128;
		public bool isPlaying { get { return playing && !paused; } }
		public void Play() { playing = true; paused = false; time = 0f; }
		public void Play(ulong delay) { Play(); }
		public void PlayDelayed(float delay) { Play(); }
		// A one-shot plays on this source too (isPlaying), without restarting what it plays.
		public void PlayOneShot(AudioClip c) { if (c != null) { playing = true; paused = false; } }
		public void PlayOneShot(AudioClip c, float volumeScale) { PlayOneShot(c); }
		public void Stop() { playing = false; paused = false; time = 0f; }
		public void Pause() { if (playing) paused = true; }
		public void UnPause() { paused = false; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}
}
