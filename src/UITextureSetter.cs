/*
 * Gives the attached UITexture the texture at path. An already loaded resource is used first;
 * otherwise the texture is loaded through the level's or the main UI's asset loader. If neither
 * yields a texture, mainTexture is set to null.
 */
using System.Collections;
using UnityEngine;

public class UITextureSetter : MonoBehaviour
{
    public string path;
    public IEnumerator Start()
    {
        var uiTexture = GetComponent<UITexture>();
        var tex = AssetLoader.getResource<Texture2D>(path);
        if (tex == null)
        {
            if (Level.Instance != null && Level.Instance.AssetLoader != null)
            {
                yield return Level.Instance.AssetLoader.Load(path, true, true);
                tex = AssetLoader.getResource<Texture2D>(path);
            }
            else if (MainUI.mainUI != null && MainUI.mainUI.assetLoader != null)
            {
                yield return MainUI.mainUI.assetLoader.Load(path, true, true);
                tex = AssetLoader.getResource<Texture2D>(path);
            }
        }
        uiTexture.mainTexture = tex;
    }
}
