/*
 * When enabled, places the effectObj prefab under effectPos (this object if unset), and removes it
 * when this object itself is deactivated. Attach(string) instead loads a prefab by name through a
 * lazily added AssetLoader and parents each loaded copy one unit back. Loaded copies are held only
 * in a local variable, so Detach removes only the enable-path instance.
 */
using UnityEngine;

public class EffectHolder : MonoBehaviour
{
	public GameObject effectPos;
	public GameObject effectObj;
	public bool normlized;
	public Vector3 offset = Vector3.back;
	GameObject instance;
	
	AssetLoader loader;
	
	public void OnEnable()
	{
		if(effectPos == null)
		{
			effectPos = gameObject;
		}
		Attach(effectPos.transform, effectObj);
	}
	
	public void OnDisable()
	{
		// activeSelf is false only when this object was deactivated, so disabling a parent or just
		// this component leaves the effect in place.
		if(!gameObject.activeSelf)
		{
			Detach ();
		}
	}
	
	public void Attach(string fxname)
	{
		if(!string.IsNullOrEmpty(fxname))
		{
			LoadDynamic(fxname, delegate(BundleItem item) {
				GameObject fx = item.getResource<GameObject>();
				GameObject instance = (GameObject)Instantiate (fx, transform.position + Vector3.back, Quaternion.identity);					
				
				Transform instanceT = instance.transform;
				instanceT.parent = transform;
				instanceT.localPosition = Vector3.back;
				instanceT.localRotation = Quaternion.identity;
			});
		}
	}
	
	private void LoadDynamic(string resname, System.Action<BundleItem> handler)
	{
		if(loader == null)
		{
			loader = gameObject.AddComponent<AssetLoader>();
		}
		// Names are requested under the dynamic/ prefix, so fxname spark loads dynamic/spark.
		loader.Load ("dynamic/" + resname, handler, true, null);
	}
	
	void Attach(Transform dest, GameObject effect)
	{
		Detach ();
		
		if(effect != null)
		{
			instance = (GameObject)Instantiate (effect, dest.position, dest.rotation);
			instance.transform.parent = dest;
			instance.transform.localPosition = offset;
			// Unless normlized is set, the instance is scaled by 360 on every axis in dest's local
			// space.
			instance.transform.localScale = Vector3.one * (normlized ? 1 : 360);
		}
	}
	
	void Detach()
	{
		if(instance != null)
		{
			Destroy (instance);
			instance = null;
		}
	}
}
