/*
 * Opens the social windows from toolbar callbacks. The clan entry first selects the detail view if
 * the player has joined a clan, otherwise the rank view.
 */
using UnityEngine;

public class SocialToolbar : IToolbar {
    public void onClan() {
        ClanWindow.panelType = SocietyManager.HasJoin() ? ClanWindow.PanelType.Detail : ClanWindow.PanelType.Rank;
        WindowMgr.LoadWindow("NewClanWindow");
    }

    public void onFriend() {
        WindowMgr.LoadWindow("FriendWindow");
    }

    public void onMyCard() {
        WindowMgr.LoadWindow("MyCardWindow");
    }

    public void onRanking() {
        WindowMgr.LoadWindow("RankingWindow");
    }
}
