/*
 * List entry for a player: shows the name and loads the icon for that player's rank through the
 * current window's loader, then clears the texture on disable.
 */
using System.Collections;

using UnityEngine;


public class GuildInvitationItem : BaseListItem<FriendStatus> {

    public UILabel playerName;
    public UITexture rank;

    protected override IEnumerator RenderTask() {
        playerName.text = data.property.name;
        // The icon path depends only on the rank value.
        string path = CsRankMgr.instance.getRankIconPath(data.property.rank);
        AssetLoader loader = WindowMgr.current.loader;
        yield return loader.Load(path, true,true);
        Texture2D texture = AssetLoader.getResource<Texture2D>(path);
        rank.mainTexture = texture;
    }

    public void OnDisable() {
        rank.mainTexture = null;
    }
}
