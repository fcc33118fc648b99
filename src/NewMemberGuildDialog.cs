/*
 * Presents one queued join request, with curData pairing an id and the applicant's Property. Each
 * enable starts Render, which loads the head icon and then the rank icon through the current
 * window's loader before setting the name. Confirm and refuse pass the id to SocietyManager and
 * hide the dialog, and close only hides. The view button passes the id to ViewManager.View and
 * leaves the dialog open.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.user;
using System.Collections.Generic;

public class NewMemberGuildDialog : QueuedDialogImp<KeyValuePair<int,Property>>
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
    }

    public override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine(Render());
    }

    public override IEnumerator Render()
    {
        // Waits one frame before reading curData, so Render uses the entry that is current one
        // frame after enabling.
        yield return 0;
        com.syvanex.user.Property prop = curData.Value;

        string path = CsUserLogoMgr.instance.GetIconPath(prop.iconid);
        AssetLoader loader = WindowMgr.current.loader;
        yield return loader.Load(path);
        Texture2D texture = AssetLoader.getResource<Texture2D>(path);
        head.mainTexture = texture;

        path = CsRankMgr.instance.getRankIconPath(prop.rank);
        yield return loader.Load(path);
        texture = AssetLoader.getResource<Texture2D>(path); 
        rank.mainTexture = texture;
        
        userName.text = prop.name;
    }

    /// <summary>
    /// Clearing the textures keeps the next entry from showing the previous applicant's images
    /// while its own icons load.
    /// </summary>
    public override void OnDisable()
    {
        base.OnDisable();

        rank.mainTexture = null;
        head.mainTexture = null;
    }

    void OnClose(GameObject sender)
    {
        DialogMgr.Hide(this);
    }

    private void OnRefuse(GameObject go)
    {
        SocietyManager.Refuse(curData.Key);
        DialogMgr.Hide(this);
    }

    void OnConfirm(GameObject sender)
    {
        SocietyManager.AlowJoin(curData.Key);
        DialogMgr.Hide(this);
    }

    private void OnView(GameObject go)
    {
        ViewManager.View(curData.Key);
    }
}
