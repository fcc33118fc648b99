/*
 * Renders one bracket section in which each button picks a group index i. The plan shows
 * first-list pairs 2i and 2i+1 in pair01 and pair02, second-list pair i in pair11, and that pair's
 * winner. Stage32 reads lists 16 and 8 from MatchManager, and Stage8 reads lists 4 and 2. Select
 * allows one request batch per ten seconds, measured on this instance's lastRequestTime. A call
 * that sends requests only stores the index and returns, and RenderCurrent, hooked to
 * MatchManager.MatchInfoNotify, later redraws that index.
 */
using UnityEngine;

using com.syvanex.society;

public class MatchGroupPlan : MonoBehaviour
{
    public enum Type
    {
        Stage32,
        Stage16,
        Stage8,
        Stage4,
    }

    public Type type;
    public UIImageButton[] button;
    public MatchPair pair01;
    public MatchPair pair02;
    public MatchPair pair11;
    public MatchWinner winner;

    private UIImageButton selected;
    /// <summary>
    /// Starts at -1 so that the first OnEnable clamps it to 0 and selects the first group.
    /// </summary>
    private int index = -1;
    private float lastRequestTime;

    protected void Awake()
    {
        for (int i = 0; i < button.Length; ++i)
        {
            button[i].openSelect = true;
            // onPress fires on both press and release, and OnGroup ignores the release.
            UIEventListener.Get(button[i].gameObject).onPress += OnGroup;
        }
    }

    protected void OnEnable()
    {
        // Clamping keeps a stale or initial index inside the button array before it is used.
        index = Mathf.Clamp(index, 0, button.Length - 1);
        Select(index);
        MatchManager.MatchInfoNotify += RenderCurrent;
    }

    public void RenderCurrent()
    {
        index = Mathf.Clamp(index, 0, button.Length - 1);
        Select(index);
    }

    protected void OnDisable()
    {
        // Releasing the highlight on disable lets the next OnEnable's Select mark a button afresh.
        ClearSelect();
        MatchManager.MatchInfoNotify -= RenderCurrent;
    }

    private void ClearSelect()
    {
        if (selected != null)
        {
            selected.isSelected = selected.isPressed = false;
            selected = null;
        }
    }

    private void OnGroup(GameObject go, bool press)
    {
        if (!press)
        {
            return;
        }

        ClearSelect();

        // The pressed object's UIImageButton is matched against the array with Equals. If nothing
        // matches, nothing is selected, even though the previous highlight has already been
        // cleared.
        UIImageButton sele = go.GetComponent<UIImageButton>();
        for (int i = 0; i < button.Length; ++i)
        {
            if (button[i].Equals(sele))
            {
                Select(i);
                break;
            }
        }
    }

    private void Select(int i)
    {
        // Example: lastRequestTime 0 and realtime 25 gives a gap of 25, which is over 10, so
        // requests are sent and the method returns. A call at realtime 30 then has a gap of 5 and
        // draws.
        if ((Time.realtimeSinceStartup - lastRequestTime) > 10)
        {
            switch (type)
            {
                case Type.Stage32:
                    MatchManager.RequestMatch(16);
                    MatchManager.RequestMatch(8);
                    break;
                case Type.Stage8:
                    MatchManager.RequestMatch(4);
                    MatchManager.RequestMatch(2);
                    break;
            }

            lastRequestTime = Time.realtimeSinceStartup;
            // Stores the chosen index so that RenderCurrent, fired by the notify, draws this
            // group. No button highlight is set in this branch.
            index = i;
            return;
        }

        // Assigning index and selected together keeps the highlighted button and the drawn pairs
        // for the same group.
        selected = button[index = i];
        selected.isSelected = selected.isPressed = true;
        switch (type)
        {
            case Type.Stage32:
                DrawPlan(16, 8);
                break;
            case Type.Stage8:
                DrawPlan(4, 2);
                break;
        }
    }

    private void DrawPlan(int four_stage, int two_stage)
    {
        LeagueMatchPairInfo[] firstStage = MatchManager.GetMatchPairs(four_stage);
        LeagueMatchPairInfo[] secondStage = MatchManager.GetMatchPairs(two_stage);
        int curSeason = MatchManager.LeagueStatus.curseason;

        // Two first-list pairs feed each second-list pair. For index 1, pair01 gets firstStage[2],
        // pair02 gets firstStage[3] and pair11 gets secondStage[1].
        int idx = index * 2;
        // A list that is too short, for example before data has arrived, clears the slot instead
        // of indexing past the end.
        if(firstStage.Length > idx)
        {
            Render(pair01, curSeason, firstStage[idx]);
        }
        else
        {
            pair01.Clear();
        }

        idx = index * 2 + 1;
        if (firstStage.Length > idx)
        {
            Render(pair02, curSeason, firstStage[idx]);
        }
        else
        {
            pair02.Clear();
        }

        idx = index;
        if (secondStage.Length > idx)
        {
            LeagueMatchPairInfo info = secondStage[idx];
            Render(pair11, curSeason, info);

            // A winteamid of zero or less is treated as undecided, so the winner view is cleared.
            if (info.winteamid > 0)
            {
                winner.Render(new MatchWinnerData
                {
                    teamId = info.winteamid,
                    teamName = GetWinnerName(info)
                });
            }
            else
            {
                winner.Clear();
            }
        }
        else
        {
            pair11.Clear();
            winner.Clear();
        }
       
    }

    private static void Render(MatchPair pair, int curseason, LeagueMatchPairInfo info)
    {
        pair.Render(new MatchPairData
        {
            season = curseason,
            team1Id = info.teamaid,
            team1Name = info.teama,
            team2Id = info.teambid,
            team2Name = info.teamb,
            desttime = info.starttime,
            winner = info.winteamid
        });
    }

    /// <summary>
    /// Returns the name of the side whose id equals winteamid, or an empty string when neither side
    /// matches.
    /// </summary>
    private static string GetWinnerName(LeagueMatchPairInfo info)
    {
        if (info.winteamid == info.teamaid)
        {
            return info.teama;
        }
        else if (info.winteamid == info.teambid)
        {
            return info.teamb;
        }
        else
        {
            return string.Empty;
        }
    }
}
