/*
 * A list row for a match member. RenderTask shows the name and captain marker, then loads the rank
 * icon through the current window's loader before setting the texture. The friend and view buttons
 * act on the row's roleid.
 */
using System.Collections.Generic;
using UnityEngine;

public class MatchCheckMemberData {

    public int roleid;
    public string name;
    public int rank; // section
}

public class MatchCheckMemberItem : BaseListItem<MatchCheckMemberData> {

    public UILabel Name;
    public UITexture Rank;
    public GameObject Captain;
    public GameObject friend;
    public GameObject view;

    public override void Awake()
    {
        base.Awake();

        UIEventListener.Get(friend).onClick += OnFriend;
        UIEventListener.Get(view).onClick += OnView;
    }

    protected override System.Collections.IEnumerator RenderTask()
    {
        Name.text = data.name;
        Captain.SetActive(MatchManager.IsCaptain(data.roleid));

        string path = CsRankMgr.instance.getRankIconPath(data.rank);
        AssetLoader loader = WindowMgr.current.loader;
        // The texture is assigned only after this load finishes, so the icon appears after the
        // name and captain marker.
        yield return loader.Load(path);
        Rank.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }

    private void OnFriend(GameObject go)
    {
        FriendManager.Request(data.roleid);
    }

    private void OnView(GameObject go)
    {
        ViewManager.View(data.roleid);
    }
}
