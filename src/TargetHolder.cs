/*
 * Turns two inspector-filled arrays of named assets into name lookups when the scene object wakes,
 * and hands the assets to the range spawners by name. An unknown name falls back to the first
 * entry of the matching array.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;


[Serializable]
public class TargetParam
{
    public string name;
    public Object resource;
}

public class TargetHolder : MonoBehaviour 
{
    public static TargetHolder Instance { get; private set; }

    public TargetParam[] targetResources;
    public TargetParam[] boxResources;

    readonly Dictionary<string, Object> targets = new Dictionary<string, Object>();
    readonly Dictionary<string, Object> boxs = new Dictionary<string, Object>();

    /// <summary>
    /// Dictionary.Add throws on a repeated name, so each array needs unique names.
    /// </summary>
    void Awake()
    {
        Instance = this;

        foreach (TargetParam param in targetResources)
        {
            targets.Add(param.name, param.resource);
        }

        foreach (TargetParam param in boxResources)
        {
            boxs.Add(param.name, param.resource);
        }
    }

    void OnDestroy()
    {
        Instance = null;
    }

    /// <summary>
    /// The fallback needs targetResources to have at least one entry.
    /// </summary>
    public Object GetTarget(string source)
    {
        Object res;
        if (targets.TryGetValue(source, out res)) return res;

        return targetResources[0].resource;
    }

    /// <summary>
    /// The fallback needs boxResources to have at least one entry.
    /// </summary>
    public Object GetBox(string source)
    {
        Object res;
        if (boxs.TryGetValue(source, out res)) return res;

        return boxResources[0].resource;
    }
}
