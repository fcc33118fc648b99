/*
 * Confirms buying either a shop entry or a role, whichever static field the caller set before
 * enabling the dialog; shop data wins when both are set. Enabling starts Render, which fills the
 * title and three price widgets, picks the cost panel, then loads the icon texture. Disabling
 * clears both fields and the textures, so callers must set the data again before each show. The
 * own-buy buttons check and send a purchase, while the other-buy button leads to the
 * gift-recipient flow.
 */
using System.Collections;
using System.Globalization;
using UnityEngine;
using com.syvanex.data;

public class ConfirmBuyDialog : Dialog
{
	public UILabel title;
	public UITexture itemIcon;
	public UITexture roleIcon;

	public UIButton myBuy;
	public UISprite myCurrency;
	public UILabel myPrice;
	public UIButton otherBuy;
	public UISprite otherCurrency;
	public UILabel otherPrice;
	public UIButton onlyBuy;
	public UISprite onlyCurrency;
	public UILabel onlyPrice;

	public GameObject consumeGem;
	public GameObject consumeOther;
	public GameObject close;

	/// <summary>
	/// Read by Render and the click handlers and reset to null in OnDisable.
	/// </summary>
	public static Shop shopData;
	public static Role roleData;
	
	public override void Awake()
	{
		base.Awake();

		UIEventListener.Get(myBuy.gameObject).onClick += OnMyBuy;
		UIEventListener.Get(onlyBuy.gameObject).onClick += OnMyBuy;
		UIEventListener.Get(otherBuy.gameObject).onClick += OnOtherBuy;
		UIEventListener.Get(close).onClick += OnClose;
		// When this global flag is set, the gift price panel and its button are hidden, leaving
		// only own-buy.
		if (GlobalConfigs.isInReview) {
			otherPrice.transform.parent.gameObject.SetActive(false);
			otherBuy.gameObject.SetActive(false);
		}

	}

	public override void OnEnable()
	{
		base.OnEnable();
		StartCoroutine(Render());
	}

	public override void OnDisable()
	{
		base.OnDisable();

		shopData = null;
		roleData = null;
		itemIcon.mainTexture = null;
		roleIcon.mainTexture = null;
	}

	void OnClose(GameObject go)
	{
		DialogMgr.Hide(this);
	}

	IEnumerator Render()
	{
		if(shopData != null)
		{
			Item item = GameData.instance.getItem(shopData.itemId);
			float rate = RechargeManager.GetFinalSaleRate(shopData);
			title.text = item.name;

			// The discounted price is rounded up, so gem 99 at rate 0.85 gives 84.15 and shows 85;
			// the other-buy label keeps the undiscounted gem price.
			int gems = UnityEngine.Mathf.CeilToInt(shopData.gem * rate);
			GameData.SetIconPrice(myCurrency, myPrice, gems, shopData.bloodGem, shopData.gold, 0);
			GameData.SetIconPrice(onlyCurrency, onlyPrice, gems, shopData.bloodGem, shopData.gold, 0);
			GameData.SetIconPrice(otherCurrency, otherPrice, shopData.gem, shopData.bloodGem, shopData.gold, 0);

			bool presentable = false;
			if(gems > 0)
			{
				com.syvanex.item.Item dyn = DepotManager.GetDynamic(shopData.itemId);
				// A renewal price replaces the discounted one only if the player holds the item
				// with a positive subcount, rebuy is allowed and renewal lies in [0, gems); with
				// gems 85, renewal 40 shows 40 and renewal 90 is ignored.
				if(dyn != null && dyn.subcount > 0 && StoreItemListItem.CanRebuy(shopData.itemId)
				   && 0 <= shopData.renewal && shopData.renewal < gems)
				{
					gems = shopData.renewal;
					onlyPrice.text = myPrice.text = gems.ToString(CultureInfo.InvariantCulture);
				}

				// Only reached for a positive gem price, so items without one always show the
				// consumeOther panel.
				presentable = Judger.CanPresent(shopData.itemId);
			}

			consumeGem.SetActive(presentable);
			consumeOther.SetActive(! presentable);
			
			yield return 0;

			string path = GameData.instance.GetIconPath(item);
			yield return WindowMgr.current.loader.Load(path);
			itemIcon.mainTexture = AssetLoader.getResource<UnityEngine.Texture2D>(path);

		}
		else if(roleData != null)
		{
			// For roles, all three price widgets show the same undiscounted values.
			bool presentable = roleData.gem > 0;
			consumeGem.SetActive(presentable);
			consumeOther.SetActive(! presentable);

			title.text = roleData.name;
			GameData.SetIconPrice(myCurrency, myPrice, roleData.gem, roleData.bloodGem, roleData.gold, 0);
			GameData.SetIconPrice(onlyCurrency, onlyPrice, roleData.gem, roleData.bloodGem, roleData.gold, 0);
			GameData.SetIconPrice(otherCurrency, otherPrice, roleData.gem, roleData.bloodGem, roleData.gold, 0);
			
			yield return 0;

			string path = CsRoleMgr.instance.GetBigBustPath(roleData);
			yield return WindowMgr.current.loader.Load(path);
			roleIcon.mainTexture = AssetLoader.getResource<UnityEngine.Texture2D>(path);
		}
	}

	void OnMyBuy(GameObject go)
	{
		if(shopData != null)
		{
			// Item 1001 never reaches the purchase check; it opens the rename dialog in buy mode
			// instead.
			if(shopData.itemId == 1001)
			{
				RenameDialog dialog = (RenameDialog)DialogMgr.Load("ChangeName");
				if(dialog != null)
				{
					dialog.RenameType = RenameDialog.Type.BUY;
				}
				return;
			}
			float rate = RechargeManager.GetFinalSaleRate(shopData);
			// A rate outside [0, 1] falls back to full price for the purchase check.
			if(rate < 0 || rate > 1)
			{
				rate = 1;
			}
			int check = UserManager.CanBuy(shopData, rate, true);
			if(check >= 0)
			{
				DepotManager.SendBuy(shopData.id);
			}
		}
		else if(roleData != null)
		{
			if(UserManager.CanBuy(roleData))
			{
				EquipManager.BuyActor(roleData.id);
			}
		}
	}
	
	void OnOtherBuy(GameObject go)
	{
		if(GiftManager.HasPresent(true))
		{
			if(shopData != null)
			{
				// Gifting needs a presentable item, CanBuy at rate 1 and a positive gem price;
				// otherwise Callboard message 666 is shown, the same one used for roles.
				if(Judger.CanPresent(shopData.itemId)
				   && UserManager.CanBuy(shopData, 1) && shopData.gem > 0)
				{
					GiftPersonData.Set(com.syvanex.shop.CsGiveItem.TYPE_ITEM, shopData.id);
					GiftPersonDialog.Show(GiftPersonDialog.Style.Present);
				}
				else
				{
					Callboard.Show(666);
				}
			}
			else if(roleData != null)
			{
				if(UserManager.CanBuy(roleData))
				{
					GiftPersonData.Set(com.syvanex.shop.CsGiveItem.TYPE_ROLE, roleData.id);
					GiftPersonDialog.Show(GiftPersonDialog.Style.Present);
				}
				else 
				{
					Callboard.Show(666);
				}
			}
		}
	}
}
