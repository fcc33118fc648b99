/*
 * Fires one burst from every active child legacy emitter and particle system. After destroyDelay,
 * it clears them and hands the object to Spawner.Destroy. started blocks overlapping bursts, and
 * disabling mid-burst clears the particles early.
 */
using UnityEngine;
using System.Collections;

public class ParticleEmitController : MonoBehaviour
{
	ParticleEmitter[] emitter;
	ParticleSystem[] systems;	
	bool started;
	public float destroyDelay;
	
	
	void Awake()
	{
		emitter = GetComponentsInChildren<ParticleEmitter>();
		// Only children that are active at Awake are collected.
		systems = GetComponentsInChildren<ParticleSystem>();
	}
	
	void OnDisable()
	{
		if (started)
		{
			started = false;
			Clear ();
		}
	}
	
	[ContextMenu("Emit")]
	public void Emit()
	{
		if (started)
		{
			return;
		}
		
		started = true;
		
		for(int i=0; i<emitter.Length; ++i)
		{
			// Each legacy emitter emits its minimum emission count, truncated, so 4.7 gives 4.
			emitter[i].Emit((int)emitter[i].minEmission);
		}
		
		if (systems != null)
		{
			for(int i=0; i<systems.Length; ++i)
			{
				systems[i].Play();
			}
		}
		
		StartCoroutine (DelayDestroy());
	}
	
	IEnumerator DelayDestroy()
	{
		yield return new WaitForSeconds (destroyDelay);
		started = false;
		Clear ();
		Spawner.Destroy (gameObject, false, false);
		
	}
	
	void Clear()
	{
		for (int i = 0; i < emitter.Length; ++i)
		{
			emitter[i].ClearParticles();
		}
		
		if (systems != null)
		{
			for(int i=0; i<systems.Length; ++i)
			{
				systems[i].Clear();
				systems[i].Stop();
			}
		}
		
	}
}
