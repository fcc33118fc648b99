/*
 * Score chart panel. RequestRank sends a chart request, and replies arrive through three
 * UserManager events subscribed while enabled. Global pages are shown as the server sends them.
 * The friend chart arrives whole and is sorted and paged here. A separate reply gives the player's
 * own position and page.
 */
using UnityEngine;
using com.syvanex.chart;
using com.syvanex.user;
using System;

public class ScoreRankingPanel : BaseRankingPanel {
    public UILabel userName;
    public UILabel userRank;
    public UILabel times;
    public UILabel score;

    protected override string getShareStr(int rank) {
        return TextPool.Get(208, TextPool.GetConcept(29), rank);
    }

    protected override void RequestRank() {
        requesting = true;
        // In friend-only mode -1 is sent in place of the page index.
        GsServer.Instance.Send(new CsGetChart(5, isFriendOnly ? -1 : curPage));
    }

    public void OnFriendRolePointChart(ScFriendRolePointChart core) {
        requesting = false;
        if (!isFriendOnly) {
            return;
        }
        // Friend rows do not set isMe, so none of them are tinted as the player's own. Rows are
        // sorted by rank and split 50 per page. Example: 51 friends give (51 + 49) / 50 = 2 pages,
        // and 0 friends give 0.
        Ranking[] rankings = new Ranking[core.data.Count];
        int i = 0;
        foreach (RolePointInfo info in core.data) {
            rankings[i++] = new Ranking() {
                rank = info.position,
                name = info.name,
                score = GameData.ToTierPlus(info.rankpoint),
                roleid = info.roleid
            };
        }
        Array.Sort(rankings);
        totalPage = (rankings.Length + 50 - 1) / 50;
        curPage = 0;
        FillData(rankings, totalPage);
    }

    public void OnRolePointChart(ScRolePointChart core) {
        requesting = false;
        // Replies for a page other than the current one, or arriving in friend mode, are dropped.
        // This keeps stale pages from overwriting the shown list. requesting is still cleared.
        if (curPage != core.pageindex || isFriendOnly) {
            return;
        }
        Ranking[] rankings = new Ranking[core.data.Count];
        int i = 0;
        int roleid = UserManager.GetUserId();
        foreach (RolePointInfo info in core.data) {
            rankings[i++] = new Ranking() {
                rank = info.position,
                name = info.name,
                score = GameData.ToTierPlus(info.rankpoint),
                roleid = info.roleid,
                isMe = info.roleid == roleid
            };
        }
        FillData(rankings, core.pages);
    }

    public void OnMyRolePoint(ScMyRolePoint core) {
        requesting = false;
        myRank = core.position;
        // A position of 0 or below means unranked and shows "-".
        userRank.text = TextPool.Get(177, myRank > 0 ? core.position.ToString() : "-");
        myPage = core.pageindex;
    }

    public void OnEnable() {
        UserManager.MyRolePoint += OnMyRolePoint;
        UserManager.RolePointChart += OnRolePointChart;
        UserManager.FriendRolePointChart += OnFriendRolePointChart;
    }

    public override void OnDisable() {
        base.OnDisable();
        UserManager.MyRolePoint -= OnMyRolePoint;
        UserManager.RolePointChart -= OnRolePointChart;
        UserManager.FriendRolePointChart -= OnFriendRolePointChart;
    }

    public override void OnShow() {
        base.OnShow();
        if (userName != null) {
            userName.text = UserManager.userInfo.pro.name;
        }

        if (userRank != null) {
            // Shows "-" until OnMyRolePoint delivers the real position.
            userRank.text = TextPool.Get(177, "-");
        }

        if (times != null) {
            times.text = TextPool.Get(428, UserManager.fightStat.ranknum);
        }

        if (score != null) {
            score.text = TextPool.Get(429, GameData.ToTierPlus(UserManager.fightStat.rankpoint));
        }
    }
}
