/*
 * Presents one queued join request handled by MatchManager, with curData pairing an id and the
 * applicant's Property. Each enable starts Render, which waits a frame and then loads the head
 * icon and the rank icon one after the other before setting the name. Icons load through this
 * dialog's own loader, created by InitLoader in Awake. Confirm and refuse pass the id to
 * MatchManager and hide, close only hides, and the view button passes the id to ViewManager.View
 * while the dialog stays open.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.user;
using System.Collections.Generic;

public class NewMemberLeagueDialog : QueuedDialogImp<KeyValuePair<int,Property>>
{	
    public UITexture rank;
    public UILabel userName;
    public UITexture head;

    public GameObject confirm;
    public GameObject refuse;
    public GameObject close;
    public GameObject friend;

    public override void Awake()
    {
        base.Awake();        
        
        UIEventListener.Get(confirm).onClick += OnConfirm;
        UIEventListener.Get(refuse).onClick += OnRefuse;
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(friend).onClick += OnView;
        // Render loads both icons through the loader created here.
        InitLoader();

    }

    public override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine(Render());
    }

    public override IEnumerator Render()
    {
        yield return 0;
        com.syvanex.user.Property prop = curData.Value;
        string path = CsUserLogoMgr.instance.GetIconPath(prop.iconid);
        yield return loader.Load(path);
        Texture2D texture = AssetLoader.getResource<Texture2D>(path);       
        head.mainTexture = texture;
    
        path = CsRankMgr.instance.getRankIconPath(prop.rank);
        yield return loader.Load(path);
        texture = AssetLoader.getResource<Texture2D>(path);
        rank.mainTexture = texture;

        userName.text = prop.name;
    }

    public override void OnDisable()
    {
        base.OnDisable();

        // Textures are cleared on disable so a later entry does not show the previous applicant's
        // icons while its own load.
        rank.mainTexture = null;
        head.mainTexture = null;
    }

    void OnClose(GameObject sender)
    {
        DialogMgr.Hide(this);
    }

    private void OnRefuse(GameObject go)
    {
        MatchManager.Refuse(curData.Key);
        DialogMgr.Hide(this);
    }

    void OnConfirm(GameObject sender)
    {
        MatchManager.AlowJoin(curData.Key);
        DialogMgr.Hide(this);
    }

    private void OnView(GameObject go)
    {
        ViewManager.View(curData.Key);
    }
}
