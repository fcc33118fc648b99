/*
 * Shows a gift offer whose gift is named by GiftInfo. PrepareResources looks up the gift's shop
 * entry and item and loads the icon into fields that Draw reads, so Draw depends on that step
 * having run first. Confirming opens DepotWindow on its gift view.
 */
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;
using com.syvanex.data;

public class GiftInfo
{
    public Int32 roleid;
    public Int32 name;
    public Int32 giftid;
}

public class GetGiftDialog : BaseRewardDialog<GiftInfo>
{
	public UILabel      itemName;
	public UITexture    itemTexture;
    public UISprite levelTag;
	public UILabel      prize;
	public UILabel      giftInfo;
    public GameObject close;

	private String      itemPath;

	private Shop shop;
	private Item item;

    public override void Awake()
    {
        base.Awake();

        Judger.GetLevelTag(transform, ref levelTag);
    }

	public override void onConfirm(GameObject sender)
	{
		// The depot flags are set before the window loads, and the base confirm runs even when the
		// window is missing.
		DepotWindow depot = (DepotWindow)WindowMgr.GetWindow("DepotWindow");
		if (depot != null)
        {
            depot.isShowGift      = true;
            depot.isPickingEquip  = false;
            WindowMgr.LoadWindow("DepotWindow");
		}

        base.onConfirm(sender);
    }

    protected override IEnumerator PrepareResources()
	{
		shop = GameData.instance.getShop(curData.giftid);
		item = GameData.instance.getItem(shop.itemId);

		AssetLoader loader = WindowMgr.current.loader;
		
		itemPath = GameData.instance.GetIconPath(item);
		yield return loader.Load(itemPath, true);
	}

	protected override void Draw()
	{
		// This local variable shadows the item field, which is still read through this.item.
		Texture2D item = AssetLoader.getResource<Texture2D>(itemPath);
		
		itemName.text       = GameData.ItemName(this.item, true);
		itemTexture.mainTexture = item;
        Judger.SetLevelTag(levelTag, this.item.levelTag);

        prize.text  = shop.gem.ToString(CultureInfo.InvariantCulture);
        giftInfo.text = TextPool.Get(460, curData.name);
	}
}
