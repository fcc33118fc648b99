/*
 * One row in the VIP gift list. RenderTask fills the icon, required VIP level, title, description
 * and gem price from its VIPGift, and enables the buy button when ActivityManager allows it. While
 * enabled, the row listens to VipGiftObtain and re-checks the buy button when its own gift is
 * obtained.
 */
using System.Collections;
using System.Globalization;
using UnityEngine;

public class VipGiftItem : BaseListItem<com.syvanex.data.VIPGift> {
    public UISprite icon;
    public VipLevel vip;
    public UILabel title;
    public UILabel desc;
    public UILabel prize;
    public UIButton buy;

    public override void Awake() {
        UIEventListener.Get(buy.gameObject).onClick += OnBuy;
    }

    protected override IEnumerator RenderTask() {
        yield return 0;

        // pic is a number, formatted into the sprite name.
        icon.spriteName = data.pic.ToString(CultureInfo.InvariantCulture);
        vip.SetLevel(data.vipLevel, false, false);
        title.text = data.title;
        desc.text = data.info;
        prize.text = data.gem.ToString(CultureInfo.InvariantCulture);
        buy.isEnabled = ActivityManager.CanBuyVipGift(data);
    }

    private void OnBuy(GameObject go) {
        if (UserManager.CanBuy(data))
            ActivityManager.BuyVipGift(data.id);
    }

    public void OnEnable() {
        ActivityManager.VipGiftObtain += OnVipGiftObtain;
    }

    public void OnDisable() {
        ActivityManager.VipGiftObtain -= OnVipGiftObtain;
    }

    private void OnVipGiftObtain(int giftid) {
        if(giftid==data.id)
            buy.isEnabled = ActivityManager.CanBuyVipGift(data);
    }
}
