/*
 * Renders one candidate row. The text fields are filled after one frame, then the head icon and
 * the rank icon load one after the other through the current window's loader. Each icon is
 * assigned only once its load finishes. The rank label reads, for example, "LV12".
 */
using UnityEngine;
using System.Collections;

public class GiftPersonItem : BaseListItem<GiftPersonData>
{
	public UISprite gender;
    public UILabel playerName;
    public UITexture head;
    public UITexture rank;
    public UILabel rankLevel;
    public UILabel status;
    public VipLevel vipLevel;

    protected override IEnumerator RenderTask ()
    {
        yield return 0;

        playerName.text = data.prop.name;
        vipLevel.SetLevel(data.prop.vipstatus);

        rankLevel.text = string.Format("LV{0}", data.prop.rank);
        status.text = data.State;

        string path = CsUserLogoMgr.instance.GetIconPath(data.prop.iconid);
        yield return WindowMgr.current.loader.Load(path);
        head.mainTexture = AssetLoader.getResource<Texture2D>(path);

        path = CsRankMgr.instance.getRankIconPath(data.prop.rank);
        yield return WindowMgr.current.loader.Load(path);
        rank.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }
}
