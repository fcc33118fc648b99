/*
 * Queued dialog showing one player from a role id and BasicInfo pair. One frame after enable it
 * loads the head icon, then the rank icon, and sets the name once both have loaded. Confirm queues
 * the Cheer dialog before hiding this one, and close only hides it. Disabling drops both textures.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class YourCheerDialog : QueuedDialogImp<KeyValuePair<int, com.syvanex.friend.BasicInfo>>
{
    public UITexture rank;
    public UILabel userName;
    public UITexture head;
    public GameObject confirm;
    public GameObject close;

	public override void Awake ()
    {
        base.Awake();
        UIEventListener.Get(confirm).onClick += OnConfirm;
        UIEventListener.Get(close).onClick += OnClose;
	}

    public override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine(Render());
    }

    public override IEnumerator Render()
    {
        yield return 0;
        com.syvanex.friend.BasicInfo prop = curData.Value;
        string path = CsUserLogoMgr.instance.GetIconPath(prop.iconid);
        AssetLoader loader = WindowMgr.current.loader;
        yield return loader.Load(path, true, true);
        Texture2D texture = AssetLoader.getResource<Texture2D>(path);
        head.mainTexture = texture;

        path = CsRankMgr.instance.getRankIconPath(prop.rank);
        yield return loader.Load(path, true, true);
        texture = AssetLoader.getResource<Texture2D>(path);
        rank.mainTexture = texture;
        // The name is set last, so it appears only after both icon loads have finished.
        userName.text = prop.name;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        rank.mainTexture = null;
        head.mainTexture = null;
    }

    void OnClose(GameObject sender)
    {
        DialogMgr.Hide(this, false);
    }

    void OnConfirm(GameObject sender)
    {
        DialogMgr.queueDialog("Cheer", true);
        DialogMgr.Hide(this, false);
    }
}
