/*
 * PrizeData holds one prize kind: an item with an amount, a head, or a gift. PrizeCell shows
 * whichever is set, checking item first, then head, then gift. Only item cells react to clicks,
 * which open the item detail modal.
 */
using System.Collections;
using com.syvanex.data;
using UnityEngine;

public class PrizeData {
	public Item item;
	public int amount;
	public Head head;
	public Gift gift;
	/// <summary>
	/// The item comes from GameData.getItem; if that yields null, the cell treats the entry as
	/// having no item.
	/// </summary>
	public static PrizeData From(int itemid, int num) {
		return new PrizeData() { item = GameData.instance.getItem(itemid), amount = num };
	}

	public static PrizeData From(Head hd) {
		return new PrizeData() { head = hd };
	}

	public static PrizeData From(Gift g) {
		return new PrizeData() { gift = g };
	}
}

public class PrizeCell : BaseListItem<PrizeData> {

	public UILabel nameLabel;
	public UILabel descLabel;
	
	public GameObject itemObj;
	public UITexture icon;
	public EquipLevel star;
	public UISprite levelTag;
	
	public GameObject headObj;
	public UITexture head;
	
	public GameObject chipObj;
	public UISprite chip;
	public UILabel chipinfo;

	/// <summary>
	/// All three sub-views start hidden; RenderTask activates only the one that matches the data.
	/// </summary>
	public override void Awake() {
		base.Awake();
		UIEventListener.Get (gameObject).onClick += onClick;
		itemObj.SetActive(false);
		headObj.SetActive(false);
		chipObj.SetActive(false);
	}

	private void onClick(GameObject go) {
		if (data.item != null) {
			ItemDetailModal item = (ItemDetailModal) ModalMgr.Load ("PackItem", false);	
			item.ShowItem (data.item);
		}
	}

	protected override IEnumerator RenderTask() {
		if (data.item != null) {
			itemObj.SetActive(true);
			Item item = data.item;
			nameLabel.text = item.name;
			// An amount of 3 shows as "x3"; an amount of 1 or less shows nothing.
			descLabel.text = data.amount > 1? string.Format("x{0}", data.amount) : string.Empty;
			Judger.SetLevelTag (levelTag, item.levelTag);
			star.SetLevel (item);
			string path = GameData.instance.GetIconPath (item);
			yield return WindowMgr.current.loader.Load (path);
			icon.mainTexture = AssetLoader.getResource<Texture2D> (path);
		} else if (data.head != null) {
			headObj.SetActive(true);
			nameLabel.text = TextPool.GetConcept(116);
			string path = CsUserLogoMgr.instance.GetIconPath (data.head);
			yield return WindowMgr.current.loader.Load (path);
			head.mainTexture = AssetLoader.getResource<Texture2D> (path);
		} else if (data.gift != null) {
			chipObj.SetActive(true);
			GameData.SetGiftDetail (data.gift, chip, nameLabel, chipinfo);
		}
	}

	/// <summary>
	/// Drops both texture references whenever the cell is disabled.
	/// </summary>
	protected void OnDisable() {
		icon.mainTexture = null;
		head.mainTexture = null;
	}
}
