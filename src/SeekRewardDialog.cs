/*
 * Shows a player's result screen from two CurrentRoom fields: HideFightResult gives the win or
 * lose caption and the per-player rows, and HideSelfFightDetail gives the score, exp, honor and
 * gold labels and the list of props. OnEnable fills the labels from any detail already present and
 * subscribes to FightManager.onSelfFightDetail, so they refresh when the detail arrives later.
 * OnDisable unsubscribes and clears both room fields. The two tab buttons call RenderPanel, which
 * turns off the previous button and tab through ClearSelect before it activates the chosen pair
 * and builds its list.
 */
using System.Globalization;
using UnityEngine;

public class SeekRewardDialog : CloseDialog
{
    public UIImageButton btnRecord;
    public UIImageButton btnDetail;
    public GameObject tabRecord;
    public GameObject tabDetail;
    public GameObject btnShare;
    public GameObject btnStrong;
    public UILabel result;
    public UILabel score;
    public UILabel honor;
    public UILabel gold;
    public UILabel exp;
    public BattleRecordListMgr records;
    public SeekRewardDetailMgr details;

    private enum Type { Record, Detail }

    private Type panelType;
    private GameObject tabPanel;
    private UIImageButton selected;

    public override void Awake()
    {
        base.Awake();
        InitLoader();
        btnRecord.openSelect = btnDetail.openSelect = true;
        // Tabs listen to onPress, which reports both press and release; OnRecord and OnDetail act
        // only when press is true, so the tab switches as the button goes down and the release
        // does nothing.
        UIEventListener.Get(btnRecord.gameObject).onPress += OnRecord;
        UIEventListener.Get(btnDetail.gameObject).onPress += OnDetail;
        UIEventListener.Get(btnShare).onClick += OnShare;
        UIEventListener.Get(btnStrong).onClick += OnStrong;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // Only the mode is reset here; no tab opens until OnShowDialog calls RenderPanel.
        panelType = Type.Record;
        var reward = CurrentRoom.HideFightResult;
        // Text 792 is used only when a result exists with winside 1; a missing result falls to
        // 793.
        result.text = TextPool.Get(reward != null && reward.winside == 1 ? 792 : 793);
        // The labels are filled from any detail already received before subscribing, so they are
        // right even if the event fired earlier.
        OnSelfDetail();
        FightManager.onSelfFightDetail += OnSelfDetail;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        ClearSelect();
        // With these cleared, the next opening shows blank labels, and RenderRecords returns
        // without touching the list until fresh data is set.
        CurrentRoom.HideFightResult = null;
        CurrentRoom.HideSelfFightDetail = null;
        FightManager.onSelfFightDetail -= OnSelfDetail;
    }

    public void OnShowDialog()
    {
        RenderPanel(Type.Record);
    }

    private void OnRecord(GameObject go, bool press)
    {
        if (press)
        {
            RenderPanel(Type.Record);
        }
    }

    private void OnDetail(GameObject go, bool press)
    {
        if (press)
        {
            RenderPanel(Type.Detail);
        }
    }

    private void OnSelfDetail()
    {
        var detail = CurrentRoom.HideSelfFightDetail;
        if (detail != null)
        {
            score.text = detail.score.ToString(CultureInfo.InvariantCulture);
            // Each label shows a base value plus an optional bonus through Format; for honor the
            // bonus is firstwinbloodgem plus gunpartshonor, e.g. 3 and 2 give a bonus of 5.
            exp.text = Format(detail.exp, detail.vipexp);
            honor.text = Format(detail.bloodgem, detail.firstwinbloodgem + detail.gunpartshonor);
            gold.text = Format(detail.money, detail.vipmoney);
            // The prop list is rebuilt here only while the detail tab is visible; otherwise
            // RenderPanel builds it when that tab is chosen.
            if (tabDetail.activeInHierarchy)
            {
                RenderDetails(detail.hideprops);
            }
        }
        else
        {
            score.text = exp.text = honor.text = gold.text = string.Empty;
        }
    }

    private void OnShare(GameObject go)
    {
        ThirdPartyDelegate.Instance.ShareScreen("battleRecord");
    }

    private void OnStrong(GameObject go)
    {
    }

    private void RenderPanel(Type type)
    {
        // ClearSelect must run before selected and tabPanel are overwritten, or the previous
        // button would stay highlighted and its tab active.
        ClearSelect();
        panelType = type;
        switch (panelType)
        {
            case Type.Record:
                selected = btnRecord;
                tabPanel = tabRecord;
                break;
            case Type.Detail:
                selected = btnDetail;
                tabPanel = tabDetail;
                break;
        }

        selected.isSelected = selected.isPressed = true;
        tabPanel.SetActive(true);
        switch (panelType)
        {
            case Type.Record:
                RenderRecords();
                break;
            case Type.Detail:
                // Without detail data the tab is shown, but its list keeps whatever it was last
                // given.
                if (CurrentRoom.HideSelfFightDetail != null)
                {
                    RenderDetails(CurrentRoom.HideSelfFightDetail.hideprops);
                }
                break;
        }
    }

    private void ClearSelect()
    {
        if (selected != null)
        {
            selected.isSelected = selected.isPressed = false;
            selected = null;
        }
        if (tabPanel != null)
        {
            tabPanel.SetActive(false);
            tabPanel = null;
        }
    }

    private void RenderRecords()
    {
        var fight = CurrentRoom.HideFightResult;
        if (fight == null)
        {
            return;
        }
        var me = CurrentRoom.instance.getUserInfo(Status.UserId);
        // -1 is used when the local user isn't in the room; inserver then compares each player's
        // serverid with -1.
        var serverId = me != null ? me.playerInfo.serverid : -1;
        var data = new System.Collections.Generic.List<BattleRecordItemData>();
        foreach (var kv in fight.resulttable)
        {
            // Entries in resulttable whose key has no user info in the room are left out of the
            // list.
            var player = CurrentRoom.instance.getUserInfo(kv.Key);
            if (player != null)
            {
                var item = new BattleRecordItemData
                {
                    mode = CurrentRoom.instance.gamemode,
                    winside = 4,
                    roleid = kv.Key,
                    isowner = Status.UserId == kv.Key,
                    inserver = player.playerInfo.serverid == serverId,
                    deaths = kv.Value.diecount,
                    kills = kv.Value.killcount,
                    score = kv.Value.starscore,
                    side = 4,
                    star = kv.Value.equipbeststar,
                    playerName = player.playerInfo.prop.name,
                    head = player.playerInfo.prop.iconid,
                    rank = player.playerInfo.prop.rank,
                    online = true,
                    loader = loader,
                    vipLevel = player.playerInfo.prop.vipstatus
                };
                // Only the medal keys are copied; SeekRewardRecordItem chooses its medal display
                // from how many there are.
                foreach (var kv2 in kv.Value.hidemedals)
	            {
                    item.seekmedal.Add(kv2.Key);
	            }
                data.Add(item);
            }
        }
        // Rows are ordered by BattleRecordItemComparer before the list gets them, and the list
        // renders in a coroutine run on this dialog.
        data.Sort(BattleRecordItemComparer.instance);
        records.SetDataSouce(data);
        StartCoroutine(records.RenderTask());
    }

    private void RenderDetails(System.Collections.Generic.List<int> hideprops)
    {
        var data = new System.Collections.Generic.List<SeekRewardDetailData>();
        foreach (var status in hideprops)
        {
            // The prop is looked up by the absolute value while the signed value is kept as
            // status, so -5 and 5 both show prop 5; ids with no prop are dropped.
            var prop = GameData.instance.GetSeekProp(Mathf.Abs(status));
            if (prop != null)
            {
                data.Add(new SeekRewardDetailData() { prop = prop, status = status });
            }
        }
        details.SetDataSouce(data);
        StartCoroutine(details.RenderTask());
    }

    private static string Format(int val1, int val2)
    {
        // A positive bonus is appended after a plus sign inside an NGUI color tag, e.g. (120, 30)
        // gives "120+[4040ff]30[-]"; a zero or negative bonus gives just "120".
        if (val2 > 0)
        {
            return string.Format("{0}+[4040ff]{1}[-]", val1, val2);
        }
        return val1.ToString(CultureInfo.InvariantCulture);
    }
}
