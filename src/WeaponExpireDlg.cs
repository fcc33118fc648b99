/*
 * Shows a renewal dialog for the item sold under the static shop id: title, renew text with the
 * item name, level, level tag, icon and two price rows. OnEnable starts RenderTask, which reads
 * the shop and item records and loads the icon through the current window's loader. Each buy
 * button sends a buy for that shop id and hides the dialog; cancel hides it without buying.
 */
using System.Collections;
using com.syvanex.data;
using UnityEngine;

public class WeaponExpireDlg : Dialog
{
    public UILabel title;
    public UILabel renewInfo;
    public UITexture itemTexture;
    public EquipLevel equipLevel;
    public UISprite levelTag;
    public GameObject buyExperience;
    public GameObject buyPermanent;
    public GameObject cancel;
    public UISprite iconExperience;
    public UISprite iconPermanent;
    public UILabel priceExperience;
    public UILabel pricePermanent;

    public static int shopid = 43;

    public override void Awake()
    {
        UIEventListener.Get(buyExperience).onClick += this.OnBuyExperience;
        UIEventListener.Get(buyPermanent).onClick += this.OnBuyPermanent;
        UIEventListener.Get(cancel).onClick += this.OnCancel;

        Judger.GetLevelTag(this.transform, ref levelTag);
    }

    public override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine(RenderTask());
    }

    void OnBuyExperience(GameObject go)
    {
        DepotManager.SendBuy(shopid);
        DialogMgr.Hide(this);
    }

    void OnBuyPermanent(GameObject go)
    {
        DepotManager.SendBuy(shopid);
        DialogMgr.Hide(this);
    }

    void OnCancel(GameObject go)
    {
        DialogMgr.Hide(this);
    }

    IEnumerator RenderTask()
    {
        // Waits one frame before reading the shop data and setting the labels.
        yield return 0;

        Shop shop = GameData.instance.getShop(shopid);
        Item item = GameData.instance.getItem(shop.itemId);

        title.text = TextPool.GetConcept(26);
        renewInfo.text = TextPool.Get(416, item.name);
        equipLevel.SetLevel(item);
        Judger.SetLevelTag(levelTag, item.levelTag);

        // The icon loads through whichever window is current, so one must exist when the dialog
        // opens.
        AssetLoader loader = WindowMgr.current.loader;
        string itemPath = GameData.instance.GetIconPath(item);
        yield return loader.Load(itemPath);
        itemTexture.mainTexture = AssetLoader.getResource<Texture2D>(itemPath);

        GameData.SetIconPrice(iconExperience, priceExperience, shop.gem, shop.bloodGem, shop.gold);
        // Both price rows are filled from the same shop record.
        Shop shopPer = shop;
        GameData.SetIconPrice(iconPermanent, pricePermanent, shopPer.gem, shopPer.bloodGem, shopPer.gold);
    }
}
