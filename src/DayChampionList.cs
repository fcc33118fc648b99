/*
 * Renders rows of a champion list, each built from a role id and a Property. A row fills in the
 * name, VIP level, level label and medal count at once. It then waits for the head icon and then
 * the rank icon from the current window's loader. Disabling the row drops both textures.
 */
using com.syvanex.friend;
using com.syvanex.user;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class DayChampionList: ListComponent<DayChampionData>
{
}

public class DayChampionData
{
    public int roleid;
    public Property property;
}

public class DayChampionListItem: BaseListItem<DayChampionData>
{
    public UITexture Head;
    public UITexture Rank;
    public UILabel Level;
    public UILabel Name;
    public VipLevel Vip;
    public MedalStatics Medals;

    protected override IEnumerator RenderTask()
    {
         
        Name.text = data.property.name;
        Vip.SetLevel(data.property.vipstatus, false, false);
        // The level label shows Property.rank, so rank 12 reads "LV.12".
        Level.text = string.Format("LV.{0}", data.property.rank);
        Medals.SetCount(UserManager.GetMetalCount(data.property.medals));

        AssetLoader loader = WindowMgr.current.loader;
        string path = CsUserLogoMgr.instance.GetIconPath(data.property.iconid);
        yield return loader.Load(path, true, true);
        Head.mainTexture = AssetLoader.getResource<Texture2D>(path);

        path = CsRankMgr.instance.getRankIconPath(data.property.rank);
        yield return loader.Load(path, true, true);
        Rank.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }

    protected void OnDisable()
    {
        Head.mainTexture = null;
        Rank.mainTexture = null;
    }
}
