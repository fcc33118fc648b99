/*
 * Lets the player choose a line. Render asks FightManager for line info, and the reply arrives
 * through onLineInfo, which is subscribed only while the window is enabled. The reply fills the
 * list, and IsRendering is cleared once the items are drawn. Tapping an item checks the player's
 * rank, stores the line in FightManager and opens the lobby.
 */
using System.Collections.Generic;
using UnityEngine;
using com.syvanex;

public class LineWindow : Window
{
	public UIImageButton enter;
    LineListMgr mLineListMgr;
    float lastRefreshTime = 0;

    public override void Awake()
    {
        base.Awake();

        mLineListMgr = NGUITools.GetInChild<LineListMgr>( gameObject );
        mLineListMgr.onItemSelected += onItemTaped;

        UIEventListener.Get(this.enter.gameObject).onClick += onRefresh;
    }

    public void OnEnable()
    {
        FightManager.onLineInfo += onLineInfo;
    }

    public override void OnDisable()
    {
        base.OnDisable();

        FightManager.onLineInfo -= onLineInfo;
    }

    public override System.Collections.IEnumerator Render()
    {
        if (!IsPrepared())
        {
            yield break;
        }

        // IsRendering stays true until RenderLineList finishes after the line info arrives.
        IsRendering = true;
        FightManager.ShowLine(false);
    }

    public void onItemTaped(BaseListItem<LineItemData> item)
    {
        if (item.data.line < 1 && UserManager.GetRank() > 19)
        {
            Callboard.Show(162, 19);
            return;
        }

        if (item.data.line == 1 && UserManager.GetRank() < 30)
        {
            Callboard.Show(599, 30);
            return;
        }

        FightManager.currentLine = item.data.line;
        WindowMgr.LoadWindow("LobbyWindow");
    }

    public void onRefresh(GameObject sender)
    {
        float curTime = Time.time;
        // Taps less than 0.5 s apart are ignored. For example, with the last refresh at 10.0 a tap
        // at 10.3 does nothing and does not move the timer.
        if (curTime - lastRefreshTime < 0.5f)
        {
            return;
        }

        lastRefreshTime = Time.time;

        FightManager.ShowLine(false);
    }

    void onLineInfo( LineItemData[] lines )
    {
        mLineListMgr.SetDataSouce( lines );
        StartCoroutine( RenderLineList() );
    }

    System.Collections.IEnumerator RenderLineList()
    {
        yield return StartCoroutine( mLineListMgr.RenderTask() );
        IsRendering = false;
    }
}
