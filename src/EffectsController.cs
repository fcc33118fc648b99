/*
 * EffectDynHolder loads a named prefab through an AssetLoader assigned by its caller and keeps one
 * instance one unit back under this object. ParticleSystemController plays, stops and pauses every
 * child particle system and animation together. Play restarts them, optionally looping, and can
 * disable the object after a delay. Stop clears them and deactivates the object. Deactivation
 * reaches Stop through OnDisable.
 */
using UnityEngine;
using System.Collections;

public class EffectDynHolder : MonoBehaviour 
{
	public string fxName{get; internal set;} 
	GameObject effect;
		
	/// <summary>
	/// Must be assigned before Attach, because LoadDynamic uses it without a null check.
	/// </summary>
	public AssetLoader loader{get; internal set;}
	
	public void Attach()
	{
		Detach ();
		
		if(!string.IsNullOrEmpty(fxName))
		{
			LoadDynamic(fxName, delegate(BundleItem item) {
				GameObject fx = item.getResource<GameObject>();
				effect = (GameObject)Instantiate (fx, transform.position + Vector3.back, Quaternion.identity);					
				Transform trans = effect.transform;
				trans.parent = transform;
				trans.localPosition = Vector3.back;
				trans.localRotation = Quaternion.identity;
				// Copying the prefab's local scale replaces the scale adjustment made when the
				// instance was parented.
				trans.localScale = fx.transform.localScale;
			});
		}
	}
	
	public void Detach()
	{
		if(effect != null)
		{
			Destroy (effect);
			effect = null;
		}
	}
	
	private void LoadDynamic(string resname, System.Action<BundleItem> handler)
	{
		loader.Load ("dynamic/" + resname, handler, true, null);
	}
}

public class ParticleSystemController : MonoBehaviour
{
	ParticleSystem[] particleSystems;
	Animation[] anims;
	public float delayDisableTime;
	/// <summary>
	/// It starts true, so Pause does nothing before the first Play.
	/// </summary>
	bool stoppped = true;
	bool isPausing;
	
	public void Awake()
	{
		particleSystems = GetComponentsInChildren<ParticleSystem> (true);
		anims =  GetComponentsInChildren<Animation> (true);
	}
	
	public void Play(Vector3 pos, bool loop = false)
	{
		if(!gameObject.activeSelf)
		{
			gameObject.SetActive (true);
		}
		
		stoppped = false;
		// Cancels a pending delayDisable from an earlier Play, so that timer cannot hide this run
		// early.
		StopAllCoroutines ();
		
		pos.z = -1;
		transform.position = pos;
		
		if(particleSystems != null)
		{
			foreach(var pf in particleSystems)
			{
				if(pf != null)
				{
					pf.loop = loop;
					pf.Play();
				}
			}
		}
		
		if(anims != null)
		{
			foreach(var anim in anims)
			{
				if(anim != null)
				{
					anim.Stop ();
					anim.Play();
				}
			}
		}
		
		if(delayDisableTime > 0)
		{
			StartCoroutine (delayDisable());
		}
	}
	
	public void Pause(bool pause)
	{
		if(stoppped)
		{
			return;
		}
		
		// Pausing calls Stop(false), which deactivates the object; OnDisable then sees isPausing
		// and keeps stoppped false. Pause(false) can therefore resume with a looping Play.
		isPausing = pause;
		
		if(isPausing)
		{
			Stop (false);
		}
		else
		{
			Play (true);
		}
	}
	
	public void Play(bool loop = false)
	{
		if(!gameObject.activeSelf)
		{
			gameObject.SetActive (true);
		}
		
		stoppped = false;
		StopAllCoroutines ();
		
		if(particleSystems != null)
		{
			foreach(var pf in particleSystems)
			{
				if(pf == null) continue;
				pf.loop = loop;
				pf.Play();
			}
		}
		
		if(anims != null)
		{
			foreach(var anim in anims)
			{
				if(anim == null) continue;
				anim.Stop ();
				anim.Play();
			}
		}
		
		if(delayDisableTime > 0)
		{
			StartCoroutine (delayDisable());
		}
	}
	
	IEnumerator delayDisable()
	{
		yield return new WaitForSeconds (delayDisableTime);
		gameObject.SetActive (false);
	}
	
	public void Stop(bool stopped = true)
	{
		stoppped = stopped;
		if(particleSystems == null) return;
		
		if(gameObject == null || !gameObject.activeSelf)
		{
			return;
		}
		
		foreach(var fx in particleSystems)
		{
			fx.loop = false;
			fx.Stop();
			fx.Clear();
		}
		
		foreach(var anim in anims)
		{
			anim.Stop();
		}
		
		gameObject.SetActive (false);
	}
	
	public void OnDisable()
	{
		if(isPausing)
		{
			Stop (false);
		}else
		{
			Stop();
		}
	}
}
