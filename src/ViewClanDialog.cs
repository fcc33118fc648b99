/*
 * Shows the clan held in ViewManager.ClanInfo and lets the player ask to join it. OnEnable hides
 * the dialog if there is no clan. Otherwise it fills the text labels and the five officer seat
 * rows straight away and starts a coroutine for the icon and flag. Fill puts one officer name in
 * each seat label and fills the rest with a placeholder. OnDisable drops both textures. OnJoin
 * either sends a join request or shows a notice, depending on whether the player already belongs
 * to a society.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using com.syvanex.data;
using com.syvanex.society;
using UnityEngine;

public class ViewClanDialog : Dialog
{
    public GameObject close;
    public GameObject join;

    public UITexture clanIcon;
    public UITexture clanFlag;
    public UILabel clanName;
    public UILabel captain;
    public UILabel clanNotice;

    public UILabel id;
    public UILabel level;
    public UILabel humans;
    public UILabel createDate;

    public UILabel[] assistants;
    public UILabel[] secretarys;
    public UILabel[] commanders;
    public UILabel[] monitors;
    public UILabel[] diplomacys;

    public override void Awake()
    {
        // A join button not wired in the inspector is looked up as the child named "Join".
        if (join == null)
        {
            Transform tj = transform.FindChild("Join");
            if (tj != null)
                join = tj.gameObject;
        }
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(join).onClick += OnJoin;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        ScThirdpartySocietyInfo info = ViewManager.ClanInfo;
        if (info == null)
        {
            DialogMgr.Hide(this);
            return;
        }

        // The coroutine waits a frame before loading images, so the labels below are filled before
        // any texture arrives.
        StartCoroutine(RenderTask(info));

        clanName.text = info.name;
        captain.text = info.ownername;
        if (clanNotice != null)
        {
            string notice = info.notice;
            // A null or empty notice is replaced with text 506 from TextPool.
            if (string.IsNullOrEmpty(notice))
                notice = TextPool.Get(506);
            clanNotice.text = notice;
        }

        ClanRank r = GameData.instance.GetClanRank(info.level);
        id.text = info.id.ToString(CultureInfo.InvariantCulture);
        level.text = r.name;
        humans.text = string.Format("{0}/{1}",info.membercount,info.capacity);
        // A creation time of zero or less shows "NA" rather than a converted date.
        if (info.createtime <= 0)
        {
            createDate.text = "NA";
        }
        else
        {
            DateTime createtime = CalendarUtil.timeToServer(info.createtime);
            createDate.text = Formatter.ToDayDate(createtime);
        }
        
        Fill(assistants, info.assistant);
        Fill(secretarys, info.secretary);
        Fill(commanders, info.commander);
        Fill(monitors, info.monitor);
        Fill(diplomacys, info.diplomacy);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        clanIcon.mainTexture = null;
        clanFlag.mainTexture = null;
    }

    private static void Fill(UILabel[] seats, Dictionary<int, string> values)
    {
        // Names go into the seats in the order the dictionary lists its values. The loop stops
        // once the last seat is filled, so extra names are dropped. For example, with 3 seats and
        // 2 names, seats 0 and 1 get the names and seat 2 gets the placeholder. With 4 names, the
        // loop breaks after seat 2.
        int i = 0;
        if (values != null)
        {
            foreach (string v in values.Values)
            {
                seats[i++].text = v;
                if (i > seats.Length - 1)
                    break;
            }
        }
        // Every seat left unfilled, or all of them when values is null, shows the text of concept
        // 106.
        string empty = TextPool.GetConcept(106);
        for (; i < seats.Length; i++)
        {
            seats[i].text = empty;
        }
    }

    private IEnumerator RenderTask(ScThirdpartySocietyInfo info)
    {
        yield return 0;
        string path = CsGuildMgr.instance.GetIconPath(info.icon);
        // Images are loaded through the current window's AssetLoader, not one owned by this
        // dialog.
        AssetLoader loader = WindowMgr.current.loader;
        yield return loader.Load(path);
        clanIcon.mainTexture = AssetLoader.getResource<Texture2D>(path);

        path = CsGuildMgr.instance.GetFlagPath(info.flag);
        yield return loader.Load(path);
        clanFlag.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }

    private void OnClose(GameObject go)
    {
        DialogMgr.Hide(this);
    }

    private void OnJoin(GameObject go)
    {
        // A player with no society sends a join request for the shown clan's id. A player who
        // already has one is shown notice 598 instead.
        if (SocietyManager.SocietyInfo == null)
        {
            SocietyManager.Join(ViewManager.ClanInfo.id);
            return;
        }
        else
        {
            Callboard.Show(598);
            return;
        }
    }
}
