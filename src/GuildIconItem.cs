/*
 * List entry that loads the icon texture for a clan icon id through the current window's asset
 * loader and drops the texture when disabled.
 */
using System.Collections;

using UnityEngine;


using com.syvanex.data;

public class GuildIconItem : BaseListItem<ClanIcon> {

    public UITexture icon;

    [HideInInspector]
    public int iconId;

    protected override IEnumerator RenderTask() {
        string path = CsGuildMgr.instance.GetIconPath(data.id);
        AssetLoader loader = WindowMgr.current.loader;
        // Waits for the load before reading the texture from the loader's resources.
        yield return loader.Load(path, true,true);
        Texture2D texture = AssetLoader.getResource<Texture2D>(path);
        icon.mainTexture = texture;
    }


    public void OnDisable() {
        icon.mainTexture = null;
    }
}
