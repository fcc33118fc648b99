/*
 * Keeps at most one live effect object per name on a single scene-wide instance, and parents each
 * one at this object's transform. Add reuses a live entry if there is one. Otherwise it
 * instantiates the resource directly, or, when AssetLoader has none, creates an empty placeholder
 * that Level fills once the asset loads. A delayed removal drops the name from effectObjs at once
 * but keeps the object in delayObjs until its timed destroy, so Clear can still reach it. All
 * static calls do nothing until Awake has run.
 */
using System.Collections.Generic;
using UnityEngine;

public class ACacheEffects : MonoBehaviour
{
    public const string Slaughter_FP_Fix = "Zombie_Fps_Hero";
    public const string Slaughter_TP_Fix = "Zombie_Hero";
    public const string Slaughter_FP_Faint = "Zombie_Fps_shield";
    
    private static ACacheEffects instance;

    private Transform cachedTrans;
    /// <summary>
    /// Keyed by effect name. A destroyed Unity object compares equal to null, so a stale entry does
    /// not block a new Add under the same name.
    /// </summary>
    private readonly Dictionary<string, GameObject> effectObjs = new Dictionary<string, GameObject>();
    /// <summary>
    /// Objects already scheduled for timed destruction, kept only so Clear can destroy them before
    /// their timer runs out.
    /// </summary>
    private readonly Dictionary<string, GameObject> delayObjs = new Dictionary<string, GameObject>();

    public void Awake()
    {
        instance = this;
        cachedTrans = transform;
    }

    public void OnDestroy()
    {
        instance = null;
        cachedTrans = null;
    }

    public static void Add(string name, float delay = 0)
    {
        if (instance != null && !string.IsNullOrEmpty(name))
        {
            GameObject obj;
            instance.effectObjs.TryGetValue(name, out obj);
            // A new object is built only when no live one is registered, so repeated Add calls
            // with the same name do nothing.
            if (obj == null)
            {
                Transform effectTrans;
                GameObject resource = AssetLoader.getResource<GameObject>(name);
				if (resource != null)
                {
                    obj = (GameObject)Instantiate(resource);
					obj.SetActive(true);
					effectTrans = obj.transform;
                }
                else
                {
                    obj = new GameObject(name);
                	effectTrans = obj.transform;
                    Level.Instance.LoadDynamicAssets(name, (item) =>
                    {
						// The placeholder may have been removed before loading finished; a
						// destroyed Transform compares equal to null, so the loaded effect is then
						// not attached.
						if (effectTrans != null)
						{
							GameObject fx = (GameObject)Instantiate(item.getResource<GameObject>());
							fx.SetActive(true);
							
							Transform fxTrans = fx.transform;
							fxTrans.parent = effectTrans;
							fxTrans.localPosition = Vector3.zero;
							fxTrans.localRotation = Quaternion.identity;
							fxTrans.localScale = Vector3.one;
						}
                    });
                    if (delay > 0)
                    {
                        Remove(name, delay);
                    }
                }
                effectTrans.parent = instance.cachedTrans;
                effectTrans.localPosition = Vector3.zero;
                effectTrans.localRotation = Quaternion.identity;
                effectTrans.localScale = Vector3.one;
                instance.effectObjs[name] = obj;

                // A positive delay registers the object and then schedules its destruction, so
                // Add("x", 2) shows it for about two seconds.
                if (delay > 0)
                {
                    Remove(name, delay);
                }
            }
        }
    }

    public static void Remove(string name)
    {
        Remove(name, 0);
    }

    public static void Clear()
    {
        if (instance != null)
        {
            foreach (GameObject obj in instance.effectObjs.Values)
            {
                Destroy(obj);
            }
            instance.effectObjs.Clear();

            foreach (GameObject obj in instance.delayObjs.Values)
            {
                if (obj != null)
                {
                    Destroy(obj);
                }
            }
            instance.delayObjs.Clear();
        }
    }

    private static void Remove(string name, float delay)
    {
        GameObject obj;
        if (instance != null && instance.effectObjs.TryGetValue(name, out obj) && obj != null)
        {
            instance.effectObjs.Remove(name);
            // With delay 0 Unity destroys the object at the end of the frame. Either way the name
            // is freed at once, so a following Add builds a fresh object.
            Destroy(obj, delay);
            if (delay > 0)
            {
                instance.delayObjs[name] = obj;
            }
        }
    }
}
