/*
 * Pools GameObject instances per prefab or Resources path so they can be reused instead of being
 * instantiated and destroyed each time. The static Create overloads find or build a Spawner, take
 * an instance from it and record in allocatorTrack which pool owns it. The static Destroy uses
 * that record to hand the instance back to its pool, or destroys it outright if no pool owns it.
 * Reserve prewarms a pool, Release empties pools, and the GC coroutine slowly frees idle instances
 * from pools marked heavy.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public sealed class Spawner : UnityEngine.Object
{
	/// <summary>
	/// Prewarms initialSize instances and marks them DontDestroyOnLoad so they survive scene loads.
	/// Each one is hidden by deactivating it, or, in unreachable mode, by disabling its renderers,
	/// or by moving it to unreachablePos if it has no renderers.
	/// </summary>
	public Spawner (UnityEngine.Object prefab, int initialSize = 0, bool moveToUnreachablePos =false, bool isHeavy = false)
	{
		this.isHeavy = isHeavy;
		this.moveToUnreachablePos = moveToUnreachablePos;
		original = prefab;
		for (int idx=0; idx<initialSize; idx++) {
			var obj = (GameObject)Instantiate(original, Vector3.zero, Quaternion.identity);
			DontDestroyOnLoad (obj);
			if (!moveToUnreachablePos) {
				obj.SetActive(false);
			} else {
				Renderer[] renderers = obj.GetComponentsInChildren<Renderer>();
				if(renderers.Length > 0) {
					foreach(Renderer renderer in renderers) {
						renderer.enabled = false;
					}
				} else {
					obj.transform.position = unreachablePos;
				}
			}
			inactiveObjects.AddLast((UnusedGameObj)obj);
		}
	}

	/// <summary>
	/// Pools keyed by prefab. allocatorTrack maps each handed-out instance to its owning pool, and
	/// pathPool maps Resources paths to pools.
	/// </summary>
	static Dictionary<UnityEngine.Object, Spawner> poolSystems = new Dictionary<UnityEngine.Object, Spawner>();
	static Dictionary<UnityEngine.Object, Spawner> allocatorTrack = new Dictionary<UnityEngine.Object, Spawner>();
	static Dictionary<string, Spawner> pathPool = new Dictionary<string, Spawner>();

	static readonly Vector3 unreachablePos = new Vector3 (1000, 1000, 1000);

	public static void Report()
	{
		Debug.Log ("---Spawner report---");
		foreach (var pair in poolSystems) {
			// Passing the prefab as the context object lets a click on the log entry select it in
			// the editor.
			Debug.Log("pool "+pair.Key.name, pair.Key);
		}
		Debug.Log ("---Spawner finished---");
	}

	public static void Release(UnityEngine.Object prefab)
	{
		Spawner pool;
		if (!poolSystems.TryGetValue (prefab, out pool))
			return;
		// Destroys the pool's instances and unregisters it; entries in allocatorTrack for those
		// instances are removed by CleanUp.
		pool.CleanUp ();
		poolSystems.Remove (prefab);
	}

	public static GameObject Create(UnityEngine.Object prefab, bool moveToUnreachablePos =false, bool setactive = true, bool heavy = false)
	{
		Spawner pool;
		if (!poolSystems.TryGetValue (prefab, out pool)) {
			pool = new Spawner (prefab, 0, moveToUnreachablePos, heavy);
			poolSystems [prefab] = pool;
		}
		// The pool's hiding mode is overwritten on every call, so it follows the most recent
		// caller; heavy only takes effect when the pool is first built.
		pool.moveToUnreachablePos = moveToUnreachablePos;
		bool dummy;
		var instance = pool.CreateInstance (out dummy, setactive);
		allocatorTrack [instance] = pool;
		return instance;
	}

	public static GameObject Create(UnityEngine.Object prefab, out bool isJustCreated, bool heavy = false, bool moveToUnreachablePos =false)
	{
		Spawner pool;
		if (!poolSystems.TryGetValue (prefab, out pool)) {
			pool = new Spawner (prefab, 0, moveToUnreachablePos, heavy);
			poolSystems [prefab] = pool;
		}
		pool.moveToUnreachablePos = moveToUnreachablePos;
		bool created;
		var instance = pool.CreateInstance (out created);
		isJustCreated = created;
		allocatorTrack [instance] = pool;
		return instance;
	}

	public static GameObject Create(UnityEngine.Object prefab, Vector3 pos, Quaternion rot)
	{
		// Uses the default arguments, so this also switches the pool back to deactivation mode.
		var instance = Create (prefab);
		var trans = instance.transform;
		trans.position = pos;
		trans.rotation = rot;
		return instance;
	}

	public static GameObject Create(string path, bool moveToUnreachablePos =false)
	{
		Spawner pool;
		if (!pathPool.TryGetValue (path, out pool)) {
			// A path and a prefab reference that resolve to the same loaded object share one pool,
			// because the prefab-keyed lookup runs before a new pool is built.
			GameObject obj = (GameObject)Resources.Load (path);
			if (!poolSystems.TryGetValue (obj, out pool)) {
				pool = new Spawner (obj, 0, moveToUnreachablePos);
				poolSystems.Add (obj, pool);
			}
			pathPool.Add (path, pool);
		}

		pool.moveToUnreachablePos = moveToUnreachablePos;

		bool newCreated;
		var inst = pool.CreateInstance (out newCreated, true);
		allocatorTrack [inst] = pool;
		return inst;
	}
	
	public static void Reserve(string path, int count, bool moveToUnreachablePos =false)
	{
		Spawner pool;
		if (!pathPool.TryGetValue (path, out pool)) {
			GameObject obj = (GameObject)Resources.Load (path);
			if (!poolSystems.TryGetValue (obj, out pool)) {
				// A new pool is prewarmed by its constructor, so the following Reserve(count)
				// finds enough inactive instances and adds none.
				pool = new Spawner (obj, count, moveToUnreachablePos);
				poolSystems.Add (obj, pool);
			}
			pathPool.Add (path, pool);
		}
		pool.Reserve (count);
	}

	public static void Reserve(UnityEngine.Object prefab, int count, bool moveToUnreachablePos =false, int maxSize = 0)
	{
		if (prefab == null)
			return;
		Spawner pool;
		if (!poolSystems.TryGetValue (prefab, out pool)) {
			pool = new Spawner (prefab, count, moveToUnreachablePos);
			poolSystems.Add (prefab, pool);
		}
		pool.Reserve (count);
		// maxSize becomes the cap used by CreateInstance, with 0 meaning no cap; each call
		// overwrites it.
		pool.maxActiveSize = maxSize;
	}

	public static void Destroy(GameObject obj, bool disposed = false, bool igoreToUnreachable = false)
	{
		if (obj == null)
			return;
		// Detaches the instance so a later parent teardown does not destroy a pooled object; this
		// also makes the localPosition set in ReleaseInstance a world position.
		obj.transform.parent = null;
		Spawner pool;
		if (!allocatorTrack.TryGetValue (obj, out pool)) {
			UnityEngine.Object.Destroy (obj);
			return;
		}
		pool.ReleaseInstance (obj, disposed, igoreToUnreachable);
		// Once a disposed release leaves the pool with no active instances, the pool is dropped
		// and its idle instances are destroyed immediately.
		if (pool.ActiveSize == 0 && disposed) {
			poolSystems.Remove(pool.original);
			foreach(var itr in pool.inactiveObjects) {
				if(itr.go != null) {
					DestroyImmediate (itr.go);
				}
			}
		}
		allocatorTrack.Remove (obj);
	}

	public static void Release(string path, bool destroy = true)
	{
		Spawner pool;
		if (!pathPool.TryGetValue (path, out pool))
			return;
		// Empties the pool but leaves it registered under both the path and the prefab.
		pool.CleanUp (destroy);
	}

	public static void Release(bool destroy = true)
	{
		// Each dictionary is swapped for a new one before it is iterated, because CleanUp removes
		// entries from allocatorTrack; without the swap, the enumeration of allocatorTrack would
		// throw on modification.
		var poolSystems = Spawner.poolSystems;
		Spawner.poolSystems = new Dictionary<UnityEngine.Object, Spawner> ();
		foreach (var pair in poolSystems) {
			pair.Value.CleanUp (destroy);
		}
		var allocatorTrack = Spawner.allocatorTrack;
		Spawner.allocatorTrack = new Dictionary<UnityEngine.Object, Spawner> ();
		foreach (var pair in allocatorTrack) {
			pair.Value.CleanUp (destroy);
		}
		
		var pathPool = Spawner.pathPool;
		Spawner.pathPool = new Dictionary<string, Spawner> ();
		foreach (var pair in pathPool) {
			pair.Value.CleanUp (destroy);
		}
	}

	/// <summary>
	/// Tops up only the inactive list to size. For example, size 5 with 2 idle instances
	/// instantiates 3, while size 2 or less does nothing.
	/// </summary>
	public void Reserve(int size)
	{
		if(size <= inactiveObjects.Count)
			return;
		var count = size - inactiveObjects.Count;
		for (int idx =0; idx<count; idx++) {
			var obj = (GameObject)Instantiate(original, Vector3.zero, Quaternion.identity);
			if (!moveToUnreachablePos) {
				obj.SetActive(false);
			} else {
				var renderers = obj.GetComponentsInChildren<Renderer>();
				if(renderers.Length > 0) {
					foreach(Renderer renderer in renderers) {
						renderer.enabled = false;
					}
				} else {
					obj.transform.position = unreachablePos;
				}
			}
			DontDestroyOnLoad(obj);
			inactiveObjects.AddLast((UnusedGameObj)obj);
		}
	}

	private readonly UnityEngine.Object original;
	private bool moveToUnreachablePos;
	private int maxActiveSize;
	private bool isHeavy;

	public void CleanUp(bool destroy = true)
	{
		if (destroy) {
			foreach (var element in activeObjects) {
				// Because the entry is removed first, the Destroy call below resolves to
				// Spawner.Destroy, finds no owner and falls through to Unity's Destroy.
				allocatorTrack.Remove (element);
				if (element != null)
					Destroy (element);
			}
			foreach (var itr in inactiveObjects) {
				if (itr.go != null)
					Destroy (itr.go, false, false);
			}
		} else {
			foreach (var element in activeObjects) {
				allocatorTrack.Remove (element);
			}
		}
		
		inactiveObjects.Clear ();
		activeObjects.Clear ();
	}

	readonly LinkedList<UnusedGameObj> inactiveObjects = new LinkedList<UnusedGameObj> ();
	readonly LinkedList<GameObject> activeObjects = new LinkedList<GameObject>();

	public int PoolSize {
		get { return inactiveObjects.Count + activeObjects.Count; }
	}

	public int ActiveSize {
		get { return activeObjects.Count; }
	}

	public int InActiveSize {
		get {return inactiveObjects.Count;}
	}

	public static System.Collections.IEnumerator GC()
	{
		while (true) {
			// Waits until at least 0.1 seconds have passed since AssetLoader's last recorded
			// access, so freeing never overlaps active loading.
			while(Time.time - AssetLoader.LastAccessLoadedResTime < 0.1f) {
				yield return new WaitForSeconds(0.1f);
			}
		
			var time = Time.time;
			bool destroyed = false;
			// Each pass destroys at most one idle instance, taken from the first heavy pool that
			// has an entry older than 10 seconds. It then waits 0.2 seconds, or 1 second if
			// nothing was freed, so three stale entries take about three short passes to clear.
			foreach (var pool in poolSystems.Values) {
				if (!pool.isHeavy)
					continue;
				LinkedListNode<UnusedGameObj> itr = pool.inactiveObjects.First;
				while (itr != null) {
					if(time - itr.Value.createdTime > 10.0f) {
						pool.inactiveObjects.Remove(itr);
						destroyed = true;
						GameObject.DestroyImmediate(itr.Value.go);
						break;
					}
					itr = itr.Next;
				}
				if (destroyed)
					break;
			}
			yield return new WaitForSeconds (destroyed == false ? 1.0f : 0.2f);
		}
	}

	public void ReleaseInstance (GameObject element, bool disposed = false, bool igoreToUnreachable = false) 
	{
		if (disposed) {
			// A disposed instance may sit in either list. Debug.Break pauses the editor when it is
			// found in neither.
			bool success = activeObjects.Remove(element);
			for(var itr = inactiveObjects.First; itr != null; itr = itr.Next) {
				if(itr.Value.go == element) {
					inactiveObjects.Remove(itr);
					success = true;
				}
			}
			if(!success) {
				Debug.Log("remove inactive object failed");
				Debug.Break();
			}
			GameObject.DestroyImmediate(element);
		} else {
			// Hiding here mirrors the constructor. igoreToUnreachable leaves a renderer-less
			// object where it is instead of moving it away.
			if (moveToUnreachablePos) {
				Renderer[] renderers = element.GetComponentsInChildren<Renderer>();
				if(renderers.Length > 0) {
					foreach(Renderer renderer in renderers) {
						renderer.enabled = false;
					}
				} else if(!igoreToUnreachable) {
					element.transform.localPosition = unreachablePos;
				}
			} else {
				element.SetActive(false);
			}
			activeObjects.Remove(element);
			inactiveObjects.AddLast((UnusedGameObj)element);
		}
	}

	public GameObject CreateInstance (out bool isJustCreated, bool setActive = true) 
	{
		GameObject element = null;
		isJustCreated = false;
		while (true) {
			// If there are prior used instances available, return those:
			if (this.inactiveObjects.Count == 0) {
				// A maxActiveSize of 0 means no cap. At the cap, the oldest active instance is
				// deactivated, active again and reused, and entries already destroyed elsewhere are
				// dropped.
				if(maxActiveSize > 0 ) {
					while(activeObjects.Count >= maxActiveSize) {
						element = activeObjects.First.Value;
						activeObjects.RemoveFirst();
						if(element != null) {
							element.SetActive(false);
							element.SetActive(true);
							break;
						}
					}
				}
				if(element == null) {
					element = (GameObject)Instantiate(original, Vector3.zero, Quaternion.identity);
					DontDestroyOnLoad (element);
					isJustCreated = true;
				}
				break;
			}
			// Entries whose objects were destroyed elsewhere compare equal to null under Unity's
			// rules, so they are discarded and the loop tries the next one.
			element = this.inactiveObjects.First.Value.go;
			inactiveObjects.RemoveFirst();
			if(element != null) {
				break;
			}
		}
		activeObjects.AddLast (element);
		// Re-enables renderers that a release disabled and sends OnRenderEnabled to each one it
		// turns back on. In unreachable mode the position is not restored, so the caller must
		// place the instance, as Create(prefab, pos, rot) does.
		if (!moveToUnreachablePos && setActive) {
			element.SetActive (true);
			
			var renderers = element.GetComponentsInChildren<Renderer>();
			foreach(var renderer in renderers) {
				if(!renderer.enabled) {
					renderer.enabled = true;
					renderer.SendMessage("OnRenderEnabled", SendMessageOptions.DontRequireReceiver);
				}
			}
			
		} else {
			// With setActive false in deactivation mode, an instance that was deactivated stays
			// inactive; only its renderers are re-enabled.
			var renderers = element.GetComponentsInChildren<Renderer>();
			if(renderers.Length > 0) {
				foreach(var renderer in renderers) {
					if(!renderer.enabled) {
						renderer.enabled = true;
						renderer.SendMessage("OnRenderEnabled", SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}
		return element;
	}
}
