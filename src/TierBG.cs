/*
 * Loads the background texture for a tier at one of three sizes chosen by type, and clears it when
 * disabled.
 */
using System.Collections;
using UnityEngine;
using com.syvanex.data;

public class TierBG : MonoBehaviour
{
    public Type type;
    public UITexture texture;


    /// <summary>
    /// Last tier rendered, compared by reference so the same tier is not loaded twice; cleared in
    /// Clear so the next Render reloads.
    /// </summary>
    private Tier tierData = null;
    public void Awake()
    {
        if (texture != null)
        {
            texture.mainTexture = null;
        }
    }

    public void OnDisable()
    {
        Clear();
    }

    public void Render(com.syvanex.data.Tier tier, AssetLoader loader)
    {
        if( tierData == tier)
            return;
        // The tier is recorded before the type check, so an unmatched type still blocks a repeat
        // call for the same tier.
        tierData = tier;

        var path = string.Empty;
        switch (type)
        {
            case Type.Small:
                path = tier.bg_small;
                break;

            case Type.Middle:
                path = tier.bg_middle;
                break;

            case Type.Big:
                path = tier.bg_big;
                break;

            default:
                return;
        } 

        if (texture != null)
        {
            StartCoroutine(RenderTask(path, loader));
        }
    }

    public void Clear()
    {
        tierData = null;
        if (texture != null)
        {
            texture.mainTexture = null;
        }
    }

    private IEnumerator RenderTask(string tierbg,AssetLoader loader)
    {
        var path = GameData.instance.GetTierPath(tierbg);
        // Waits for the loader before reading the cached texture.
        yield return loader.Load(path);
        texture.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }

    public enum Type
    {
        Small,
        Middle,
        Big
    }


}
