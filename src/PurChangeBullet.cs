/*
 * Ammo purchase dialog. SetBulletId takes the gold shop entry when there is one, else the gem shop
 * entry, shows the matching BulletBuyGroup and uses that shop's subCount as the pack size. With
 * neither shop it sets no group and returns before filling the labels. Plus and minus step the
 * number of packs between 1 and MaxGroup.
 */
using UnityEngine;
using pbr = com.syvanex.data;

public class PurChangeBullet : Dialog
{
    /// <summary>
    /// Upper limit on packs per purchase.
    /// </summary>
    private const int MaxGroup = 100;

    public UITexture icon;
    public UILabel numLabel;
    public UILabel nameLabel;
    public UILabel info;
    /// <summary>
    /// Units per pack; it is 1 until a shop entry sets it.
    /// </summary>
    int countInOneGroup = 1;
    int countGroup;
    pbr.Shop gemShop;
    pbr.Shop goldShop;
    public BulletBuyGroup honorGold;
    public BulletBuyGroup honorOnly;
    BulletBuyGroup bulletGroup;
    public GameObject close;
    public GameObject plus;
    public GameObject minus;

    public override void Awake () {
        UIEventListener.Get (close).onClick  += new UIEventListener.VoidDelegate(OnClose); 
        UIEventListener.Get (plus).onClick += new UIEventListener.VoidDelegate(onPlus);
        UIEventListener.Get (minus).onClick += new UIEventListener.VoidDelegate(onMinus);
    }

    public void SetBulletId(int bulletId) {
        var ammo = GameData.instance.GetAmmo(bulletId);
        goldShop = GameData.instance.getShop(ammo.goldShopId);
        gemShop = GameData.instance.getShop(ammo.gemShopId);
        if (goldShop != null) {
            bulletGroup = honorGold;
            honorGold.gameObject.SetActive(true);
            countInOneGroup = goldShop.subCount;
        }
        else if (gemShop != null) {
            bulletGroup = honorOnly;
            honorOnly.gameObject.SetActive(true);
            countInOneGroup = gemShop.subCount;
        }
        else {
            bulletGroup = null;
            return;
        }

        // Both shops are passed, and either may be null.
        bulletGroup.SetAmmo(gemShop, goldShop);
        var dataSource = GameData.instance.getItem(bulletId);
        string path = GameData.instance.GetIconPath(dataSource);
        info.text = dataSource.info;
        nameLabel.text = dataSource.name;
        icon.mainTexture = AssetLoader.getResource<Texture2D>(path);
        SetCurrentCount(1);
    }

    void OnClose(GameObject go) {
        DialogMgr.Hide(this, false);
    }

    void onPlus(GameObject go) {
        SetCurrentCount(countGroup + 1);
    }

    void onMinus(GameObject go) {
        if (countGroup > 1) {
            SetCurrentCount(countGroup - 1);
        }
    }

    private void SetCurrentCount (int count) {
        // Counts above the limit are ignored, so plus does nothing at 100; minus already stops at
        // 1.
        if (count > MaxGroup) {
            return;
        }
        countGroup = count;
        int cnt = countInOneGroup * count;
        // Shows units chosen against the maximum; for example, a pack of 50 with 3 packs reads
        // 150/5000.
        numLabel.text = string.Format("{0}/{1}", cnt, (MaxGroup * countInOneGroup));
        if (bulletGroup != null) {
            bulletGroup.CountGroup = count;
        }
    }

    public override void OnEnable() {
        base.OnEnable();
        // Both groups start hidden so that only the one chosen by SetBulletId appears.
        honorGold.gameObject.SetActive(false);
        honorOnly.gameObject.SetActive(false);
    }

    public override void OnDisable() {
        base.OnDisable();
        NGUITools.SetActive(honorOnly.gameObject, false);
        NGUITools.SetActive(honorGold.gameObject, false);
        icon.mainTexture = null;
        // Cleared so a later count change does not reach a group from a previous purchase.
        bulletGroup = null;
    }
}
