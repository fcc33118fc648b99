/*
 * Owns Unity objects registered by name and destroys them. Registering a different object under a
 * name already in use destroys the old one at once, and Release(name) destroys the named object.
 * OnDestroy destroys everything left, with asset destruction allowed.
 */
using System.Collections.Generic;
using UnityEngine;

public class Releaser : MonoBehaviour
{
    readonly Dictionary<string, UnityEngine.Object> releaseObjs = new Dictionary<string, UnityEngine.Object>();

    public void addAutoReleaseResource(UnityEngine.Object obj)
    {
        Object old;
        if (releaseObjs.TryGetValue(obj.name, out old) && old != obj)
        {
            Object.DestroyImmediate(old);
        }
        releaseObjs[obj.name] = obj;
    }

    public void OnDestroy()
    {
        foreach (var obj in releaseObjs.Values)
        {
            Object.DestroyImmediate(obj, true);
        }
        releaseObjs.Clear();
    }

    public void Release(string name)
    {
        Object old;
        if (releaseObjs.TryGetValue(name, out old))
        {
            Object.DestroyImmediate(old);
        }
    }
}
