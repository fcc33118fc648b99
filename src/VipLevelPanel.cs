/*
 * Shows the current and next VIP level with a progress bar toward the next one, and redraws
 * whenever RechargeData.VipCashChanged fires while enabled. The check button opens the CheckVip
 * dialog.
 */
using UnityEngine;

public class VipLevelPanel : MonoBehaviour {
    public VipLevel vipCurrent;
    public VipLevel vipNext;
    public UIButton check;
    public UISlider prog;
    public UILabel progLabel;

    public void Awake() {
        UIEventListener.Get(check.gameObject).onClick += OnCheck;

        // In review mode the progress text is hidden.
        if (GlobalConfigs.isInReview) {
            progLabel.gameObject.SetActive(false);
        }
    }

    public void OnEnable() {
        Refresh();

        RechargeData.VipCashChanged += Refresh;
    }

    public void OnDisable() {
        RechargeData.VipCashChanged -= Refresh;
    }

    private void OnCheck(GameObject go) {
        DialogMgr.Load("CheckVip");
    }

    private void Refresh() {
        int cur = RechargeData.vipLevelCurrent;
        int nxt = RechargeData.vipLevelNext;

        vipCurrent.SetLevel(cur, true, false);
        vipNext.SetLevel(nxt, true, false);

        // Equal levels mean the top level: the bar is full and the next-level icon is hidden.
        if (nxt == cur) {
            prog.sliderValue = 1;
            progLabel.text = TextPool.Get(426);     //已达到最高等级
            vipNext.gameObject.SetActive(false);
        }
        else {
            vipNext.gameObject.SetActive(true);

            com.syvanex.data.VIP vipCrnt = GameData.instance.GetVip(cur);
            // Progress is measured from the current level's recharge threshold, or from 0 when
            // there is no record. Example: thresholds 100 and 500 with 300 accumulated give (300 -
            // 100) / (500 - 100) = 0.5, with 200 more needed.
            int back = null != vipCrnt ? vipCrnt.recharge : 0;
            com.syvanex.data.VIP vipNxt = GameData.instance.GetVip(nxt);
            prog.sliderValue = (float)(RechargeData.accumulateValue - back) / (float)(vipNxt.recharge - back);
            progLabel.text = TextPool.Get(427, vipNxt.recharge - RechargeData.accumulateValue);    //再充值{0}钻晋级
        }
    }
}
