/*
 * Shows up to two pairings of the current match stage in two preview panels, and renders again on
 * the match manager's info, state and detail events while enabled. Render starts at a random pair
 * index and wraps around. The local team's pair, when found, goes to match2 as the own game, and
 * any other pair needs both team ids set. The first render happens in Start, so OnEnable renders
 * only after that.
 */
using UnityEngine;
using com.syvanex.society;
using System;

/// <summary>
/// 八强赛
/// </summary>
public class MatchState_Final : MonoBehaviour
{
    public MatchState_Preview match1;
    public MatchState_Preview match2;
    public GameObject myGameTip;
    public GameObject help;

    private bool started;

    protected void Awake()
    {
        UIEventListener.Get(help).onClick += OnHelp;
    }

    protected void Start()
    {
        Render();
        started = true;
    }

    private void OnHelp(GameObject go)
    {
        HelpDialog.Help(HelpDialog.Type.Match);
    }

    public void OnEnable()
    {
        MatchManager.MatchInfoNotify += Render;
        MatchManager.StateChanged += Render;
        MatchManager.DetailChanged += Render;

        if (started)
        {
            Render();
        }
    }

    public void OnDisable()
    {
        MatchManager.MatchInfoNotify -= Render;
        MatchManager.StateChanged -= Render;
        MatchManager.DetailChanged -= Render;
    }

    public void Render()
    {
        int matchState = MatchManager.CurStatus;
        LeagueMatchPairInfo[] pairs;
        if (!MatchManager.MatchPairs.TryGetValue(matchState, out pairs) || pairs.Length == 0)
        {
            match1.Render();
            match2.Render();
            return;
        }

        int myTeamId = MatchManager.TeamId;

        int shown = 0;
        bool selfGameShown = false;
        int ri = UnityEngine.Random.Range(0, pairs.Length);
        // Visits each pair at most once and stops early only when two are shown and one of them is
        // the own game. For example, 4 pairs with ri 2 visit 2, 3, 0, 1.
        for (int i = 0; i < pairs.Length && (shown < 2 || !selfGameShown); ri = (ri + 1) % pairs.Length, i++)
        {
            if (!selfGameShown)
            {
                if (pairs[ri].teamaid == myTeamId || pairs[ri].teambid == myTeamId)
                {
                    match2.Render(pairs.Length, ri, pairs[ri], true);
                    selfGameShown = true;
                    shown++;
                    continue;
                }
            }

            if (pairs[ri].teamaid == 0 || pairs[ri].teambid == 0)
            {
                continue;
            }

            // Until the own game is found, the first other pair goes to match1 and later ones to
            // match2. Once the own game holds match2, others go to match1.
            if (selfGameShown || shown == 0)
            {
                match1.Render(pairs.Length, ri, pairs[ri], false);
            }
            else
            {
                match2.Render(pairs.Length, ri, pairs[ri], false);
            }

            shown++;
        }

        // Any panel left without a pair is cleared with the parameterless Render.
        if (shown == 0)
        {
            match1.Render();
            match2.Render();
        }
        else if (shown == 1)
        {
            if (selfGameShown)
            {
                match1.Render();
            }
            else
            {
                match2.Render();
            }
        }
    }
}
