/*
 * Spawns a prototype effect by name as a child of this transform, one unit back along local z with
 * identity rotation and unit scale, and destroys it after the given duration. Instance points to
 * the most recently awakened component.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class AWarUIEffects : MonoBehaviour
{
    private Transform cachedTrans;

    public static AWarUIEffects Instance { get; protected set; }

    public void Awake()
    {
        Instance = this;
        cachedTrans = transform;
    }

    public void OnDestroy() 
    {
        Instance = null;
    }

    public void Attach(string effectName, float duration)
    {
        GameObject prefab = ACache.GetPrototype(effectName);
        // Parenting below replaces this world placement with local values.
        GameObject obj = (GameObject)Instantiate(prefab, cachedTrans.position, Quaternion.identity);
        Transform objTrans = obj.transform;
        
        objTrans.parent = cachedTrans;
        objTrans.localPosition = Vector3.back;
        objTrans.localScale = Vector3.one;
        objTrans.localRotation = Quaternion.identity;
        
        Destroy(obj, duration);
    }
}
