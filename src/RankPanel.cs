/*
 * A rank tab that lists the ranks of one group, chosen through `RankToolbar` buttons, and shows
 * details for the player's own rank when it is in that group, or for the group's first rank
 * otherwise. `Awake` links the toolbar back to this panel, and `Render` opens the group that
 * contains the player's current rank. Button names and group ids are mapped in both directions, by
 * `onTabSwitch` and by `SetPressedState`, so the two mappings must match.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.user;

public class RankPanel : TPanel
{
    private RankToolbar mToolbar;

    /// <summary>
    /// Holds the id of the group currently shown; it starts at 1 until `Render` replaces it with
    /// the player's group.
    /// </summary>
    private int mActive;

    private RankLevelInfo mRankLevelInfo;

    private RankListMgr list;

    public void Awake()
    {
        mToolbar = gameObject.GetComponentInChildren<RankToolbar>();

        mToolbar.panel = this;
        mActive = 1;

        mRankLevelInfo = gameObject.GetComponentInChildren<RankLevelInfo>();
        list = gameObject.GetComponentInChildren<RankListMgr>();
        list.onItemSelected += onItemSelected;
    }

    private void onItemSelected(BaseListItem<Rank> sender)
    {
        mRankLevelInfo.Render(sender.data.id);
    }

    public override IEnumerator Render()
    {
        // Waits one frame, then starts the list rebuild without waiting for it, so `Render`
        // finishes before the rows exist.
        yield return 0;
        var heroRank = UserManager.userInfo.pro.rank;
        var rankInfo = CsRankMgr.instance.getRank(heroRank);
        mActive = rankInfo.group;
        SetPressedState(mActive);
        StartCoroutine(RenderTask());
    }

    public void onTabSwitch(GameObject sender)
    {
        int toActive = 0;
        switch (sender.name)
        {
            // The mapping is not in name order: Recruit is 1, Veteran is 2, Sergeant is 3,
            // XSergeant is 4 and Officer is 5; an unknown name gives 0.
            case "Recruit":
                toActive = 1;
                break;
            case "Sergeant":
                toActive = 3;
                break;
            case "XSergeant":
                toActive = 4;
                break;
            case "Officer":
                toActive = 5;
                break;
            case "Veteran":
                toActive = 2;
                break;
            default:
                break;
        }
        if (toActive == mActive)
        {
            return;
        }
        mActive = toActive;
        // Coroutines cannot start on an inactive object, so a switch made while hidden only
        // records the group, and the next `Render` replaces it with the player's group.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(RenderTask());
        }
    }

    private IEnumerator RenderTask()
    {
        // The list is cleared before a new group is loaded so rows from the previous group do not
        // remain.
        list.Reset();
        LinkedList<Rank> group = CsRankMgr.instance.GetGroupRank(mActive);
        list.SetDataSouce(group);
        yield return StartCoroutine(list.RenderTask());

        BaseListItem<Rank> focusitem = null;
        foreach (var item in list.GetListItems())
        {
            // For example, if the player's rank id is 12 and the listed group contains rank 12,
            // that row is selected and shown in detail.
            if (item.data.id == UserManager.userInfo.pro.rank)
            {
                focusitem = item;
                break;
            }
        }

        if (focusitem != null)
        {
            list.Select(focusitem.gameObject);
            mRankLevelInfo.Render(focusitem.data);
        }
        else
        {
            mRankLevelInfo.Render(group.First.Value);
        }
    }

    private void SetPressedState(int type)
    {
        switch (type)
        {
            case 1: mToolbar.SetPressedState("Recruit"); break;
            case 3: mToolbar.SetPressedState("Sergeant"); break;
            case 4: mToolbar.SetPressedState("XSergeant"); break;
            case 5: mToolbar.SetPressedState("Officer"); break;
            case 2: mToolbar.SetPressedState("Veteran"); break;
            // An unknown group id highlights Recruit.
            default : mToolbar.SetPressedState("Recruit"); break;
        }
    }
}
