/*
 * Holds one asset entry with a reference count, its loaded resource, its bundle and any WWW
 * request, and fires one-shot loaded or failed callbacks. Disposal removes preloaded objects,
 * hands unfinished downloads to AssetLoader, destroys or unloads the resource, then unloads the
 * bundle.
 */
using UnityEngine;
using System.Collections.Generic;

public class BundleItem : System.IDisposable
{
	internal int refCount;
	internal bool loaded;
	public readonly string assetPath;
	public Object resource;
	internal AssetBundle assetBundle;
	internal WWW loader;
	internal Object[] preloadedObjs;

	public 	BundleItem(string path)
	{
		assetPath = path;
		// Starts at one, counting the creator.
		refCount = 1;
	}

	internal event System.Action<BundleItem> loadedEvent;
	internal event System.Action<BundleItem> failedEvent;

	internal virtual void OnLoaded()
	{
		if (loadedEvent != null) loadedEvent(this);
		// Cleared after firing, so subscribers run once.
		loadedEvent = null;
	}

	internal virtual void OnFailed()
	{
		if (failedEvent != null) failedEvent(this);
		failedEvent = null;
	}
	public T getResource<T>() where T : UnityEngine.Object
	{
		// Null when the resource is missing or another type.
		return resource as T;
	}

	public void Dispose()
	{
		Dispose(false);
	}

	public void Dispose(bool disposeLoadedResources)
	{
		if(preloadedObjs != null)
		{
			foreach (Object obj in preloadedObjs)
			{
				if (obj != null)
				{
					AssetLoader.preloadedResources.Remove(obj.name);
					if (obj is GameObject)
					{
						Object.DestroyImmediate(obj, true);
					}
					else
					{
						Resources.UnloadAsset(obj);
					}
				}
			}
			preloadedObjs = null;
		}
		if (loader != null)
		{
			// An unfinished, error-free download is handed to AssetLoader instead of disposed.
			if (!loader.isDone && loader.error == null)
			{
				AssetLoader.AddUnusedBundle(assetPath, loader);
			}
			else
			{
				loader.Dispose();
			}
			loader = null;
		}
		if (resource != null)
		{
			var res = resource as GameObject;
			if (res != null)
			{
				// With no bundle, the holder's textures are unloaded and destroyed here.
				if(assetBundle == null)
				{
					var go = res;
					GunMaterialHolder holder = go.GetComponent<GunMaterialHolder>();
					if (holder != null) {
						foreach (Texture tex in holder.mainTextures) {
							if(tex!=null){
								Resources.UnloadAsset(tex);
								Object.DestroyImmediate(tex, true);
							}
						}
					}
				}
				Spawner.Release(res);
				Object.DestroyImmediate(res, true);
			}
			else
			{
				Resources.UnloadAsset(resource);
			}
		}

		if (assetBundle == null) return;
		// True also unloads objects already loaded from the bundle; Dispose() passes false.
		assetBundle.Unload(disposeLoadedResources);
		assetBundle = null;
	}
}
