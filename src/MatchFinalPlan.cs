/*
 * Shows the first match pair that MatchManager.GetMatchPairs(1) returns, with its start time and
 * both team names, and handles clicks that view either team or watch the match. DrawPlan runs on
 * enable and again each time MatchManager.MatchInfoNotify fires, so a request that DrawPlan sends
 * is answered by a later redraw. pairData holds the pair last drawn and is null after Clear, and
 * then all three click handlers do nothing.
 */
using UnityEngine;

using com.syvanex.society;

public class MatchFinalPlan : MonoBehaviour
{
    public UILabel time;
    public UILabel team1Name;
    public UILabel team2Name;
    public GameObject team1;
    public GameObject team2;
    public GameObject ob;

    private LeagueMatchPairInfo pairData;

    protected void Awake()
    {
        UIEventListener.Get(ob).onClick += OnOB;
        UIEventListener.Get(team1).onClick += OnTeam1;
        UIEventListener.Get(team2).onClick += OnTeam2;
    }

    protected void OnEnable()
    {
        DrawPlan();
        // Subscribed after the first DrawPlan so that a request sent there is followed by a redraw
        // when the notify arrives. OnDisable removes the handler so a hidden panel is not redrawn.
        MatchManager.MatchInfoNotify += this.DrawPlan;
    }

    protected void OnDisable()
    {
        MatchManager.MatchInfoNotify -= this.DrawPlan;
    }

    private void OnOB(GameObject go)
    {
        if (pairData != null)
        {
            FightManager.WatchLeagueMatch(pairData.teamaid);
        }
    }

    private void OnTeam1(GameObject go)
    {
        // A team id of zero or less is treated as no team, so the click is ignored.
        if (pairData != null && pairData.teamaid > 0)
        {
            MatchManager.ViewTeam(pairData.teamaid);
        }
    }

    private void OnTeam2(GameObject go)
    {
        if (pairData != null && pairData.teambid > 0)
        {
            MatchManager.ViewTeam(pairData.teambid);
        }
    }

    private void DrawPlan()
    {
        // Requests at most every 10 seconds. When a request is sent, this call returns without
        // drawing and the notify event redraws.
        if ((Time.realtimeSinceStartup - MatchManager.lastMatchPairRequestTime) > 10)
        {
            MatchManager.RequestMatch(1);
            MatchManager.lastMatchPairRequestTime = Time.realtimeSinceStartup;
            return;
        }

        LeagueMatchPairInfo[] pairs = MatchManager.GetMatchPairs(1);
        if (pairs.Length > 0)
        {
            pairData = pairs[0];

            time.text = Formatter.ToHourDate(pairData.starttime);
            team1Name.text = pairData.teama;
            team2Name.text = pairData.teamb;
        }
        else
        {
            Clear();
        }
    }

    private void Clear()
    {
        pairData = null;
        time.text = TextPool.GetConcept(141);
        team1Name.text = team2Name.text = TextPool.GetConcept(147);
    }
}
