/*
 * Level-up notice. On enable it shows the previous and new VIP level, the total recharge, the new
 * level's gold and experience bonus, and whether a gift pack comes with it. It then attaches two
 * effects after 0.1 seconds, and disabling detaches them. Confirm only hides the dialog; check
 * clears the queued dialogs before opening CheckVip.
 */
using System.Collections;
using System.Globalization;
using UnityEngine;

public class VipLevelUpDlg : Dialog {
    public GameObject confirm;
    public GameObject check;

    public VipLevel levelBefore;
    public VipLevel levelAfter;

    public UILabel money;
    public UILabel goldIncome;
    public UILabel expIncome;

    public EffectCharger effectArrow;
    public EffectCharger effectExcited;

    public UILabel vipPack;

    public override void Awake() {
        UIEventListener.Get(confirm).onClick += OnConfirm;
        UIEventListener.Get(check).onClick += OnCheck;

        effectArrow.normlized = effectExcited.normlized = true;

        vipPack.text = TextPool.Get(597);
        vipPack.gameObject.SetActive(false);
    }

    public override void OnEnable() {
        base.OnEnable();

        levelAfter.SetLevel(RechargeData.vipLevelCurrent, false, false);
        levelBefore.SetLevel(RechargeData.vipLevelPrevious, false, false);
        money.text = RechargeData.accumulateValue.ToString(CultureInfo.InvariantCulture);

        com.syvanex.data.VIP vip = GameData.instance.GetVip(RechargeData.vipLevelCurrent);
        if (null != vip) {
            // Bonuses appear as percentages, so gold 20 becomes +20%. With no VIP record both read
            // +0%.
            goldIncome.text = string.Format("+{0}%", vip.gold);
            expIncome.text = string.Format("+{0}%", vip.exp);
            vipPack.gameObject.SetActive(null != GameData.instance.GetVipGift(vip.vipGift));
        }
        else {
            goldIncome.text = expIncome.text = "+0%";
            vipPack.gameObject.SetActive(false);
        }

        StartCoroutine(EffectTask());
    }

    public override void OnDisable() {
        base.OnDisable();

        effectArrow.Detach();
        effectExcited.Detach();
    }

    private void OnConfirm(GameObject go) {
        DialogMgr.Hide(this);
    }

    private void OnCheck(GameObject go) {
        DialogMgr.ClearQueue();
        DialogMgr.Load("CheckVip");
    }

    private IEnumerator EffectTask() {
        // Short delay before the effects are attached; OnDisable detaches them.
        yield return new WaitForSeconds(0.1f);
        
        effectArrow.Attach();
        effectExcited.Attach();
    }
}
