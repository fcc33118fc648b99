/*
 * Keeps at most one instance of the effect prefab under this object at offset, optionally scaled
 * to one or to the prefab's own scale, and removes it after delay seconds if delay is positive.
 * Changed is the static entry point: it sets normalisation, then attaches or detaches. Attach
 * clears any previous instance first.
 */
using UnityEngine;
using System.Collections;

public class EffectCharger : MonoBehaviour
{
	[HideInInspector]
	public float delay = -1;
	
	public GameObject effect;
	
	public Vector3 offset = Vector3.back;
	
	[HideInInspector]
	public bool normlized;
	[HideInInspector]
	public bool keepsize;
	
	GameObject created;
	
	int delayIndex;
	
	public void Attach()
	{
		Detach ();
		
		if(effect != null)
		{
			created = (GameObject)Instantiate (effect, transform.position, transform.rotation);
			
			Transform cft = created.transform;
			
			cft.parent = transform;
			
			cft.localPosition = offset;
			
			// normlized takes precedence over keepsize. With neither set, the instance keeps the
			// world scale it had when it was parented.
			if(normlized)
			{
				cft.localScale = Vector3.one;
			}else if(keepsize)
			{
				cft.localScale = effect.transform.localScale;
			}
			
			if(delay > 0)
			{
				StartCoroutine (DelayTask ());
			}
		}
	}
	
	public void Detach()
	{
		if(created != null)
		{
			Destroy (created);
			created = null;
		}
	}
	
	public void OnDestroy()
	{
		if(created != null)
		{
			// The owner is going away, so the instance is destroyed at once. true permits
			// destroying assets.
			DestroyImmediate (created, true);
		}
		if(effect != null)
		{
			// This only releases the reference; the shared effect template itself is left intact.
			effect = null;
		}
	}
	
	IEnumerator DelayTask()
	{
		// Only the most recently started timer detaches. An Attach without a delay does not change
		// the index, so a pending timer still removes the new instance.
		var tmpIndex = ++delayIndex;
		
		yield return new WaitForSeconds (delay);
		
		if(tmpIndex == delayIndex)
		{
			Detach ();
		}
	}
	
	public static void Changed(EffectCharger holder, bool avail, bool normlized = true)
	{
		if(holder != null)
		{
			holder.normlized = normlized;
			if(avail)
			{
				holder.Attach ();
			}else{
				holder.Detach ();
			}
		}
	}
}
