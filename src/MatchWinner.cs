/*
 * Shows a winning team's name and opens that team's view when the object is clicked.
 * MatchWinnerData holds the id and name. Render stores the data, and OnDisable resets the label to
 * placeholder text, after which clicks do nothing until the next Render.
 */
using com.syvanex.society;
using UnityEngine;

public class MatchWinnerData
{
    public int teamId;
    public string teamName;
}

public class MatchWinner : MonoBehaviour
{
    public UILabel teamName;

    private MatchWinnerData winnerData;

    #region unity callbacks
    protected void Awake()
    {
        UIEventListener.Get(gameObject).onClick += OnClicked;
    }

    protected void OnDisable()
    {
        Clear();
    }
    #endregion

    #region render
    public void Render(MatchWinnerData data)
    {
        winnerData = data;
        teamName.text = data.teamName;
    }

    public void Clear()
    {
        winnerData = null;
        teamName.text = TextPool.GetConcept(147);
    }
    #endregion

    #region events
        
    private void OnClicked(GameObject go)
    {
        if (winnerData != null && winnerData.teamId > 0)
        {
            MatchManager.ViewTeam(winnerData.teamId);
        }
    }
    #endregion
}
