using UnityEngine;

/// <summary>
/// 八强赛前状态
/// </summary>
public class MatchState_PreFinal : MonoBehaviour
{
    public UILabel time;

    protected void OnEnable()
    {
        // The time is the stage time the server sent in ScLeagueStatus.
        time.text = TextPool.Get(767, Formatter.ToHourDate(MatchManager.LeagueStatus.stagetime));

    }
}
