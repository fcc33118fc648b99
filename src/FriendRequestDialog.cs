/*
 * Shows one queued friend request at a time, with the requester's head icon, rank icon and name,
 * and accepts it on confirm. Each entry pairs a key, passed to FriendManager.Confirm, with a
 * Property holding the icon, rank and name. Render loads both icons through the window loader
 * before filling the widgets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.user;

public class FriendRequestDialog : QueuedDialogImp<KeyValuePair<int, Property>>
{
    public UITexture rank;
    public UILabel userName;
    public UITexture head;
    public GameObject confirm;
    public GameObject close;

    bool pauseThreadSyncher = false;

    public override void Awake()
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
        // ThreadSyncher is paused only if nothing else paused it. The flag records this, so the
        // pause is released only by this dialog: at the end of Render, or in OnDisable if
        // rendering is cut short.
        pauseThreadSyncher = !ThreadSyncher.Pause;
        if (pauseThreadSyncher)
        {
            ThreadSyncher.Pause = true;
        }

        yield return 0;

        var qd = curData;
        var prop = qd.Value;
        var path = CsUserLogoMgr.instance.GetIconPath(prop.iconid);
        var loader = WindowMgr.current.loader;
        yield return loader.Load(path, true, true);

        Texture2D texture = AssetLoader.getResource<Texture2D>(path);
        head.mainTexture = texture;

        path = CsRankMgr.instance.getRankIconPath(prop.rank);
        yield return loader.Load(path, true, true);

        texture = AssetLoader.getResource<Texture2D>(path);

        rank.mainTexture = texture;

        userName.text = prop.name;

        if (pauseThreadSyncher)
        {
            ThreadSyncher.Pause = pauseThreadSyncher = false;
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();

        rank.mainTexture = null;
        head.mainTexture = null;

        if (pauseThreadSyncher)
        {
            ThreadSyncher.Pause = pauseThreadSyncher = false;
        }
    }

    void OnClose(GameObject sender)
    {
        DialogMgr.Hide(this, false);
    }

    void OnConfirm(GameObject sender)
    {
        // Confirms only while the queue holds an entry; the dialog hides either way.
        if (queuedData.Count > 0)
        {
            FriendManager.Confirm(curData.Key);
        }

        DialogMgr.Hide(this, false);
    }
}
