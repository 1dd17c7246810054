/*
 * In Awake, records each child particle system's constant start size and start speed, plus the
 * object's world x scale. SetParticleScale later multiplies those recorded values by the ratio of
 * the current x scale to the recorded one.
 */
using UnityEngine;

/// <summary>
/// 粒子随物体缩放
/// 
/// 粒子的大小和速度不跟着父物体缩放, 模型换了父物体或缩放后调用 SetParticleScale,
/// 按物体现在的世界缩放与做特效时 (Awake 时) 的比例重设本物体及子物体上粒子的大小和速度.
/// </summary>
public class MyParticleScale : MonoBehaviour
{
	private ParticleSystem[] particles;
	private float[] startSizes;
	private float[] startSpeeds;
	private float designScale;

	void Awake()
	{
		particles = GetComponentsInChildren<ParticleSystem>(true);
		startSizes = new float[particles.Length];
		startSpeeds = new float[particles.Length];
		for (int i = 0; i < particles.Length; i++)
		{
			// Only the constant form of each setting is recorded, and it is written back later as
			// a constant.
			startSizes[i] = particles[i].main.startSize.constant;
			startSpeeds[i] = particles[i].main.startSpeed.constant;
		}
		designScale = transform.lossyScale.x;
	}

	public void SetParticleScale()
	{
		if (particles == null || designScale == 0f)
		{
			return;
		}
		// For example, a recorded x scale of 2 and a current one of 3 give a ratio of 1.5, so a
		// start size of 0.4 becomes 0.6. Only the x axis is used.
		float ratio = transform.lossyScale.x / designScale;
		for (int i = 0; i < particles.Length; i++)
		{
			if (particles[i] == null)
			{
				continue;
			}
			ParticleSystem.MainModule main = particles[i].main;
			main.startSize = startSizes[i] * ratio;
			main.startSpeed = startSpeeds[i] * ratio;
		}
	}
}
