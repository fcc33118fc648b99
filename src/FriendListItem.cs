/*
 * Defines list rows for blacklisted players, cheer records, friends and friend requests, plus a
 * list component for the blacklist. Each row writes its text labels, then loads icons through the
 * current window's loader and yields until they are ready before assigning the textures. Every row
 * clears its textures when disabled.
 */
using System.Collections;
using UnityEngine;
using com.syvanex.user;

/// <summary>
/// Blacklist list component; all of its behaviour comes from ListComponent.
/// </summary>
public class BlackListMgr : ListComponent<FriendStatus>
{

}

public class BlacklistItem : BaseListItem<FriendStatus>
{
    public UILabel playerName;

    public UITexture rank;

    override protected IEnumerator RenderTask()
    {
        playerName.text = data.property.name;

        string path = CsRankMgr.instance.getRankIconPath(data.property.rank);
        AssetLoader loader = WindowMgr.current.loader;
        yield return loader.Load(path, true);
        Texture2D texture = AssetLoader.getResource<Texture2D>(path);
        rank.mainTexture = texture;
    }

    public void OnDisable()
    {
        rank.mainTexture = null;
    }
}

public class CheerListItem : BaseListItem<PraiseData>
{
    public UILabel playerName;

    public UILabel time;

    public UITexture rank;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(gameObject).onClick += OnClicked;
    }

    override protected IEnumerator RenderTask()
    {
        playerName.text = data.praiseInfo.basicinfo.name;

        time.text = data.time.ToString("yy/MM/dd hh:mm");

        string path = CsRankMgr.instance.getRankIconPath(data.praiseInfo.basicinfo.rank);
        AssetLoader loader = WindowMgr.current.loader;
        yield return loader.Load(path, true);
        Texture2D texture = AssetLoader.getResource<Texture2D>(path);
        rank.mainTexture = texture;
    }

    private void OnClicked(GameObject go)
    {
        // Clicking a cheer row opens the view for the record's fromid.
        ViewManager.View(data.praiseInfo.fromid);
    }

    public void OnDisable()
    {
        rank.mainTexture = null;
    }
}

public class FriendListItem : BaseListItem<FriendStatus>
{
    public UILabel playerName;

    public MedalStatics medalGroup;

    public UILabel status;

    public UITexture rank;

    public UITexture logo;

    public VipLevel viplevel;

    public void OnDisable()
    {
        // Clearing both textures drops the references while the row is inactive.
        rank.mainTexture = null;
        logo.mainTexture = null;
    }

    override protected IEnumerator RenderTask()
    {

        playerName.text = data.property.name;

        medalGroup.SetCount(UserManager.GetMetalCount(data.property.medals));
        // The VIP display is optional on this prefab.
        if (viplevel != null)
        {
            viplevel.SetLevel(data.property.vipstatus);
        }

        AssetLoader loader = WindowMgr.current.loader;
        string path = CsRankMgr.instance.getRankIconPath(data.property.rank);
        // The rank and logo icons load one after the other, and the status line is written only
        // after both have loaded.
        yield return loader.Load(path, true);
        rank.mainTexture = AssetLoader.getResource<Texture2D>(path);

        path = CsUserLogoMgr.instance.GetIconPath(data.property.iconid);
        yield return loader.Load(path, true);
        logo.mainTexture = AssetLoader.getResource<Texture2D>(path);

        status.text = FriendStatus.FormStatus(data.online, data.fightType);
    }

}

public class FriendRequestItem : BaseListItem<FriendStatus>
{
    public UILabel playerName;

    public UITexture rank;

    override protected IEnumerator RenderTask()
    {
        var property = data.property;
        playerName.text = property.name;

        string path = CsRankMgr.instance.getRankIconPath(data.property.rank);
        AssetLoader loader = WindowMgr.current.loader;
        yield return loader.Load(path, true);
        Texture2D texture = AssetLoader.getResource<Texture2D>(path);
        rank.mainTexture = texture;
    }

    public void OnDisable()
    {
        rank.mainTexture = null;
    }
}
