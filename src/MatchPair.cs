/*
 * Displays one league pairing. Render stores the pair, shows its time converted to server time and
 * both team names, highlights the local team's board and marks the winner. Clicking a team opens
 * that team's view when its id is positive. The watch button watches by the second team's id.
 * OnDisable calls Clear, which drops the data so clicks do nothing until the next Render.
 */
using com.syvanex.society;
using UnityEngine;

public class MatchPair : MonoBehaviour
{
    private const string Board_Normal = "BG_GameBoard";
    private const string Board_Self = "BG_GameBoard2";

    public UILabel time;
    public UILabel team1Name;
    public UILabel team2Name;

    public GameObject team1;
    public GameObject team2;

    public GameObject team1Win;
    public GameObject team2Win;

    public UISprite team1BG;
    public UISprite team2BG;

    public GameObject watch;
    public UILabel watchLbl;

    /// <summary>
    /// Null until Render and after Clear, and every click handler checks it before use.
    /// </summary>
    public MatchPairData pairData { get; private set; }

    #region unity callbacks

    protected void Awake()
    {
        UIEventListener.Get(team1).onClick += OnTeam1;
        UIEventListener.Get(team2).onClick += OnTeam2;
        UIEventListener.Get(watch).onClick += OnWatch;
    }

    protected void OnDisable()
    {
        Clear();
    }

    #endregion

    #region events

    private void OnTeam1(GameObject go)
    {
        if (pairData != null && pairData.team1Id > 0)
        {
            MatchManager.ViewTeam(pairData.team1Id);
        }
    }

    private void OnTeam2(GameObject go)
    {
        if (pairData != null && pairData.team2Id > 0)
        {
            MatchManager.ViewTeam(pairData.team2Id);
        }
    }

    private void OnWatch(GameObject go)
    {
        if (pairData != null && pairData.team2Id > 0)
        {
            FightManager.WatchLeagueMatch(pairData.team2Id);
        }
    }

    #endregion

    #region render

    public void Render(MatchPairData data)
    {
        pairData = data;

        var time = CalendarUtil.timeToServer(data.desttime);
        this.time.text = Formatter.ToHourDate(time);

        team1Name.text = data.team1Name;
        team2Name.text = data.team2Name;

        // Only the side whose id matches the local team gets the self board. For example, TeamId 7
        // with team2Id 7 gives team1 the normal board and team2 the self board. With no match,
        // both sides show the normal board.
        if (MatchManager.TeamId == data.team1Id)
        {
            team1BG.spriteName = Board_Self;
            team2BG.spriteName = Board_Normal;
        }
        else if (MatchManager.TeamId == data.team2Id)
        {
            team1BG.spriteName = Board_Normal;
            team2BG.spriteName = Board_Self;
        }
        else
        {
            team2BG.spriteName = team1BG.spriteName = Board_Normal;
        }

        // A winner of 0 or less marks neither side, so an undecided pair shows no win badge.
        team1Win.SetActive(data.winner > 0 && data.winner == data.team1Id);
        team2Win.SetActive(data.winner > 0 && data.winner == data.team2Id);
    }

    public void Clear()
    {
        pairData = null;

        time.text = string.Empty;
        team2Name.text = team1Name.text = TextPool.GetConcept(147);
    }
    #endregion
}
