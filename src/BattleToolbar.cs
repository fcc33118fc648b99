/*
 * Toolbar handlers for the battle toolbar: each method opens a window, dialog or notice, and the
 * line and qualifying entries first check FightManager state.
 */
using UnityEngine;
using com.syvanex.data;

public class BattleToolbar : IToolbar
{
	public BattleToolbar()
	{
	}

    public void onLine()
    {
        if (FightManager.lineItemData == null || FightManager.lineItemData.Length <= 1)
        {
            FightManager.currentLine = 0;

            WindowMgr.LoadWindow("LobbyWindow");
        }
        else
        {
            WindowMgr.LoadWindow("LineWindow");
        }
    }

    public void onQualifying()
    {
        if (FightManager.IsRankOpen())
        {
            // The rank manager is created before its window loads.
            RankManager.Create(0);
            WindowMgr.LoadWindow("QualifyingWindow");
        }
    }

    public void onOffline()
    {
        WindowMgr.LoadWindow("OfflineWindow");
    }

    //match
    public void onMatch()
    {
        DialogMgr.Load("MatchModeCreate", false);
    }

    public void onHeroMatch()
    {
        Callboard.Show(855);
    }

    public void onChampionCup()
    {
        Callboard.Show(855);
    }
}
