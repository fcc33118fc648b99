/*
 * Team chart panel that follows the same request, page-filter and friend-sort flow as the other
 * ranking panels. Rows score by weekly points. The header shows the player's name, rank, match
 * points and wins, and a help button opens the friendship help dialog.
 */
using UnityEngine;
using System;
using com.syvanex.chart;
using com.syvanex.user;

public class TeamRankPanel : BaseRankingPanel {
    public UIButton help;
    public UIButton champion;
    public UILabel userName;
    public UILabel rank;
    public UILabel wins;
    public UILabel score;

    protected override string getShareStr(int rank) {
        return TextPool.Get(208, TextPool.GetConcept(76), rank);
    }


    protected override void RequestRank() {
        requesting = true;
        // Friend-only mode sends -1 instead of the current page.
        GsServer.Instance.Send(new CsGetChart(6, isFriendOnly ? -1 : curPage));
    }

    public void OnFriendRoleRaceChart(ScFriendRoleRaceChart core) {
        requesting = false;
        if (!isFriendOnly) {
            return;
        }
        // The friend chart is sorted by rank and paged locally at 50 rows per page, starting on
        // page 0. Example: 120 friends give (120 + 49) / 50 = 3 pages. Friend rows leave isMe
        // false.
        Ranking[] rankings = new Ranking[core.data.Count];
        int i = 0;
        foreach (RoleRaceInfo info in core.data) {
            rankings[i++] = new Ranking() {
                rank = info.position,
                name = info.name,
                score = info.weekpoint.ToString(),
                roleid = info.roleid
            };
        }
        Array.Sort(rankings);
        totalPage = (rankings.Length + 50 - 1) / 50;
        curPage = 0;
        FillData(rankings, totalPage);
    }

    public void OnRoleRaceChart(ScRoleRaceChart core) {
        requesting = false;
        // Only the page currently shown is accepted; late replies for other pages, or any reply in
        // friend mode, are ignored.
        if (curPage != core.pageindex || isFriendOnly) {
            return;
        }
        Ranking[] rankings = new Ranking[core.data.Count];
        int i = 0;
        int roleid = UserManager.GetUserId();
        foreach (RoleRaceInfo info in core.data) {
            rankings[i++] = new Ranking() {
                rank = info.position,
                name = info.name,
                score = info.weekpoint.ToString(),
                roleid = info.roleid,
                isMe = info.roleid == roleid
            };
        }
        FillData(rankings, core.pages);
    }

    public void OnMyRoleRace(ScMyRoleRace core) {
        requesting = false;
        myRank = core.position;
        myPage = core.pageindex;
        // A position of 0 or less shows "-". The score label is replaced with the reply's
        // rankpoint, overriding the MatchPoint value set in OnShow.
        rank.text = TextPool.Get(177, myRank <= 0 ? "-" : core.position.ToString());
        score.text = TextPool.Get(575, core.rankpoint);
    }

    public void OnEnable() {
        UserManager.MyRoleRace += OnMyRoleRace;
        UserManager.RoleRaceChart += OnRoleRaceChart;
        UserManager.FriendRoleRaceChart += OnFriendRoleRaceChart;
    }

    public override void OnDisable() {
        base.OnDisable();
        UserManager.MyRoleRace -= OnMyRoleRace;
        UserManager.RoleRaceChart -= OnRoleRaceChart;
        UserManager.FriendRoleRaceChart -= OnFriendRoleRaceChart;

    }

    public override void Awake() {
        base.Awake();
        UIEventListener.Get(help.gameObject).onClick += OnHelp;
        // The champion button is always hidden once the panel wakes.
        champion.gameObject.SetActive(false);
    }

    void OnHelp(GameObject sender) {
        HelpDialog.Help(HelpDialog.Type.Friendship);
    }

    public override void OnShow() {
        base.OnShow();
        userName.text = UserManager.userInfo.pro.name;
        rank.text = TextPool.Get(177, "-");
        score.text = TextPool.Get(575, FightManager.MatchPoint);
        wins.text = TextPool.Get(566, FightManager.Wins);
    }
}
