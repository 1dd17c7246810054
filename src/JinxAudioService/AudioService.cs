/*
 * Every public entry point goes through the Instance singleton and its Source lookup. Source
 * creates and caches one AudioSource per name on first use, so a volume call on an unknown name
 * still loads a clip. Volume fades are stored in fades and advanced each frame by Update using
 * unscaled time. Direct volume sets, loop plays and stops remove the pending fade so it cannot
 * override the new value. Pauses made by StopAllBGM are remembered in stoppedBGM until
 * continuedBGM or a stop clears them. PlayAudioDelayResuceBGM keeps its own list of paused tracks
 * inside a coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Analytics;

namespace JinxAudioService
{
	/// <summary>
	/// 音效服务
	/// 
	/// 按名字播放 Resources/Audio/ 下的音频, 每个名字一个 AudioSource, 都挂在同一个常驻物体上,
	/// 所以随时能查到哪个声音在播, 音量多少. 名字以 BGM 开头或由 PlayBGM 播放的是背景音乐:
	/// StopAllBGM 暂停正在播放的背景音乐 (看广告时), continuedBGM 按名字恢复.
	/// </summary>
	public class AudioService : MonoSingleton<AudioService>
	{
		//音频目录
		public const string AUDIO_PATH = "Audio/";
		//背景音乐正常音量
		public const float BGM_VOLUME = 0.4f;
		//PlayAudioDelayResuceBGM 之后背景音乐淡入的时间
		public const float BGM_RESUME_FADE_TIME = 1f;

		/// <summary>
		/// One source per audio name. A destroyed source (Unity null) is replaced on the next
		/// Source call rather than removed.
		/// </summary>
		private Dictionary<string, AudioSource> sources = new Dictionary<string, AudioSource>();
		/// <summary>
		/// Names registered by PlayBGM. IsBGM also treats any name starting with BGM as background
		/// music, whether registered or not.
		/// </summary>
		private HashSet<string> bgmNames = new HashSet<string>();
		//StopAllBGM 停下的背景音乐和当时的音量
		private Dictionary<string, float> stoppedBGM = new Dictionary<string, float>();
		//淡入淡出: 名字 -> (目标音量, 每秒变化)
		private Dictionary<string, Vector2> fades = new Dictionary<string, Vector2>();

		/// <summary>
		/// Returns the cached source, or adds a new component and loads
		/// Resources/Audio/&lt;name&gt;. A missing clip only logs a warning, so callers get a
		/// source whose clip is null.
		/// </summary>
		private AudioSource Source(string audioName)
		{
			AudioSource source;
			if (!sources.TryGetValue(audioName, out source) || source == null)
			{
				source = gameObject.AddComponent<AudioSource>();
				source.playOnAwake = false;
				source.clip = Resources.Load<AudioClip>(AUDIO_PATH + audioName);
				if (source.clip == null)
				{
					Debug.LogWarning("AudioService: no clip " + AUDIO_PATH + audioName);
				}
				sources[audioName] = source;
			}
			return source;
		}

		private bool IsBGM(string audioName)
		{
			// StartsWith is case-sensitive here, so a name like bgm_x counts only if PlayBGM
			// registered it.
			return bgmNames.Contains(audioName) || audioName.StartsWith("BGM");
		}

		//播放一次, 与同名声音叠加
		public static void PlaytAudio(string audioName, float volume = 1f)
		{
			AudioSource source = Instance.Source(audioName);
			source.loop = false;
			source.volume = volume;
			// PlayOneShot lets overlapping calls of the same name stack. The volume set above
			// applies to everything playing on this source.
			source.PlayOneShot(source.clip);
		}

		//从头播放, 打断同名声音
		public static void PlaytAudioInterrupted(string audioName, float volume)
		{
			AudioSource source = Instance.Source(audioName);
			// Stop comes first so that Play restarts from the beginning instead of continuing.
			source.Stop();
			source.loop = false;
			source.volume = volume;
			source.Play();
		}

		//循环播放, 已在播放时只改音量
		public static void PlayLoopAudio(string audioName, float volume)
		{
			AudioSource source = Instance.Source(audioName);
			// Dropping any fade keeps Update from moving the volume away from the value set here.
			Instance.fades.Remove(audioName);
			source.loop = true;
			source.volume = volume;
			if (!source.isPlaying)
			{
				source.Play();
			}
		}

		public static void StopAudio(string audioName)
		{
			AudioSource source;
			if (Instance.sources.TryGetValue(audioName, out source) && source != null)
			{
				source.Stop();
			}
			// Clearing stoppedBGM as well means a later continuedBGM for this name does nothing.
			Instance.fades.Remove(audioName);
			Instance.stoppedBGM.Remove(audioName);
		}

		public static void SetVolumeByName(string audioName, float volume)
		{
			Instance.fades.Remove(audioName);
			Instance.Source(audioName).volume = volume;
		}

		public static AudioSource getAudioSourceFromName(string audioName)
		{
			return Instance.Source(audioName);
		}

		/// <summary>
		/// 播放背景音乐, 在 fadeInTime 秒内淡入到正常音量; stopOtherBGM 时先停掉其他背景音乐
		/// </summary>
		public static void PlayBGM(string bgmName, float fadeInTime, bool loop, bool stopOtherBGM)
		{
			AudioService service = Instance;
			if (stopOtherBGM)
			{
				foreach (string other in new List<string>(service.sources.Keys))
				{
					// Only BGM other than the requested name is stopped, so replaying the current
					// track does not restart it.
					if (other != bgmName && service.IsBGM(other))
					{
						StopAudio(other);
					}
				}
			}
			// Registering the name makes StopAllBGM and PlayAudioDelayResuceBGM treat it as
			// background music even without the BGM prefix. It also discards any volume saved for
			// it by StopAllBGM.
			service.bgmNames.Add(bgmName);
			service.stoppedBGM.Remove(bgmName);
			AudioSource source = service.Source(bgmName);
			source.loop = loop;
			// A source that is already playing keeps its current volume and is faded from there. A
			// new start begins at 0 when fading, otherwise at BGM_VOLUME.
			if (!source.isPlaying)
			{
				source.volume = fadeInTime > 0 ? 0f : BGM_VOLUME;
				source.Play();
			}
			// With fadeInTime <= 0, FadeTo sets BGM_VOLUME at once. Example: starting from 0 with
			// fadeInTime 2, the rate is 0.4 / 2 = 0.2 per second.
			service.FadeTo(bgmName, BGM_VOLUME, fadeInTime);
		}

		public static void StopBGM(string bgmName)
		{
			StopAudio(bgmName);
		}

		//暂停所有正在播放的背景音乐, 记下音量, 由 continuedBGM 恢复
		public static void StopAllBGM()
		{
			AudioService service = Instance;
			// Pause rather than Stop keeps the play position for UnPause. The sources map itself
			// is not changed inside the loop.
			foreach (KeyValuePair<string, AudioSource> pair in service.sources)
			{
				if (service.IsBGM(pair.Key) && pair.Value != null && pair.Value.isPlaying)
				{
					service.fades.Remove(pair.Key);
					// A second StopAllBGM skips sources that are already paused, because their
					// isPlaying is false, so the saved volume is not overwritten.
					service.stoppedBGM[pair.Key] = pair.Value.volume;
					pair.Value.Pause();
				}
			}
		}

		//恢复被 StopAllBGM 停下的背景音乐
		public static void continuedBGM(string bgmName)
		{
			AudioService service = Instance;
			float volume;
			// Names not paused by StopAllBGM are ignored, including BGM paused by
			// PlayAudioDelayResuceBGM.
			if (!service.stoppedBGM.TryGetValue(bgmName, out volume))
			{
				return;
			}
			service.stoppedBGM.Remove(bgmName);
			AudioSource source = service.Source(bgmName);
			source.volume = volume;
			source.UnPause();
		}

		/// <summary>
		/// 播放音效, 播放期间暂停背景音乐, 音效结束后背景音乐淡入恢复
		/// </summary>
		public static void PlayAudioDelayResuceBGM(string audioName, float volume)
		{
			AudioService service = Instance;
			// Volumes are kept per call in this local map, not in stoppedBGM, so continuedBGM
			// cannot resume these tracks.
			Dictionary<string, float> paused = new Dictionary<string, float>();
			foreach (KeyValuePair<string, AudioSource> pair in service.sources)
			{
				// The effect itself is skipped even if its name counts as BGM, so it is not paused
				// right before it plays.
				if (pair.Key != audioName && service.IsBGM(pair.Key) && pair.Value != null && pair.Value.isPlaying)
				{
					service.fades.Remove(pair.Key);
					paused[pair.Key] = pair.Value.volume;
					pair.Value.Pause();
				}
			}
			PlaytAudioInterrupted(audioName, volume);
			AudioClip clip = service.Source(audioName).clip;
			// With no clip, the wait is zero and the coroutine resumes the BGM immediately inside
			// StartCoroutine.
			service.StartCoroutine(service.ResumeBGMAfter(clip != null ? clip.length : 0f, paused));
		}

		private IEnumerator ResumeBGMAfter(float seconds, Dictionary<string, float> paused)
		{
			//声音不受 timeScale 影响
			float time = 0f;
			// Unscaled time keeps the wait running while timeScale is 0.
			while (time < seconds)
			{
				time += Time.unscaledDeltaTime;
				yield return null;
			}
			foreach (KeyValuePair<string, float> pair in paused)
			{
				AudioSource source = Source(pair.Key);
				// Each track restarts at volume 0 and fades back to its saved volume over
				// BGM_RESUME_FADE_TIME.
				source.volume = 0f;
				source.UnPause();
				FadeTo(pair.Key, pair.Value, BGM_RESUME_FADE_TIME);
			}
		}

		private void FadeTo(string audioName, float volume, float seconds)
		{
			AudioSource source = Source(audioName);
			if (seconds <= 0f)
			{
				fades.Remove(audioName);
				source.volume = volume;
				return;
			}
			// The rate is computed from the current volume so the fade lasts about the given
			// seconds. Example: going from 0.1 to 0.4 over 1 s stores (0.4, 0.3).
			fades[audioName] = new Vector2(volume, Mathf.Abs(volume - source.volume) / seconds);
		}

		void Update()
		{
			if (fades.Count == 0)
			{
				return;
			}
			// Keys are copied because finished fades are removed inside the loop.
			foreach (string audioName in new List<string>(fades.Keys))
			{
				Vector2 fade = fades[audioName];
				AudioSource source = Source(audioName);
				source.volume = Mathf.MoveTowards(source.volume, fade.x, fade.y * Time.unscaledDeltaTime);
				// The fade ends once MoveTowards reaches the target. A stored rate of 0 (already
				// at target) also ends on the first frame.
				if (Mathf.Approximately(source.volume, fade.x))
				{
					fades.Remove(audioName);
				}
			}
		}
	}
}
