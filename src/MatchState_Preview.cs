/*
 * One pairing preview panel. Render fills the team names, start time and a position tip from a
 * pair record, and clears the panel when given null, which the parameterless call does. Clicking
 * the enter button enters the league room for the own game, or otherwise watches by the first
 * team's id.
 */
using UnityEngine;
using com.syvanex.society;
using System;

/// <summary>
/// 赛程预览
/// </summary>
public class MatchState_Preview : MonoBehaviour
{
    public UILabel time;
    public UILabel teamL;
    public UILabel teamR;
    public UILabel tip;
    public UIButton enter;
    public UILabel enterLabel;

    private bool isMyGame;

    public LeagueMatchPairInfo PreviewData { get; private set; }

    protected void Awake()
    {
        UIEventListener.Get(enter.gameObject).onClick += OnClicked;
    }

    protected void OnDisable()
    {
        Clear();
    }

    public void Clear()
    {
        time.text = TextPool.GetConcept(30046);
        teamR.text = teamL.text = string.Empty;
        tip.text = TextPool.GetConcept(30048);

        enter.isEnabled = false;
    }

    public void Render(int teamCount = 0,
        int index = 0,
        LeagueMatchPairInfo data = null,
        bool isMyGame = false)
    {
        this.isMyGame = isMyGame;

        PreviewData = data;
        if (data == null)
        {
            Clear();
            return;
        }

        teamL.text = data.teama;
        teamR.text = data.teamb;

        DateTime timestamp = CalendarUtil.timeToServer(data.starttime);
        DateTime now = DateTime.Now;
        // Entry requires both team ids to be positive and the start to fall on the current
        // calendar day. Both the day of year and the year are compared, so the same date in
        // another year does not count.
        enter.isEnabled = data.teamaid > 0 && data.teambid > 0 && 
                            (now.DayOfYear == timestamp.DayOfYear && now.Year == timestamp.Year);

        time.text = Formatter.ToHourDate(data.starttime);

        enterLabel.text = TextPool.Get(isMyGame ? 30049 : 30050);

        // One pair gets the single-match text. Otherwise, for example, 4 pairs at index 2 pass 4
        // and 3.
        tip.text = teamCount == 1 ?
            TextPool.Get(30052) :
            TextPool.Get(30051, teamCount, index + 1);
    }

    private void OnClicked(GameObject go)
    {
        if (isMyGame)
        {
            MatchManager.EnterLeagueRoom();
        }
        else if (PreviewData != null)
        {
            FightManager.WatchLeagueMatch(PreviewData.teamaid);
        }
    }
}
