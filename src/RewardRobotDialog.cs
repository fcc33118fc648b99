/*
 * Post-match dialog for a robot level, fed from the static RobotLevelData. Each enable sets the
 * win or defeat icon and counts the score up from zero. It also builds the per-player records,
 * sorts them, marks the MVP, renders them and then plays an effect. The first-win panel appears
 * when a currency reward is positive. OnDisable stops the coroutines and hides the effect, and
 * clicks on close are ignored during the first second after the dialog is shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RewardRobotDialog : Dialog
{
    public GameObject firstWin;
    public CountAnimation labelScore;
    public UILabel labelFirstWin;
    public UILabel labelLevel;
    public GameObject background;
    public GameObject close;
    public UISprite resultIcon;

    public ParticleSystemController effects;
    public GameObject effectPosProvider;

    private BattleRecordListMgr recordListMgr;

    /// <summary>
    /// Starts at float.MaxValue so OnClose's one-second guard blocks closing until OnEnable stamps
    /// the real show time.
    /// </summary>
    private float showTime = float.MaxValue;

    public RewardRobotDialog()
    {
    }

    public override void Awake()
    {
        recordListMgr = NGUITools.GetInChild<BattleRecordListMgr>(this.gameObject);
        UIEventListener.Get(close).onClick += OnClose;
    }

    public override void OnEnable()
    {
        base.OnEnable();

        showTime = Time.time;

        resultIcon.spriteName = RobotLevelData.IsMyWin ? "Icon_Victory" : "Icon_Defeat";
        StartCoroutine(RenderScore(RobotLevelData.Score));
        List<PlayerResult> records = RobotLevelData.Results;

        // With no records, the list and its effect are skipped entirely.
        if (records.Count > 0)
        {
            int mode = RobotLevelData.GameMode;
            int side = RobotLevelData.WinSide;
            bool fake = false;
            // In single and slaughter modes every row gets side 4 as both its side and winside
            // instead of its own side, so all players are shown on one common side.
            if (Judger.IsSingle(mode) || Judger.IsSlaughter(mode))
            {
                fake = true;
                side = 4;
            }

            BattleRecordItemData[] data = new BattleRecordItemData[records.Count];
            for (int i = 0; i < records.Count; ++i)
            {
                int roleid = records[i].roleid;
                BattleRecordItemData ird = new BattleRecordItemData()
                {
                    roleid = roleid,
                    winside = side,
                    isowner = Status.UserId == roleid,
                    playerName = records[i].name,
                    head = records[i].head,
                    deaths = records[i].deads,
                    kills = records[i].kills,
                    rank = records[i].rank,
                    score = records[i].score,
                    side = fake ? side : records[i].side,
                    star = records[i].stars,
                };
                data[i] = ird;
            }

            // sort
            System.Array.Sort(data, BattleRecordItemComparer.instance);
            BattleRecordItemComparer.instance.JudgeMVP(data);

            recordListMgr.SetDataSouce(data);
            StartCoroutine(RenderRecordList());
        }

        RenderFirstWin(RobotLevelData.RewardID, RobotLevelData.Gold, RobotLevelData.Honor, RobotLevelData.Gem, RobotLevelData.Exp);
    }

    public override void OnDisable()
    {
        base.OnDisable();

        StopAllCoroutines();

        if (effects != null)
        {
            effects.gameObject.SetActive(false);
        }
    }

    IEnumerator RenderScore(int scores)
    {
        // One frame is waited before CountAnimation gets its start value of 0 and its target
        // value.
        yield return 0;

        labelScore.startValue = 0;
        labelScore.valueToChange = scores;
    }

    IEnumerator RenderRecordList()
    {
        // The effect plays only after the list render coroutine has finished, at
        // effectPosProvider's position.
        yield return StartCoroutine(recordListMgr.RenderTask());

        if (effects != null && effectPosProvider != null)
        {
            if (!effects.gameObject.activeInHierarchy)
            {
                effects.gameObject.SetActive(true);
            }

            effects.Play(effectPosProvider.transform.position, false);
        }
    }

    void RenderFirstWin(int levelid, int gold, int honor, int gem, int exp)
    {
        // Experience alone does not open the panel; only gold, honor or gem does. Gold takes
        // priority over honor, and honor over gem, so gold 100 with gem 5 shows only the gold
        // line.
        bool show = gold > 0 || honor > 0 || gem > 0;
        firstWin.SetActive(show);
        if (show)
        {
            if (gold > 0)
            {
                labelFirstWin.text = TextPool.Get(301, levelid, gold, TextPool.GetConcept(1), exp);
            }
            else if (honor > 0)
            {
                labelFirstWin.text = TextPool.Get(301, levelid, honor, TextPool.GetConcept(2), exp);
            }
            else if (gem > 0)
            {
                labelFirstWin.text = TextPool.Get(301, levelid, gem, TextPool.GetConcept(3), exp);
            }
            else
            {
                labelFirstWin.text = string.Empty;
            }

            // The AI level shown is levelid + 1, so reward id 3 looks up AI level 4; a missing
            // entry leaves the label empty.
            com.syvanex.data.AILevel ail = RobotConfigs.Instance.GetAILevel(levelid + 1);
            labelLevel.text = ail != null ? TextPool.Get(315, ail.id, ail.name) : string.Empty;

            // The panel scales from three times its size down to normal over half a second.
            TweenScale.Begin(firstWin, 0.5f, Vector3.one * 3.0f, Vector3.one);
        }
    }

    void OnClose(GameObject go)
    {
        if (Time.time < (showTime + 1f))
        {
            return;
        }

        DialogMgr.Hide(this, false);

        UserManager.TrytTriggerWeaponInstrument();
    }
}
