/*
 * Shows one prize item for a card: its name, remaining days, an optional star level and an icon,
 * all rendered a frame after SetItemid. Clicking the cell opens the item detail modal for the same
 * item id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CardPrizeCell : MonoBehaviour {
	public UILabel itemName;
	public UILabel leftTime;
	public UITexture icon;
	public EquipLevel star;

	private int cardid;
	private int itemid;
	
	public void Awake()	{
		UIEventListener.Get(this.gameObject).onClick += onClick;
	}
	
	public void SetItemid( int card, int item ){
		cardid = card;
		itemid = item;
		StartCoroutine(RenderTask());
	}
	

	private void onClick(GameObject go){
		ItemDetailModal itemModal = (ItemDetailModal)ModalMgr.Load("PackItem", false);
		com.syvanex.data.Item item = GameData.instance.getItem(itemid);
		// With an unknown item id the modal is still loaded, but no item is shown in it.
		if (item != null){
			itemModal.ShowItem(item);
		}
	}
	
	private IEnumerator RenderTask(){
		yield return 0;
		
		com.syvanex.data.Item item = GameData.instance.getItem(itemid);
		
		itemName.text = item.name;
		leftTime.text = TextPool.Get(385, ActivityManager.GetDays( item.maxTime ) );
		if( star != null ){
			star.SetLevel(item);
		}
		
		string path = GameData.instance.GetIconPath(item);
		AssetLoader loader = WindowMgr.current.loader;
		// Waits for the current window's loader to fetch the icon before reading it from the
		// loaded resources.
		yield return loader.Load(path, true, true);
		icon.mainTexture = AssetLoader.getResource<Texture2D>( path );
	}
}
