/*
 * Dialog that shows one of four intro panels each time it is enabled and sends its detail button
 * to the matching window. OnEnable picks the card intro when the GlobalConfigs flag is off and no
 * week or month card time remains. Otherwise it scans the package for a grenade and for ammo sold
 * in a shop, picking the grenade intro first, then the bullet intro, and falling back to the
 * advert intro. activeObj carries that choice to OnDetail, which clears it after routing.
 */
using UnityEngine;
using com.syvanex.data;

public class PostWarRecommender : Dialog {
	
	public GameObject cardIntro;
	public GameObject cardClose;
	public GameObject cardDetail;
	public GameObject grenadeIntro;
	public GameObject grenadeClose;
	public GameObject grenadeDetail;
	public GameObject bulletIntro;
	public GameObject bulletClose;
	public GameObject bulletDetail;
	public GameObject adverIntro;
	public GameObject adverClose;
	public GameObject adverDetail;
	/// <summary>
	/// The intro chosen in OnEnable; OnDetail compares against it, so it is one of the four intro
	/// objects or null.
	/// </summary>
	private GameObject activeObj;
	
	public override void Awake()
	{
		UIEventListener.Get(cardClose).onClick    += OnClose;
		UIEventListener.Get(grenadeClose).onClick += OnClose;
		UIEventListener.Get(bulletClose).onClick  += OnClose;
		UIEventListener.Get(adverClose).onClick   += OnClose;
		
		UIEventListener.Get(cardDetail).onClick    += OnDetail;
		UIEventListener.Get(grenadeDetail).onClick += OnDetail;
		UIEventListener.Get(bulletDetail).onClick  += OnDetail;
		UIEventListener.Get(adverDetail).onClick   += OnDetail;
	}
	
	public override void OnEnable()
	{
		base.OnEnable();
		activeObj = null;
		// A negative remaining time counts as no card, and all three must be negative for the card
		// intro to be picked.
		if(!GlobalConfigs.isInReview && ActivityManager.leftWeekCardATime() < 0 && ActivityManager.leftWeekCardBTime() < 0 && ActivityManager.leftMonthCardTime() < 0) {	// 是否显示周卡推荐
			activeObj = cardIntro;
		} else {
			var items = DepotManager.packageItems.Keys;
			bool hasHandGrenade = false;
			bool hasBullet = false;
			foreach (int id in items)
			{
				var item = GameData.instance.getItem(id);
				if(item == null) {
					continue;
				}
				// Each flag skips its own check once set, but the loop still visits every package
				// key.
				if(!hasHandGrenade) {
					if (item.equipPos == Item.EquipPos.PRIMARY_GRENADE
					|| item.equipPos == Item.EquipPos.SUBSIDIARY_GRENADE)
					{
						hasHandGrenade = true;
					}
				}
				if(!hasBullet) {
					var ammo = GameData.instance.GetAmmo(id);
					if(ammo!=null) 
					{
						// Ammo counts only if it is sold for gold or gems; with goldShopId 0 and
						// gemShopId 0, hasBullet stays false.
						if (ammo.goldShopId > 0 || ammo.gemShopId > 0)
						{
							hasBullet = true;
						}
					}
				}
			}
			// A missing grenade wins over missing ammo; with both present, activeObj stays null
			// here and becomes the advert intro below.
			if(!hasHandGrenade) {
				activeObj = grenadeIntro;
			} else if(!hasBullet) {
				activeObj = bulletIntro;
			}
		}
		
		if(activeObj == null) {
			activeObj = adverIntro;
		}
		
		// Only the chosen intro stays active, so the detail button always matches the visible
		// panel.
		cardIntro.SetActive(cardIntro == activeObj);
		grenadeIntro.SetActive(grenadeIntro == activeObj);
		bulletIntro.SetActive(bulletIntro == activeObj);
		adverIntro.SetActive(adverIntro == activeObj);
	}
	
	private void OnClose(GameObject go)
	{
		DialogMgr.Hide(this);
	}
	
	private void OnDetail(GameObject go)
	{
		DialogMgr.Hide(this);
		if(activeObj == cardIntro) {
			WindowMgr.LoadWindow("WeekCardWindow");
		} else if(activeObj == grenadeIntro) {
			var w = WindowMgr.GetWindow("StoreWindow") as StoreWindow;
			w.SetSelectedState(StoreWindow.State.HandGrenade);
			WindowMgr.Show(w, true, false);
		} else if(activeObj == bulletIntro) {
			var w = WindowMgr.GetWindow("StoreWindow") as StoreWindow;
			w.SetSelectedState(StoreWindow.State.BulletShop);
			WindowMgr.Show(w, true, false);
		} else if(activeObj == adverIntro) {
			ActivityForm w = WindowMgr.GetWindow("ActivityForm") as ActivityForm;
			if(w != null) {
				w.Render(ActivityForm.PanelType.Packs);
				WindowMgr.Show(w, true, false);
			}
		}
		activeObj = null;
	}
}
