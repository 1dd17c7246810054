/*
 * Stops and then replays each particle system on the object and its active children.
 */
using UnityEngine;

public class ParticleHelper {
	public static void ResetAllParticles(GameObject obj) {
		ParticleSystem[] particles = obj.GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem particle in particles) {
			particle.Stop();
			particle.Play();
		}
	}
}
