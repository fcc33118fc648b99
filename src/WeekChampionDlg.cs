/*
 * Dialog with a week champion list and previous/next paging. Each enable resets to the first page.
 * The paging buttons move pageIndex, and UpdatePage redraws the "current/total" label and enables
 * a button only when a page exists in that direction. List rows show name, clan, score and a date
 * converted from a server time value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class WeekChampionDlg : Dialog
{
    public GameObject close;

    public WeekChampionList championList;
    
    public UIImageButton prev;
    public UIImageButton next;
    public UILabel pageInfo;

    int pageIndex = 0;
    int pageCount = 1;

    public override void Awake()
    {
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(prev.gameObject).onClick += OnPrev;
        UIEventListener.Get(next.gameObject).onClick += OnNext;
    }

    public override void OnEnable()
    {
        base.OnEnable();

        pageIndex = 0;
        UpdatePage();
    }

    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this, false);
    }

    void OnPrev(GameObject go)
    {
        pageIndex--;
        UpdatePage();
    }

    void OnNext(GameObject go)
    {
        pageIndex++;
        UpdatePage();
    }

    void UpdatePage()
    {
        pageInfo.text = string.Format("{0}/{1}", pageIndex + 1, pageCount);
        prev.isEnabled = pageIndex > 0;
        // With pageCount 3, index 0 disables prev and index 2 disables next; with the default
        // count of 1, both stay disabled.
        next.isEnabled = pageIndex < (pageCount - 1);
    }
}

public class WeekChampionList : ListComponent<WeekChampionData>
{
}

public class WeekChampionData
{
    public int roleid;
    public string name;
    public string clan;
    public int score;
    public int time;
}

public class WeekChampionListItem : BaseListItem<WeekChampionData>
{
    public UILabel Name;
    public UILabel Clan;
    public UILabel Score;
    public UILabel Time;

    protected override IEnumerator RenderTask()
    {
        Name.text = data.name;
        Clan.text = data.clan;
        Score.text = data.score.ToString();
        DateTime date = CalendarUtil.timeToServer(data.time);
        Time.text = Formatter.ToDayDate(date);

        yield break;
    }
}
