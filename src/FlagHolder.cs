/*
 * Creates one copy of the prototype under this object at offset when Changed reports it available.
 * The copy is destroyed when it becomes unavailable or when this object is destroyed.
 */
using UnityEngine;

public class FlagHolder : MonoBehaviour
{
	public GameObject prototype;
	
	GameObject createObj;
	public Vector3 offset = Vector3.back;
	
	void Attach()
	{
		// Repeated attach requests keep the existing copy instead of replacing it.
		if(createObj != null) return;
		
		if(prototype != null)
		{
			createObj = (GameObject)Instantiate(prototype, transform.position, transform.rotation);
			var ctrans = createObj.transform;
			ctrans.parent = transform;
			ctrans.localPosition = offset;
			ctrans.localScale = Vector3.one;
		}		
	}
	
	void Detach()
	{
		if(createObj != null)
		{
			Destroy(createObj);
			createObj = null;
		}
	}
	
	public void OnDestroy()
	{
		if(createObj != null)
		{
			DestroyImmediate(createObj, true);
		}
	}
	
	public static void Changed(FlagHolder holder, bool avail)
	{
		if(holder != null)
		{
			if(avail)
			{
				holder.Attach();
			}
			else
			{
				holder.Detach();
			}
		}
	}
}
