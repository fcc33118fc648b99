/*
 * Shows what one VIP level gives: gold and experience income text, a background image and, if the
 * level has a gift pack, its icon and owned mark. Prev and next buttons step through the levels.
 * OnEnable starts at the player's current VIP level. OnPrev and OnNext ask Refresh to draw the
 * neighbouring level, and they move vipLevel and re-run Restrict only when Refresh reports
 * success. Refresh fills the labels at once, then starts the Vip coroutine, which picks the
 * with-pack or no-pack panel and loads the background texture. OnDisable drops the texture
 * reference.
 */
using System.Collections;
using System.Globalization;
using UnityEngine;

public class CheckVipDialog : Dialog {
    public UITexture background;
    public GameObject buy;
    public GameObject close;
    public GameObject prev;
    public GameObject next;
    public UILabel goldIncome;
    public UILabel expIncome;
    public UILabel level;
    public UILabel goldIncomeNoPack;
    public UILabel expIncomeNoPack;
    public GameObject panelWithPack;
    public GameObject panelNoPack;
    public UIButton packBuy;
    public GameObject vipPackList;
    public UISprite packIcon;
    public GameObject packOwned;

    /// <summary>
    /// Level being browsed. The step handlers change it only after Refresh has accepted the new
    /// level.
    /// </summary>
    private int vipLevel;

    public override void Awake() {
        UIEventListener.Get(buy).onClick += OnBuy;
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(prev).onClick += OnPrev;
        UIEventListener.Get(next).onClick += OnNext;
        // The pack button and the pack list object both open the same VipPackList modal.
        UIEventListener.Get(packBuy.gameObject).onClick += OnPackBuy;
        UIEventListener.Get(vipPackList).onClick += OnPackBuy;
    }

    public override void OnEnable() {
        base.OnEnable();

        vipLevel = RechargeData.vipLevelCurrent;
        Refresh(vipLevel);
        Restrict();
    }

    public override void OnDisable() {
        base.OnDisable();

        background.mainTexture = null;
    }

    private void OnBuy(GameObject go) {
        DialogMgr.Hide(this);

        RechargeManager.GoRecharge();
    }

    private void OnClose(GameObject go) {
        DialogMgr.Hide(this);
    }

    private void OnPrev(GameObject go) {
        if (Refresh(vipLevel - 1)) {
            --vipLevel;

            Restrict();
        }
    }

    private void OnNext(GameObject go) {
        if (Refresh(vipLevel + 1)) {
            ++vipLevel;

            Restrict();
        }
    }

    private void OnPackBuy(GameObject go) {
        ModalMgr.Load("VipPackList");
    }

    private void Restrict() {
        // Buttons are disabled at the ends of the range 0 to 25. Between those ends Refresh can
        // still refuse a step, for example when a level has no data or its vipShow is above the
        // player's level.
        prev.GetComponent<UIImageButton>().isEnabled = vipLevel > 0;
        next.GetComponent<UIImageButton>().isEnabled = vipLevel < 25;
    }

    private bool Refresh(int lvl) {
        com.syvanex.data.VIP vip = GameData.instance.GetVip(lvl);
        if (null != vip) {
            // Levels whose vipShow threshold is above the player's current VIP level are not
            // drawn; a notice with the threshold and the requested level appears instead.
            // Returning false tells the caller not to move. Example: at current level 3, asking
            // for level 6 with vipShow 5 is refused.
            if (vip.vipShow > RechargeData.vipLevelCurrent) {
                Callboard.Show(527, vip.vipShow, lvl);
                return false;
            }

            string income = string.Empty;
            
            income = TextPool.Get(341, vip.gold);
            goldIncome.text = goldIncomeNoPack.text = income;

            income = TextPool.Get(342, vip.exp);
            expIncome.text = expIncomeNoPack.text = income;

            level.text = lvl.ToString(CultureInfo.InvariantCulture);

            StartCoroutine(Vip(vip));
            return true;
        }
        else if (0 == lvl) {
            string income = string.Empty;
            
            income = TextPool.Get(341, 0);
            goldIncome.text = goldIncomeNoPack.text = income;

            income = TextPool.Get(342, 0);
            expIncome.text = expIncomeNoPack.text = income;

            level.text = lvl.ToString(CultureInfo.InvariantCulture);

            StartCoroutine(Vip(null));
            return true;
        }
        else
            return false;
    }

    private IEnumerator Vip(com.syvanex.data.VIP vip) {
        string path = string.Empty;

        // The panel is chosen before the yield, so the layout switches at once while the
        // background is still loading.
        if (null != vip) {
            path = GameData.instance.GetVipPath(vip);

            com.syvanex.data.VIPGift gift = GameData.instance.GetVipGift(vip.vipGift);
            if (null != gift) {
                panelNoPack.SetActive(false);
                panelWithPack.SetActive(true);

                packIcon.spriteName = gift.pic;
                packOwned.SetActive(ActivityManager.HasVipGift(gift));
            }
            else {
                panelNoPack.SetActive(true);
                panelWithPack.SetActive(false);
            }
        }
        else {
            path = GameData.instance.GetVipPath(0);

            panelNoPack.SetActive(true);
            panelWithPack.SetActive(false);
        }

        AssetLoader loader = WindowMgr.current.loader;
        yield return loader.Load(path);

        // The texture is taken from the loader's resources under the same path once the load has
        // finished.
        background.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }


}
