/*
 * Lists pending requests to join the player's guild and lets the officer agree, refuse, ignore all
 * or view a requester. While enabled, it listens for request changes and asks the server for the
 * list. Each change rebuilds the list from SocietyManager.GetRequests and re-renders it.
 */
using System.Collections;
using com.syvanex.data;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class GuildInvitation : RenderableDialog
{
    private GuildInvitationListMgr mListMgr;

    public override void Awake()
    {
        base.Awake();
        // The list manager must be a child of this dialog. Every button handler below reads its
        // selection or data.
        mListMgr = NGUITools.GetInChild<GuildInvitationListMgr>(gameObject);
    }

    public override void OnEnable()
    {
        base.OnEnable();
        SocietyManager.onRequestChanged += render;
        // The list is requested after subscribing, so the reply's onRequestChanged reaches render.
        SocietyManager.RequestJoinList();
    }

    public void render()
    {
        StartCoroutine(Render());
    }

    protected override IEnumerator RenderTask()
    {
        mListMgr.SetDataSouce(SocietyManager.GetRequests().ToArray());
        yield return StartCoroutine(mListMgr.RenderTask());
    }

    public void onAgree()
    {
        // Does nothing when no entry is selected.
        if (mListMgr.selectedItem)
        {
            SocietyManager.AlowJoin(mListMgr.selectedItem.data.roleid);
        }
    }

    public void onRefuse()
    {
        if (mListMgr.selectedItem)
        {
            SocietyManager.Refuse(mListMgr.selectedItem.data.roleid);
        }
    }

    public void onIgnore()
    {
        // Ignore sends a Refuse for every entry currently shown, not only the selected one.
        foreach (FriendStatus data in mListMgr.dataArray)
        {
            SocietyManager.Refuse(data.roleid);
        }
    }

    public void onView()
    {
        if (mListMgr.selectedItem)
        {
            ViewManager.View(mListMgr.selectedItem.data.roleid);
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // Unsubscribes so request changes stop rendering a hidden dialog.
        SocietyManager.onRequestChanged -= render;
    }
}
