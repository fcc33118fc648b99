/*
 * Remembers each renderer's original material array and the temporary materials made for it.
 * Recover, which also runs on disable, restores the originals on renderers that still exist,
 * destroys the temporary materials and then empties both maps. A later call for the same renderer
 * replaces its earlier entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class MaterialRecover : MonoBehaviour
{
    private Dictionary<Renderer, Material[]> recovers = new Dictionary<Renderer, Material[]>();
    private Dictionary<Renderer, Material[]> releasers = new Dictionary<Renderer, Material[]>();

    public void OnDisable()
    {
        Recover();
    }

    public void Recover()
    {
        foreach (var item in recovers)
        {
            if (item.Key != null) item.Key.sharedMaterials = item.Value;
        }

        recovers.Clear();

        foreach (var item in releasers)
        {
            foreach (var mat in item.Value)
            {
                if(mat!=null) Object.DestroyImmediate(mat);
            }
        }

        releasers.Clear();
    }



    public void AddRecoverRes(Renderer render, Material[] recover)
    {
        recovers[render] = recover;
    }

    public void AddReleaseRes(Renderer render, Material[] recover)
    {
        releasers[render] = recover;
    }
}
