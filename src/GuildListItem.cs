/*
 * List entry for a guild summary: writes the name, member count and owner, then loads the icon
 * and, if a flag texture is assigned, the flag, through the current window's loader. The loads run
 * one after another, and each is awaited before its texture is read.
 */
using System.Collections;
using System.Globalization;

using UnityEngine;

using com.syvanex.data;
using com.syvanex.society;

public class GuildListItem : BaseListItem<SocietyBriefInfo> {

    public UITexture icon;
    public UITexture flag;

    public UILabel owner;
    public UILabel guildName;
    public UILabel memberCount;
    public UILabel status;

    protected override IEnumerator RenderTask() {
        guildName.text = data.name;
        // Invariant culture keeps the count free of locale formatting.
        memberCount.text = data.count.ToString(CultureInfo.InvariantCulture);
        owner.text = data.ownername;

        AssetLoader loader = WindowMgr.current.loader;
        string path = CsGuildMgr.instance.GetIconPath(data.icon);
        yield return loader.Load(path, true,true);
        icon.mainTexture = AssetLoader.getResource<Texture2D>(path);

        // The flag widget is optional; without it only the icon is loaded.
        if (flag != null) {
            path = CsGuildMgr.instance.GetIconPath(data.flag);
            yield return loader.Load(path, true,true);
            flag.mainTexture = AssetLoader.getResource<Texture2D>(path);
        }
    }

    /// <summary>
    /// Only the icon is cleared on disable; the flag texture stays assigned.
    /// </summary>
    public void OnDisable() {
        icon.mainTexture = null;
    }

}
