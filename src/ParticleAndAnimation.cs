/*
 * On Start, plays every child particle system and animation once, including inactive ones.
 * Context-menu commands replay them looping or once.
 */
using UnityEngine;

public class ParticleAndAnimation : MonoBehaviour 
{
	void Start () {
		PlayOnce ();
	}
	
	[ContextMenu("Play Loop")]
	public void PlayLoop () {
		ParticleSystem[] particleSystems = GetComponentsInChildren<ParticleSystem> (true);
		// Play Loop and Play Once differ only in the loop flag and wrap mode, and neither stops
		// running effects before replaying.
		foreach(ParticleSystem particle in particleSystems) {
			particle.loop = true;
			particle.Play ();
		}
		Animation[] animations = GetComponentsInChildren<Animation> (true);
		foreach(Animation ani in animations) {
			ani.wrapMode = WrapMode.Loop;
			ani.Play ();			
		}
	}
	
	[ContextMenu("Play Once")]
	public void PlayOnce () {
		ParticleSystem[] particleSystems = GetComponentsInChildren<ParticleSystem> (true);
		foreach(ParticleSystem particle in particleSystems) {
			particle.loop = false;
			particle.Play ();
		}
		Animation[] animations = GetComponentsInChildren<Animation> (true);
		foreach(Animation ani in animations) {
			ani.wrapMode = WrapMode.Once;
			ani.Play ();			
		}
	}
}
