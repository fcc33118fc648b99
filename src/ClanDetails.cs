/*
 * Displays the player's own clan and runs its actions. OnShow fills the labels from
 * SocietyManager.SocietyInfo and subscribes to society, duty, notice and join-request events.
 * OnDisable removes those handlers again, so each show must be followed by a disable before the
 * next show, or the handlers are added twice. UpdateSociety ends in UpdateDutys, which spreads the
 * five duty lists over the ClanJob slot arrays through Deploy. Button handlers check the player's
 * role first, and the expand and quit buttons finish in ConfirmBox callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using com.syvanex.common;
using com.syvanex.data;
using com.syvanex.society;
using UnityEngine;

/// <summary>
/// 家族详情panel
/// </summary>
public class ClanDetails : ClanPanel
{
    public UITexture clanIcon;                  //家族icon

    public UITexture clanFlag;                  //家族国旗

    public UILabel clanName;                    //家族名称

    public UILabel captain;                     //族长

    public UILabel clanNotice;                  //公告

    public GameObject noticeObj;                //设置公告

    public GameObject btnDonate;                //捐赠

    public UILabel id;                          //家族ID

    public UILabel level;                       //家族Lv    

    public UILabel humans;                      //家族人数

    public UILabel activity;                    //家族活跃度

    public UILabel myactivity;                  //个人活跃度

    public UILabel createDate;                  //创建日期

    public GameObject changeCaptain;            //转移族长

    public GameObject joinApply;                //入家族申请

    public GameObject kickout;                  //踢人

    public GameObject expansion;                //扩充族人

    public GameObject quitClan;                 //退出

    public ClanJob[] vices;            //副族长

    public ClanJob[] secretaries;      //秘书

    public ClanJob[] commanders;       //指挥官

    public ClanJob[] testers;          //监督官

    public ClanJob[] diplomats;        //外交官

    /// <summary>
    /// Marker on the join-apply button that shows whether join requests are pending; it follows
    /// SocietyManager.HasRequest while shown and is forced off on disable.
    /// </summary>
    private FlagHolder requestFlag;             //请求标识

    /// <summary>
    /// Registers the click handlers once for the component's lifetime; the join-apply object must
    /// also carry the FlagHolder read at the end.
    /// </summary>
    public void Awake()
    {
        UIEventListener.Get(changeCaptain).onClick += OnChangeCaptain;
        UIEventListener.Get(joinApply).onClick += OnViewApply;
        UIEventListener.Get(kickout).onClick += OnKickout;
        UIEventListener.Get(expansion).onClick += OnExpand;
        UIEventListener.Get(quitClan).onClick += OnQuit;

        UIEventListener.Get(noticeObj).onClick += OnNotice;
        UIEventListener.Get(btnDonate).onClick += OnDonate;

        requestFlag = joinApply.GetComponent<FlagHolder>();
    }

    public override void OnShow()
    {
        UpdateSociety();

        SocietyManager.onSocietyChanged += UpdateSociety;
        SocietyManager.DutyChanged += UpdateDutys;
        SocietyManager.onNoticeChanged += onNoticeChanged;

        // onRequestChanged reports only later changes, so the marker is synced with the current
        // state here.
        FlagHolder.Changed(requestFlag, SocietyManager.HasRequest);
        SocietyManager.onRequestChanged += OnRequestChanged;
    }

    public void OnDisable()
    {
        // Clearing the textures makes the next show start blank until RenderTask loads the current
        // images, instead of showing the previous ones.
        clanIcon.mainTexture = null;
        clanFlag.mainTexture = null;

        FlagHolder.Changed(requestFlag, false);
        SocietyManager.onRequestChanged -= OnRequestChanged;

        SocietyManager.onSocietyChanged -= UpdateSociety;
        SocietyManager.DutyChanged -= UpdateDutys;
        SocietyManager.onNoticeChanged -= onNoticeChanged;
    }

    /** 捐赠 **/
    private static void OnDonate(GameObject go)
    {
        PurchaseDialog.Show(PurchaseDialog.Type.Coin_Donate);
    }

    private void OnRequestChanged()
    {
        FlagHolder.Changed(requestFlag, SocietyManager.HasRequest);
    }

    /** 更新公会公告 **/
    private void onNoticeChanged(string content)
    {
        // Whitespace-only notices collapse to empty and get the fallback text, e.g. "  " becomes
        // "" and then TextPool entry 506; content must not be null since Trim is called on it.
        content = content.Trim();
        if (String.IsNullOrEmpty(content))
        {
            content = TextPool.Get(506);
        }

        clanNotice.text = content;
    }

    /** 更新工会信息 **/
    private void UpdateSociety()
    {
        ScSocietyInfo info = SocietyManager.SocietyInfo;
        if (info == null)
        {
            return;
        }

        StartCoroutine(RenderTask());

        clanName.text = info.name;

        captain.text = info.ownername;

        string notice = info.notice;
        if (string.IsNullOrEmpty(notice))
        {
            notice = TextPool.Get(506);
        }

        clanNotice.text = notice;

        ClanRank rd = GameData.instance.GetClanRank(info.level);
        id.text = info.id.ToString(CultureInfo.InvariantCulture);
        level.text = rd.name;
        humans.text = string.Format("{0}/{1}", info.membercount, info.capacity);
        activity.text = info.score.ToString(CultureInfo.InvariantCulture);
        myactivity.text = SocietyManager.SelfSocietyInfo.contripoint.ToString(CultureInfo.InvariantCulture);
        // A zero or negative create time shows "NA"; otherwise the timestamp goes through
        // CalendarUtil.timeToServer and is formatted as a day date.
        if (info.createtime <= 0)
        {
            createDate.text = "NA";
        }
        else
        {
            DateTime date = CalendarUtil.timeToServer(info.createtime);
            createDate.text = Formatter.ToDayDate(date);
        }

        UpdateDutys();
    }

    /** 更新职位 **/
    private void UpdateDutys()
    {
        // Each group gets a fixed duty id from 1 to 5, which ClanJob later passes back to
        // RemoveDuty; the owner check sets click permission, and the seat counts set how many
        // empty slots stay enabled.
        ScSocietyInfo info = SocietyManager.SocietyInfo;
        if (info != null)
        {
            bool captain = UserManager.isOwner(info.owner);
            Deploy(vices, info.assistant, 1, captain, SocietyManager.AssistantSeat);
            Deploy(secretaries, info.secretary, 2, captain, SocietyManager.SecretarySeat);
            Deploy(commanders, info.commander, 3, captain, SocietyManager.CommanderSeat);
            Deploy(testers, info.monitor, 4, captain, SocietyManager.MonitorSeat);
            Deploy(diplomats, info.diplomacy, 5, captain, SocietyManager.DiplomacySeat);
        }
    }

    /// <summary>
    /// 部署职位
    /// </summary>
    /// <param name="des">职位控件列表</param>
    /// <param name="jobs">申请工作列表</param>
    /// <param name="duty">职位ID</param>
    /// <param name="captain">是否为族长</param>
    /// <param name="num">职位可允许担当的人数</param>
    private static void Deploy(ClanJob[] des, Dictionary<int, string> jobs, int duty, bool captain, int num = 0)
    {
        // Fills slots in three passes. With 4 slots, 1 holder and num 2: slot 0 shows the holder,
        // slot 1 is cleared but enabled as an open seat, and slots 2 and 3 are cleared and
        // disabled. Holders beyond the slot count are dropped, and slot order follows dictionary
        // enumeration.
        int i = 0;
        foreach (KeyValuePair<int, string> job in jobs)
        {
            des[i].SetData(job.Key, duty, job.Value);
            des[i].Enable(true, captain);
            i++;
            if (i >= des.Length)
            {
                break;
            }
        }

        // Clear disables the slot, so Enable is called after it to reopen the seat with the
        // captain's click permission.
        for (; i < num && i < des.Length; i++)
        {
            des[i].Clear();
            des[i].Enable(true, captain);
        }

        for (; i < des.Length; i++)
        {
            des[i].Clear();
        }
    }
    /// <summary>
    /// 转移族长
    /// </summary>
    /// <param name="go"></param>
    private static void OnChangeCaptain(GameObject go)
    {
        if (!SocietyManager.IsCaptain)
        {
            Callboard.Show(544, TextPool.GetConcept(40));
            return;
        }

        GuildCreator.type = GuildCreator.Type.Modify;
        DialogMgr.Load("GuildCreator");
    }
    /// <summary>
    /// 入会申请
    /// </summary>
    /// <param name="go"></param>
    private static void OnViewApply(GameObject go)
    {
        // Join requests are open to the captain, assistant or secretary; the refusal text joins
        // concepts 40, 41 and 42 with spaces.
        if (!SocietyManager.IsCaptainOrAssistantOrSecretary)
        {
            string dState = string.Format("{0} {1} {2}", TextPool.GetConcept(40), TextPool.GetConcept(41), TextPool.GetConcept(42));
            Callboard.Show(499, dState, TextPool.GetConcept(48));
            return;
        }
        DialogMgr.Load("GuildInvitation");
    }

    private void OnKickout(GameObject go)
    {
    }
    /// <summary>
    /// 扩充
    /// </summary>
    /// <param name="go"></param>
    private static void OnExpand(GameObject go)
    {
        // A null tier for the current capacity means no further expansion, shown as notice 539;
        // the request is sent only from ExpandDone after confirmation.
        ClanExpansion ce = GameData.instance.GetExpansion(SocietyManager.SocietyInfo.capacity);
        if (ce != null)
        {
            ConfirmBox box = (ConfirmBox)ModalMgr.Load("ConfirmBox");
            string content = TextPool.Get(489, ce.members, ce.expandCosts, TextPool.GetConcept(3));
            box.Show(content, null, ConfirmBox.Type.YesNo);
            box.Done = ExpandDone;
        }
        else
        {
            Callboard.Show(539);
        }
    }
    /// <summary>
    /// 退出
    /// </summary>
    /// <param name="go"></param>
    private static void OnQuit(GameObject go)
    {
        // A captain can quit only as the sole member; with anyone else in the clan the quit is
        // refused before any confirmation.
        if (SocietyManager.IsCaptain && SocietyManager.GetMemberCount() > 1)
        {
            Callboard.Show(547);
            return;
        }

        ConfirmBox box = (ConfirmBox)ModalMgr.Load("ConfirmBox");
        box.Show(TextPool.Get(487), null, ConfirmBox.Type.YesNo);
        box.Done = QuitDone;
    }
    /// <summary>
    /// 编辑公告
    /// </summary>
    /// <param name="go"></param>
    private static void OnNotice(GameObject go)
    {
        // Only IsSpecial members may edit; the current notice is handed to the editor as its
        // default text through static fields before the modal loads.
        if (!SocietyManager.IsSpecial)
        {
            Callboard.Show(548);
            return;
        }
        RichTextModal.type = RichTextModal.Type.Noticer;
        RichTextModal.defaultNotice = SocietyManager.SocietyInfo.notice;
        ModalMgr.Load("RichText");
    }

    /** 确定 **/
    private static void ExpandDone(ConfirmBox.Style style)
    {
        // Only Yes proceeds. The tier is looked up again from the capacity at confirm time; 150
        // gems against a cost of 200 shows notice 30 and sends nothing, and a missing tier shows
        // notice 497.
        if (style == ConfirmBox.Style.Yes)
        {
            ClanExpansion ce = GameData.instance.GetExpansion(SocietyManager.SocietyInfo.capacity);
            if (ce != null)
            {
                if (UserManager.GetGem() < ce.expandCosts)
                {
                    Callboard.Show(30);
                    return;
                }
            }
            else
            {
                Callboard.Show(497);
                return;
            }

            GsServer.Instance.Send(new CsEnlargeCapacity());
        }
    }
    /** 退出 **/
    private static void QuitDone(ConfirmBox.Style style)
    {
        if (style == ConfirmBox.Style.Yes)
        {
            SocietyManager.Quit();
        }
    }
    /// <summary>
    /// 渲染
    /// </summary>
    /// <returns></returns>
    private IEnumerator RenderTask()
    {
        // Loads the icon and then the flag one after the other through the current window's
        // loader, waiting for each load before taking the texture by the same path.
        string path = CsGuildMgr.instance.GetIconPath(SocietyManager.GetIcon());
        AssetLoader loader = WindowMgr.current.loader;
        yield return loader.Load(path, true, true);
        clanIcon.mainTexture = AssetLoader.getResource<Texture2D>(path);

        path = CsGuildMgr.instance.GetFlagPath(SocietyManager.GetFlag());
        yield return loader.Load(path, true, true);
        clanFlag.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }
}
