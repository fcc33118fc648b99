/*
 * Research chart panel that ranks players by research times with the shared BaseRankingPanel flow.
 * The request is sent here, and three reply events fill global pages, the locally sorted friend
 * list and the player's own rank. The header shows name, rank, gun count and research count.
 */
using UnityEngine;
using com.syvanex.chart;
using System;
using com.syvanex.user;

public class UpgradeRankingPanel : BaseRankingPanel {
    public UILabel userName;
    public UILabel userRank;
    public UILabel weapons;
    public UILabel enhances;

    protected override string getShareStr(int rank) {
        return TextPool.Get(208, TextPool.GetConcept(28), rank);
    }

    protected override void RequestRank() {
        requesting = true;
        // -1 replaces the page index when only friends are requested.
        GsServer.Instance.Send(new CsGetChart(4, isFriendOnly ? -1 : curPage));
    }

    public void OnFriendRoleResearchChart(ScFriendRoleResearchChart core) {
        requesting = false;
        if (!isFriendOnly) {
            return;
        }
        // The whole friend list is sorted here by rank and divided into 50-row pages, and the view
        // resets to page 0. Example: 50 friends give exactly 1 page.
        Ranking[] rankings = new Ranking[core.data.Count];
        int i = 0;
        foreach (RoleResearchInfo info in core.data) {
            rankings[i++] = new Ranking() {
                rank = info.position,
                name = info.name,
                score = info.times.ToString(),
                roleid = info.roleid
            };
        }
        Array.Sort(rankings);
        totalPage = (rankings.Length + 50 - 1) / 50;
        curPage = 0;
        FillData(rankings, totalPage);
    }

    public void OnRoleResearchChart(ScRoleResearchChart core) {
        requesting = false;
        // Drops any reply whose page index differs from curPage, and any reply while in friend
        // mode.
        if (curPage != core.pageindex || isFriendOnly) {
            return;
        }
        Ranking[] rankings = new Ranking[core.data.Count];
        int i = 0;
        int roleid = UserManager.GetUserId();
        foreach (RoleResearchInfo info in core.data) {
            rankings[i++] = new Ranking() {
                rank = info.position,
                name = info.name,
                score = info.times.ToString(),
                roleid = info.roleid,
                isMe = info.roleid == roleid
            };
        }
        FillData(rankings, core.pages);
    }

    public void OnMyRoleResearch(ScMyRoleResearch core) {
        requesting = false;
        myRank = core.position;
        // Unranked (position 0 or below) shows "-".
        userRank.text = TextPool.Get(177, myRank > 0 ? core.position.ToString() : "-");
        myPage = core.pageindex;
    }

    public void OnEnable() {
        UserManager.MyRoleResearch += OnMyRoleResearch;
        UserManager.RoleResearchChart += OnRoleResearchChart;
        UserManager.FriendRoleResearchChart += OnFriendRoleResearchChart;
    }

    public override void OnDisable() {
        base.OnDisable();
        UserManager.MyRoleResearch -= OnMyRoleResearch;
        UserManager.RoleResearchChart -= OnRoleResearchChart;
        UserManager.FriendRoleResearchChart -= OnFriendRoleResearchChart;
    }

    public override void OnShow() {
        base.OnShow();
        
        // Each header label is optional and is filled only if assigned.
        if (userName != null) {
            userName.text = UserManager.userInfo.pro.name;
        }

        if (userRank != null) {
            userRank.text = TextPool.Get(177, "-");
        }

        if (weapons != null) {
            weapons.text = TextPool.Get(430, DepotManager.GunCount);
        }

        if (enhances != null) {
            enhances.text = TextPool.Get(431, DepotManager.ResearchCount);
        }
    }
}
