/*
 * Shows the details of one gift pack and lets the player buy it or send it as a present. A caller
 * passes a pack id to SelectPack, which stores it in the static SelectedGiftId (and derives
 * SelectedTab), enables the buy button only if the pack is not owned, and starts RenderPrize.
 * RenderPrize fills either a prize list for regular packs or a head strip plus super-weapon view
 * for legend packs. OnShow subscribes to gift-obtained and dimmer events; OnDisable removes them,
 * clears the head textures and stops the effect. The buy and present callbacks read the static
 * selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using com.syvanex.data;
using com.syvanex.user;
using UnityEngine;

public class PackPanel : MonoBehaviour {
	
	public UITexture[] headTextures;
	public UILabel headLabel;
	public SuperWeapon spuerWeapon;
	public GiftCarousel carousel;
	public ParticleSystemController effect;
	public UILabel packName;
	public UILabel packPrice;
	public UIButton buyPack;
	public UIButton present;
	public PrizeCellMgr weaponList;
	public GiftChip chip;
	
	/// <summary>
	/// Shared by every PackPanel; it starts at 1 and changes only through the setter below.
	/// </summary>
	private static int _selectedGiftId = 1;
	public static int SelectedGiftId {
		get {
			return _selectedGiftId;
		}
		// An id that GameData does not know is ignored, so the old id and tab stay. Tabs are
		// zero-based and gift types start at 1, so a gift of type 2 sets SelectedTab to 1.
		set {
			Gift g = GameData.instance.GetGift(value);
			if (g != null) {
				_selectedGiftId = value;
				SelectedTab = g.type - 1;
			}
		}
	}
	public static int SelectedTab {
		get;
		set;
	}
	
	public void Awake() {
		UIEventListener.Get (buyPack.gameObject).onClick += OnBuyPack;
		if (present != null) {		
			if (GlobalConfigs.isInReview)
				present.gameObject.SetActive (false);
			else
				UIEventListener.Get (present.gameObject).onClick += OnPresent;
		}
		
		// Shifts each non-null head texture by Vector3.back (z minus 1) in local space, once per
		// Awake.
		if (headTextures != null) {
			for (int i = 0; i < headTextures.Length; ++i)
				if (headTextures[i] != null) 
					headTextures[i].transform.localPosition += Vector3.back;
		}
	}
	
	public void OnShow() {
		Clear();
		SetOwnTags();
		// Paired with the removals in OnDisable.
		ActivityManager.GiftObtain += OnGiftObtain;
		BaseDimmer.dimmerShow += OnDimmerShow;
		StartCoroutine(carousel.Render());
	}
	
	public void OnDisable() {
		ActivityManager.GiftObtain -= OnGiftObtain;
		BaseDimmer.dimmerShow -= OnDimmerShow;
		for (int i = 0; i < headTextures.Length; ++i)
			headTextures[i].mainTexture = null;
		if (effect != null)
			effect.Stop(true);
		if (ThirdPartyDelegate.Instance.PlatForm.Equals ("$huwe")) {
			((AndroidDelegate)ThirdPartyDelegate.Instance).OnStartMainUI ();
		}
	}
	
	public void SelectPack(GameObject go, int packid) {
		SelectedGiftId = packid;
		// Buy is disabled for a pack the player already owns; OnGiftObtain re-checks this when a
		// gift arrives.
		buyPack.isEnabled = !ActivityManager.HasGift(packid);
		Gift g = GameData.instance.GetGift(packid);
		if (g != null) {
			StartCoroutine(RenderPrize(g, go));
		}
	}
	
	public void OnDimmerShow(bool isShow) {
		if (effect != null)
			effect.Pause (isShow);
	}
	
	IEnumerator RenderPrize(Gift gift, GameObject go) {
		// Defers all label and list work by one frame.
		yield return 0;
		packName.text = gift.name;
		packPrice.text = gift.price.ToString (CultureInfo.InvariantCulture);
		List<Head> heads = CsUserLogoMgr.instance.GetGiftHeads(gift.giftLevel);
		List<PrizeData> prizes = new List<PrizeData>();
		// The list layout (isLegend == 0) adds, in order: items with amount 1, ammo paired with
		// ammoNum by index, heads, and the gift itself as a chip entry. Ammo [a,b,c] with ammoNum
		// [5,10] adds only a x5 and b x10, because the loop stops at the shorter list.
		if (gift.isLegend == 0) {
			weaponList.gameObject.SetActive(true);
			spuerWeapon.gameObject.SetActive(false);
			for (int i = 0; i < gift.item.Count; ++i) {
				Item item = GameData.instance.getItem(gift.item[i]);
				if (item != null) 
					prizes.Add(PrizeData.From(item.id, 1));
			}
			for (int i = 0; i < gift.ammo.Count && i < gift.ammoNum.Count; ++i) {
				Item item = GameData.instance.getItem(gift.ammo[i]);
				if (item != null) 
					prizes.Add(PrizeData.From(item.id, gift.ammoNum[i]));
			}
			if (heads != null) {
				for (int i = 0; i < heads.Count; ++i)
					prizes.Add(PrizeData.From(heads[i]));
			}
			prizes.Add(PrizeData.From(gift));
			weaponList.SetDataSouce(prizes);
			yield return StartCoroutine(weaponList.RenderTask());
		} else {
			chip.SetGift(gift.giftLevel);
			headLabel.text = TextPool.GetConcept(116);
			int headIdx = 0;
			if (heads != null) {
				AssetLoader loader = WindowMgr.current.loader;
				for (; headIdx < heads.Count && headIdx < headTextures.Length; ++headIdx) {
					headTextures[headIdx].gameObject.SetActive(true);
					string iconPath = CsUserLogoMgr.instance.GetIconPath(heads[headIdx]);
					yield return loader.Load(iconPath);
					headTextures[headIdx].mainTexture = AssetLoader.getResource<Texture2D>(iconPath);
				}
			}
			for (; headIdx < headTextures.Length; ++headIdx) {
				headTextures[headIdx].mainTexture = null;
				headTextures[headIdx].gameObject.SetActive(false);
			}
			spuerWeapon.gameObject.SetActive(true);
			weaponList.gameObject.SetActive(false);
			yield return StartCoroutine(spuerWeapon.RenderTask(gift.item[0]));
		}
		// The effect starts at the selected object's position only after either layout has
		// finished rendering.
		if (effect != null)
			effect.Play(go.transform.position, true);
	}
		
	#region Callbacks
	
	/// <summary>
	/// A VIP status below 1 shows prompt 589 instead of buying; an unknown selected id shows 338.
	/// </summary>
	void OnBuyPack(GameObject go) {
		Gift g = GameData.instance.GetGift(SelectedGiftId);
		if (g != null) {
			if (UserManager.VipStatus < 1) {
				Callboard.Show (589);
			} else
				ActivityManager.GoBuyGift(SelectedGiftId, g);
		} else
			Callboard.Show (338);
	}
	
	/// <summary>
	/// Presenting requires CanBuy and a VIP status of at least the gift's sendLimit. Legend gifts
	/// also need HasLegendGift, and a failure shows 742 rather than 461. The recipient dialog opens
	/// only when GiftManager.HasPresent(false) is true, after GiftPersonData is set with 3 and the
	/// gift level.
	/// </summary>
	void OnPresent(GameObject go) {
		Gift gift = GameData.instance.GetGift(SelectedGiftId);
		if (gift == null || !UserManager.CanBuy(gift))
			return;
		if (gift.isLegend > 0) {
			if (!ActivityManager.HasLegendGift || UserManager.VipStatus < gift.sendLimit) {
				Callboard.Show (742, gift.sendLimit);
				return;
			}
		} else if (UserManager.VipStatus < gift.sendLimit) {
			Callboard.Show(461, gift.sendLimit);
			return;
		}
		if (GiftManager.HasPresent(false)) {
			GiftPersonData.Set(3, gift.giftLevel);
			GiftPersonDialog.Show(GiftPersonDialog.Style.Present);
		}
	}
	
	#endregion
	
	#region Data
	
	void Clear() {

	}
	
	void SetOwnTags() {

	}
	
	#endregion
	
	#region Notifications
	
	/// <summary>
	/// The obtained id is ignored; the button always follows the currently selected pack.
	/// </summary>
	void OnGiftObtain(int giftid) {
		buyPack.isEnabled = !ActivityManager.HasGift(SelectedGiftId);
	}
	
	#endregion
	
	/// <summary>
	/// Mirrors OnDisable. When the platform name equals the fixed identifier, the delegate hears
	/// OnLeaveMainUI on enable and OnStartMainUI on disable.
	/// </summary>
	public void OnEnable() {
		if (ThirdPartyDelegate.Instance.PlatForm.Equals ("$huwe")) {
			((AndroidDelegate)ThirdPartyDelegate.Instance).OnLeaveMainUI ();
		}
	}
}
