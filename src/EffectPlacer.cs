/*
 * Holds at most one effect instance, snapped to a destination transform with identity local
 * position, rotation and scale. The static Changed overloads either attach or detach by
 * visibility, or attach with a lifetime after which Unity destroys the instance.
 */
using UnityEngine;

public class EffectPlacer : MonoBehaviour
{
	public GameObject effect;
	
	GameObject created;
	
	void Attach(Transform dest, float time = 0)
	{
		Detach ();
		
		if(effect != null)
		{
			created = (GameObject)Instantiate (effect, dest.position, dest.rotation);
			created.transform.parent = dest;
			created.transform.localPosition = Vector3.zero;
			created.transform.localScale = Vector3.one;
			created.transform.localRotation = Quaternion.identity;
			// A time of zero or less keeps the instance until the next Detach or Attach.
			if(time > 0)
			{
				Destroy (created, time);
			}
		}
	}
	
	void Detach()
	{
		if(created != null)
		{
			Destroy (created);
			created = null;
		}
	}
	
	public static void Changed(EffectPlacer holder, Transform dest, bool visible)
	{
		if(holder != null)
		{
			if(visible)
			{
				holder.Attach (dest);
			}else{
				holder.Detach ();
			}
		}
	}
	
	public static void Changed(EffectPlacer holder, Transform dest, float time)
	{
		if(holder != null)
		{
			holder.Attach (dest, time);
		}
	}
}
