/*
 * Shows the end-of-run result dialog: a list of players sorted by score, the local player's score
 * and round, a win or lose particle effect, and a detail panel with kills, rank change, currency
 * gains and item rewards. Awake hooks both buttons and blanks every widget. OnShowDialog reads
 * CurrentRoom.PVEFightResult and ends by calling OnSelfDetail, which also runs again whenever
 * FightManager raises onSelfFightDetail while the dialog is enabled. OnDisable resets widgets and
 * effects, unsubscribes, and wipes the shared CurrentRoom fight state, so the data must be shown
 * before the dialog is hidden.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using com.syvanex.fight;
using UnityEngine;

public class EndlessReward : Dialog
{
    /// <summary>
    /// Row model built from one entry of the result's scores plus the matching user's name and VIP
    /// level.
    /// </summary>
    public class RecordData
    {
        public int score;
        public string name;
        public int vip;
    }
    [Serializable]
    public class PlayerRecord
    {
        public UILabel name;
        public VipLevel vip;

        /// <summary>
        /// Fills the row from data, or blanks the name and sets VIP level 0 when data is null,
        /// which is how unused rows are cleared.
        /// </summary>
        public void Render(RecordData data)
        {
            if (data != null)
            {
                this.name.text = data.name;
                this.vip.SetLevel(data.vip, false, false);
            }
            else
            {
                this.name.text = string.Empty;
                this.vip.SetLevel(0, false, false);
            }
        }
    }

    /// <summary>
    /// Fixed set of on-screen rows; results beyond its length are not shown.
    /// </summary>
    public PlayerRecord[] records;
    public UILabel score;
    public UILabel round;

    // detail
    public UILabel killcount;
    public UILabel combokill;
    public UILabel props;
    public UILabel ranks;
    public Transform arrow;
    public UILabel rank_diff;

    /// <summary>
    /// Reward slots are packed from index 0 by OnSelfDetail, and any unused slots are hidden.
    /// </summary>
    public MoneyPair[] moneys;
    public ItemPair[] items;

    public GameObject check;
    public UIButton confirm;

    public ParticleSystem fx_win;
    public ParticleSystem fx_lose;

    public override void Awake()
    {
        this.InitLoader();

        UIEventListener.Get(this.check).onClick += this.OnCheck;
        UIEventListener.Get(this.confirm.gameObject).onClick += this.OnConfirm;

        this.Clear();
    }

    public void OnShowDialog()
    {
        // With no result, every row is blanked, the lose effect plays and both labels show 0.
        ScPVEFightResult r = CurrentRoom.PVEFightResult;

        List<RecordData> datas = new List<RecordData>();

        bool win = false;
        int selfscore = 0;
        int endlessround = 0;
        if (r != null)
        {
            win = r.win > 0;
            endlessround = r.round;
            // Every score entry can set selfscore, but only users found in the room become rows,
            // so the player's own score still shows even without user info.
            foreach (KeyValuePair<int, int> item in r.scores)
            {
                var user = CurrentRoom.instance.getUserInfo(item.Key);
                if (user != null)
                {
                    datas.Add(new RecordData()
                    {
                        name = user.playerInfo.prop.name,
                        score = item.Value,
                        vip = user.playerInfo.prop.vipstatus
                    });
                }
                
                if (Status.UserId == item.Key)
                {
                    selfscore = item.Value;
                }
            }
            // Compare sorts by descending score, so the top scorer is rendered into records[0].
            datas.Sort(Compare);
        }

        // i carries over into the second loop so that the rows after the last result are rendered
        // empty.
        int i = 0;
        for (; i < datas.Count && i < this.records.Length; ++i)
        {
            this.records[i].Render(datas[i]);
        }
        for (; i < this.records.Length; ++i)
        {
            this.records[i].Render(null);
        }

        if (win)
        {
            this.fx_win.gameObject.SetActive(true);
            this.fx_win.Play();
        }
        else
        {
            this.fx_lose.gameObject.SetActive(true);
            this.fx_lose.Play();
        }

        this.score.text = selfscore.ToString(CultureInfo.InvariantCulture);
        this.round.text = endlessround.ToString(CultureInfo.InvariantCulture);

        this.OnSelfDetail();
    }

    public override void OnEnable()
    {
        base.OnEnable();

        // Subscribed here and removed in OnDisable, so fight detail updates only reach the dialog
        // while it is enabled.
        FightManager.onSelfFightDetail += this.OnSelfDetail;
    }

    void Clear()
    {
        this.ClearResult();
        this.ClearDetail();
    }

    void ClearResult()
    {
        for (int i = 0; i < this.records.Length; ++i)
        {
            this.records[i].Render(null);
        }

        this.score.text = "0";
        this.round.text = "0";
    }

    void ClearDetail()
    {
        this.killcount.text = "0";
        this.combokill.text = "0";
        this.props.text = "0";
        this.ranks.text = "-";
        this.rank_diff.text = "0";

        for (int i = 0; i < this.moneys.Length; ++i )
        {
            this.moneys[i].gameObject.SetActive(false);
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();

        this.Clear();

        // Both effects are stopped, cleared and deactivated, so OnShowDialog can switch on just
        // the one it needs.
        this.fx_win.Stop();
        this.fx_win.Clear(true);
        this.fx_win.gameObject.SetActive(false);

        this.fx_lose.Stop();
        this.fx_lose.Clear(true);
        this.fx_lose.gameObject.SetActive(false);

        // Drops the fight result, detail, level id and repair costs held in CurrentRoom, so this
        // run's data is not shown again.
        CurrentRoom.PVEFightResult = null;
        CurrentRoom.PVEEndlessSelfDetail = null;
        CurrentRoom.PVE_LevelId = -1;
        CurrentRoom.equipRepairCost.Clear();
        CurrentRoom.instance.Clear();

        FightManager.onSelfFightDetail -= this.OnSelfDetail;
    }

    void OnCheck(GameObject go)
    {
        // Closes with HideAndClear rather than the plain Hide used by OnConfirm, then opens the
        // clan window on its Craft panel.
        DialogMgr.HideAndClear(this);
        ClanWindow.panelType = ClanWindow.PanelType.Craft;
        WindowMgr.LoadWindow("NewClanWindow");
    }

    void OnConfirm(GameObject go)
    {
        DialogMgr.Hide(this, false);
    }

    void OnSelfDetail()
    {
        ScEndlessPVESelfFightDetail detail = CurrentRoom.PVEEndlessSelfDetail;
        if (detail != null)
        {
            killcount.text = detail.kill.ToString(CultureInfo.InvariantCulture);
            combokill.text = detail.combokill.ToString(CultureInfo.InvariantCulture);
            props.text = detail.pick.ToString(CultureInfo.InvariantCulture);
            // Ranks of 10000 or more show a fixed short label instead of the number, e.g. 12345
            // shows 1w+.
            if (detail.rank >= 10000)
            {
                ranks.text = "1w+";
            }
            else
            {
                ranks.text = detail.rank.ToString(CultureInfo.InvariantCulture);
            }
            // The limit is tested on the magnitude, so a change of -1500 also shows 1k+, while
            // smaller changes keep their sign, e.g. -42 shows -42.
            int rd = detail.rankdiff >= 0 ? detail.rankdiff : -detail.rankdiff;
            if (rd >= 1000)
            {
                this.rank_diff.text = "1k+";
            }
            else
            {
                this.rank_diff.text = detail.rankdiff.ToString(CultureInfo.InvariantCulture);
            }
            // The arrow is rotated +90 degrees about Z for a zero or positive change and -90
            // degrees for a negative one.
            arrow.localEulerAngles = Vector3.forward * (detail.rankdiff >= 0 ? 90 : -90);

            // Slots fill in this fixed order and skip kinds with nothing gained; e.g. gold 50 with
            // VIP 10 plus some exp fills slot 0 with 50+10 and slot 1 with exp, then hides the
            // rest.
            int i = 0;

            if (detail.bloodgem > 0)
            {
                this.moneys[i++].Set("Icon_whitegem", detail.bloodgem.ToString(CultureInfo.InvariantCulture));
            }
            if (detail.money > 0 || detail.vipmoney > 0)
            {
                this.moneys[i++].Set("Icon_gold", string.Format("{0}+{1}", detail.money, detail.vipmoney));
            }
            if (detail.exp > 0 || detail.vipexp > 0)
            {
                this.moneys[i++].Set("Icon_exp", string.Format("{0}+{1}", detail.exp, detail.vipexp));
            }
            if (detail.endlessmoney > 0)
            {
                this.moneys[i++].Set("Icon_ChallangeCoin", detail.endlessmoney.ToString(CultureInfo.InvariantCulture));
            }
            for (; i < this.moneys.Length; ++i)
            {
                this.moneys[i].gameObject.SetActive(false);
            }

            i = 0;
            // Stops at the shorter of the slot array and the reward list; itemsnum is read at the
            // same index as items.
            for (; i < this.items.Length && i < detail.items.Count; ++i)
            {
                this.StartCoroutine(this.items[i].RenderTask(this.loader, detail.items[i], detail.itemsnum[i]));
            }

        }
        else
        {
            this.ClearDetail();
        }
    }

    /// <summary>
    /// Returns a positive value when d2 scores higher, which gives List.Sort a descending order.
    /// </summary>
    static int Compare(RecordData d1, RecordData d2)
    {
        return d2.score - d1.score;
    }
}
