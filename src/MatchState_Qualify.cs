/*
 * Qualifier panel whose UpdateStatus runs on each enable and on every MatchStateQualify event
 * while enabled. In statuses -3 and -2 a countdown runs to the stage time; otherwise the countdown
 * stops and shows that time as text. The apply button shows until the team has a qualifier entry,
 * and then the play button replaces it. Applying needs match detail and a captain and goes through
 * a yes/no confirmation, while play sends a league rank request.
 */
using System;
using com.syvanex.society;
using UnityEngine;

/// <summary>
/// 预赛
/// </summary>
public class MatchState_Qualify : MonoBehaviour
{
    public GameObject rule;
    public GameObject apply;
    public GameObject play;

    private UILabel playLabel;
    private UIButton playBtn;

    public Countdown timeCounter;
    public UILabel timeTip;

    public UILabel notice;

    protected void Awake()
    {
        UIEventListener.Get(rule).onClick += OnRule;
        UIEventListener.Get(apply).onClick += OnApply;
        UIEventListener.Get(play).onClick += OnPlay;

        // The play label is the first UILabel under play, including inactive ones.
        var labels = play.GetComponentsInChildren<UILabel>(true);
        playLabel = labels[0];
        playBtn = play.GetComponent<UIButton>();

        // autoPlay is turned off, and UpdateStatus starts and stops the countdown itself.
        timeCounter.autoPlay = false;
    }

    protected void OnEnable()
    {
        UpdateStatus();
        MatchManager.MatchStateQualify += UpdateStatus;
    }

    protected void OnDisable()
    {
        MatchManager.MatchStateQualify -= UpdateStatus;
    }

    #region states
    private void UpdateStatus()
    {
        if (MatchManager.LeagueStatus.curstatus == -3 || MatchManager.LeagueStatus.curstatus == -2)
        {
            // Whole seconds left until the stage time, floored at 0. A stage time 90 seconds in
            // the past gives -90, which becomes 0.
            int remaining = (int)CalendarUtil.timeToServer(MatchManager.LeagueStatus.stagetime).Subtract(DateTime.Now).TotalSeconds;
            if (remaining < 0)
            {
                remaining = 0;
            }

            timeCounter.Reset(remaining);
            timeCounter.StartJob();

            timeTip.text = TextPool.Get(30062);
            notice.text = TextPool.Get(30067);
        }
        else
        {
            DateTime end = CalendarUtil.timeToServer(MatchManager.LeagueStatus.stagetime);
            timeCounter.StopJob();
            timeCounter.text = Formatter.ToHourDate(end);

            timeTip.text = TextPool.Get(30063);
            notice.text = TextPool.Get(30066);
        }
        
        bool haveApplied = MatchManager.HasQualifier;
        apply.SetActive(!haveApplied);
        play.SetActive(haveApplied);

        // Without an entry only the apply button is visible, so the play button is left untouched.
        if (!haveApplied)
        {
            return;
        }

        // 如果是匹配状态且报名了，报名按钮要屏蔽掉
        if (MatchManager.LeagueStatus.curstatus == -2 || MatchManager.LeagueStatus.curstatus == -3)
        {
            // 匹配阶段
            // 如果还有战斗次数，显示可继续，否则显示进入看
            int leftNum = MatchManager.Detail.leftfightnum;
            // During matching, play stays enabled only while leftfightnum is above zero.
            if (leftNum > 0)
            {
                playLabel.text = TextPool.Get(30044);
                playBtn.isEnabled = true;
            }
            else
            {
                // 今日已打完，可看各场
                playLabel.text = TextPool.Get(30045);
                playBtn.isEnabled = false;
            }
        }
        else
        {
            // 非匹配状态
            playLabel.text = TextPool.Get(30043);
            playBtn.isEnabled = false;
        }
    }
    #endregion

    #region events
    private void OnRule(GameObject go)
    {
        HelpDialog.Help(HelpDialog.Type.MatchQualify);
    }

    private void OnApply(GameObject go)
    {
        if (MatchManager.Detail == null)
        {
            Callboard.Show(30055);
            return;
        }

        if (MatchManager.IsHeroCaptain)
        {
            // If the confirm box fails to load, nothing is shown and GoApply never runs.
            var box = (ConfirmBox)ModalMgr.Load("ConfirmBox", false);
            if (box != null)
            {
                box.Show(TextPool.Get(802), TextPool.GetConcept(34), ConfirmBox.Type.YesNo);
                box.Done = GoApply;
            }
        }
        else
        {
            Callboard.Show(30056);
        }
    }

    private void GoApply(ConfirmBox.Style style)
    {
        // Only the Yes style sends the application; any other answer does nothing.
        switch (style)
        {
            case ConfirmBox.Style.Yes:
                MatchManager.ApplyQualifier();
                break;
        }
    }

    private void OnPlay(GameObject go)
    {
        GsServer.Instance.Send(new CsLeagueRank());
    }
    #endregion
}
