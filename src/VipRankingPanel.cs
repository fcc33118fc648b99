/*
 * VIP ranking panel header: shows the player's name, a "-" rank and, when VIP status is above
 * zero, the matching VIP level sprite. Its share text uses a fixed VIP label.
 */
using UnityEngine;
using com.syvanex.chart;
using com.syvanex.user;

public class VipRankingPanel : BaseRankingPanel {
    public UILabel Name;
    public UILabel Rank;
    public UISprite Vip;

    protected override string getShareStr(int rank) {
        return TextPool.Get(208, "VIP", rank);
    }

    protected override void RequestRank() {
        requesting = true;
    }

    public void OnEnable() {
        Name.text = UserManager.userInfo.pro.name;
        Rank.text = TextPool.Get(177, "-");

        // A status of 0 or less hides the VIP sprite entirely.
        if(UserManager.VipStatus > 0){
            Vip.gameObject.SetActive(true);
            Vip.spriteName = VipLevel.GetVipLevel(UserManager.VipStatus);
        } else {
            Vip.gameObject.SetActive(false);
        }

    }

    public override void OnDisable() {
        base.OnDisable();
    }
}
