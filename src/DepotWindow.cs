/*
 * Drives the depot window, which switches between three lists (depot items, gifts and parts) with
 * a detail panel beside them. The flags isShowGift, isShowPart, isPickingEquip and
 * isShowDecoration choose the mode RenderTask opens in, and onWindowChanged resets them when
 * WindowMgr reports a window change. Selecting a list entry picks the matching detail through
 * DetailControl and renders it. The equip button then equips, unloads or attaches the selection
 * through DepotManager. Manager events are subscribed in OnEnable and removed in OnDisable, and
 * they keep whichever list is visible in step.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.item;
using com.syvanex.shop;

public class DepotWindow : Window {
	private DepotListMgr mDepotListMgr;
	private DepotToolbar mDepotToolbar;
	private DetailControl detailControl;
	private GiftListMgr giftListMgr;
	private PartListMgr partListMgr;
	
	public UIImageButton control;
	public UIImageButton equip;
	public UILabel equipLabel;
	public ControlPanel controlPanel;	
	public UILabel itemName;
	public GiftBoxDetail giftDetail;
	public PartDetail partDetail;
	
	public UIImageButton giftButton;
	public UIImageButton partButton;	
	
	public static readonly Vector3 textureScale = new Vector3(312f, 132f, 1);
	public static readonly Vector3 partTextureScale = new Vector3(161f, 132f, 1);	

	[HideInInspector]
	public bool isShowGift;
	[HideInInspector]
	public bool isShowPart;
	[HideInInspector]
	public bool isPickingEquip;
	[HideInInspector]
	public bool isShowDecoration;
	/// <summary>
	/// Slot index passed to DepotManager.Attach in decoration mode; -1 when unset.
	/// </summary>
	internal int subjoinPos = -1;
	/// <summary>
	/// Id sent by the last decoration attach (-1 for an unload or for none). OnSubjoinAttached
	/// compares against it to know when to go back.
	/// </summary>
	private int loadItemId = -1;	
	/// <summary>
	/// Static, so it is shared by every DepotWindow instance. It is true when the selected item
	/// already sits in the picked slot, which makes the equip button unload it.
	/// </summary>
	private static bool unload;
	
	public override void Awake ()
	{
		base.Awake ();
		// If partDetail was not assigned, it is taken from Center/detail/Part. A SideRecord on
		// that object first has its stored octets unmarshalled.
		if(partDetail == null)
		{
			Transform partDetailGo = transform.Find("Center/detail/Part");
			if(partDetailGo != null)
			{
				SideRecord record = partDetailGo.GetComponent<SideRecord>();
				if(record != null)
				{
					record.DoMarshal().unmarshal(record.octets);
				}
				partDetail = partDetailGo.GetComponent<PartDetail>();
			}	
		}
		if(partButton == null)
		{
			partButton = transform.Find("Center/Right/Toolbar/Part").GetComponent<UIImageButton>();
		}
		// Child components are resolved once. The selection and click handlers added here are not
		// removed in OnDisable, unlike the manager events subscribed in OnEnable.
		mDepotListMgr = NGUITools.GetInChild<DepotListMgr>(gameObject);
		mDepotToolbar = NGUITools.GetInChild<DepotToolbar>(gameObject);
		detailControl = NGUITools.GetInChild<DetailControl>(gameObject);
		mDepotListMgr.onItemSelected += onItemSelected;
		
		giftListMgr = NGUITools.GetInChild<GiftListMgr>(gameObject);
		giftListMgr.onItemSelected += onGiftSelected;
		
		partListMgr = NGUITools.GetInChild<PartListMgr>(gameObject);
		partListMgr.onItemSelected += onPartSelected;
		
		
		UIEventListener.Get(control.gameObject).onClick += openControl;
		UIEventListener.Get(equip.gameObject).onClick += pickEquip;
		UIEventListener.Get(giftButton.gameObject).onClick += OnGiftButton;
		UIEventListener.Get(partButton.gameObject).onClick += OnPartButton;
	}
	
	#region window events
	
	/// <summary>
	/// Every subscription here has a matching removal in OnDisable. A new one needs both, or the
	/// static event would keep calling a disabled window.
	/// </summary>
	public void OnEnable(){
		DepotManager.onPackageChanged += onPackageChanged;
		DepotManager.onPackageRemoved += onPackageRemoved;
		CurrentDepot.onWeaponTabChanged += onWeaponTabChanged;
		EquipManager.onEquipChanged += onEquipChanged;
		GiftManager.PresentChanged += OnPresentChanged;
		DepotManager.SubjoinAttached += OnSubjoinAttached;
		WindowMgr.onWindowChanged += onWindowChanged;
		NGUITools.SetActive(equip.gameObject, isPickingEquip);
		// Shows the detail panel for the current depot group and position before any item is
		// chosen.
		DetailComponent<com.syvanex.data.Item> detail = detailControl.GetDetailWindowByGroupType(CurrentDepot.group, CurrentDepot.currpos);
		detailControl.Show(detail.gameObject);
		control.gameObject.SetActive(!isPickingEquip);

	}
	
	public override void OnDisable(){
		base.OnDisable();
		EquipManager.onEquipChanged -= onEquipChanged;
		DepotManager.onPackageRemoved -= onPackageRemoved;
		DepotManager.onPackageChanged -= onPackageChanged;
		CurrentDepot.onWeaponTabChanged -= onWeaponTabChanged;	
		GiftManager.PresentChanged -= OnPresentChanged;	
		DepotManager.SubjoinAttached -= OnSubjoinAttached;
		WindowMgr.onWindowChanged -= onWindowChanged;
		controlPanel.Hide();
	}
	
	/// <summary>
	/// Returns the window to its default state: weapon group at index 0, no special mode and no
	/// pending attach. It also releases the toolbar's last pressed button.
	/// </summary>
	private void onWindowChanged(Window window){
		isShowGift = false;
		isShowPart = false;
		isPickingEquip = false;
		isShowDecoration = false;
		subjoinPos = -1;
		loadItemId = -1;
		CurrentPicker.instance.equipGroup = CurrentDepot.WEAPON_GROUP;
		CurrentDepot.ChangeWeaponGroup(CurrentDepot.WEAPON_GROUP, 0);
		if(mDepotToolbar.lastSelected != null){
			mDepotToolbar.lastSelected.isPressed = false;
		}
	}

	#endregion
		
	#region depot events
	
	private void onEquipChanged(int tab, int position, int weaponid) {
		// Gift and part views stay open; otherwise an equip change switches to EquipWindow.
		if(isShowGift || isShowPart)
			return;
		WindowMgr.LoadWindow("EquipWindow");
	}
		
	private void onPackageRemoved(LinkedList<int> removedItems){
		// Ignored until the window reports that it is prepared.
		if(!IsPrepared())
			return;
		
		foreach(int id in removedItems){
			com.syvanex.data.Item cfg = GameData.instance.getItem(id);
			mDepotListMgr.Remove(cfg);
			// Parts are also listed in the part list, so they are removed there as well when
			// present.
			if(cfg.subType == (int)Itemconf.Subtype.Part)
			{
				PartListData currentPart = partListMgr.GetData(id);
				if(currentPart != null)
				{
					partListMgr.Remove(currentPart);
				}
			}
		}
		
		// If the removal took the selected entry, the detail panel and the name are cleared.
		if(mDepotListMgr.selectedItem == null){
			detailControl.HideCurrent();
			itemName.text = string.Empty;
		}
	}
	
    private void onPackageChanged(LinkedList<com.syvanex.item.Item> items, int changeType){
		if(!IsPrepared())
			return;
		// Acquisitions add entries to the visible list, and the part list is rebuilt in full.
		// Other change types update entries in place. Only the list active in the hierarchy is
		// touched.
		if(changeType == (int)PackageRecord.ChangeType.PCT_ACQUIRE){
			if(mDepotListMgr.gameObject.activeInHierarchy)
				mDepotListMgr.StartCoroutine(onItemAdded(items));
			else if(partListMgr.gameObject.activeInHierarchy)
				StartCoroutine(OnPartChanged());
		}
		else{
			if(mDepotListMgr.gameObject.activeInHierarchy)
				mDepotListMgr.Change(items);
			else if(partListMgr.gameObject.activeInHierarchy)
				partListMgr.Change(items);				
		}
	}

	/// <summary>
	/// Adds items one at a time and waits for each AddChild to finish, so they appear in order. It
	/// runs on the list manager, so it stops if that object is deactivated.
	/// </summary>
	private IEnumerator onItemAdded(IEnumerable<com.syvanex.item.Item> items){
		foreach(com.syvanex.item.Item item in items){
			com.syvanex.data.Item itemData = GameData.instance.getItem(item.id);
            yield return mDepotListMgr.StartCoroutine(mDepotListMgr.AddChild(itemData));
        }
	}
	
    #endregion
	
	
	/// <summary>
	/// Mode flags are checked in priority order: decoration, then gift, then part, then the normal
	/// group list.
	/// </summary>
	protected override IEnumerator RenderTask () {
		if(isShowDecoration)
		{
			mDepotToolbar.TryLockAction(true);
			control.gameObject.SetActive(false);
			mDepotToolbar.SetPressedState("Ammo");
			equip.gameObject.SetActive(true);
			ignoreHistory = false;
			// Started without waiting, so RenderTask returns before the list is rendered. The gift
			// and part branches below work the same way.
			StartCoroutine(OnDecorationChanged());
			yield break;
		}
		
		// Locks the toolbar while picking equipment and hides the control button in that case.
		mDepotToolbar.TryLockAction(isPickingEquip);
		control.gameObject.SetActive(!isPickingEquip);
		
		if(isShowGift){
			mDepotToolbar.SetPressedState("Gift");
			CurrentDepot.InitializeWeaponGroup(CurrentDepot.WEAPON_GROUP, 0);
			ignoreHistory = false;
			StartCoroutine(OnGiftChanged());
			yield break;
		}
		
		if(isShowPart)
		{
			mDepotToolbar.SetPressedState("Part");
			CurrentDepot.InitializeWeaponGroup(CurrentDepot.WEAPON_GROUP, 0);
			ignoreHistory = false;
			StartCoroutine(OnPartChanged());
			yield break;
		}
		
		switch(CurrentPicker.instance.equipGroup){
		case CurrentDepot.AMMO_GROUP:
			mDepotToolbar.SetPressedState("Ammo");	
			break;
		case CurrentDepot.ARMOR_GROUP:
			mDepotToolbar.SetPressedState("Armor");
			break;
		case CurrentDepot.GRENADE_GROUP:
			mDepotToolbar.SetPressedState("Grenade");	
			break;
		case CurrentDepot.WEAPON_GROUP:
			mDepotToolbar.SetPressedState("Weapon");						
			break;
		// An unknown group is reset to the weapon group at index 0.
		default:
			CurrentDepot.InitializeWeaponGroup(CurrentDepot.WEAPON_GROUP, 0);
			mDepotToolbar.SetPressedState("Weapon");
			break;
		}
		ignoreHistory = isPickingEquip;
		yield return StartCoroutine(OnPackageChanged());
	}
	
	/// <summary>
	/// Shows only the depot list, rebuilt from CurrentDepot.filteredItems. The control button
	/// appears unless equipment is being picked.
	/// </summary>
	private IEnumerator OnPackageChanged(){
		mDepotListMgr.gameObject.SetActive(true);
		giftListMgr.gameObject.SetActive(false);
		giftDetail.gameObject.SetActive(false);
		partListMgr.gameObject.SetActive(false);
		partDetail.gameObject.SetActive(false);
		control.gameObject.SetActive(!isPickingEquip);
		controlPanel.Hide();
		
		mDepotListMgr.Reset();
		mDepotListMgr.SetDataSouce(CurrentDepot.filteredItems);
		yield return StartCoroutine(mDepotListMgr.RenderTask());
	}
	
	/// <summary>
	/// Same as OnPackageChanged, except the control button always stays hidden.
	/// </summary>
	private IEnumerator OnDecorationChanged(){
		mDepotListMgr.gameObject.SetActive(true);
		giftListMgr.gameObject.SetActive(false);
		giftDetail.gameObject.SetActive(false);
		partListMgr.gameObject.SetActive(false);
		partDetail.gameObject.SetActive(false);
		
		control.gameObject.SetActive(false);
		controlPanel.Hide();
		
		mDepotListMgr.Reset();
		mDepotListMgr.SetDataSouce(CurrentDepot.filteredItems);
		yield return StartCoroutine(mDepotListMgr.RenderTask());
	}
	
	private void onItemSelected(BaseListItem<com.syvanex.data.Item> item ){
		com.syvanex.data.Item cfg = item.data;
		itemName.text = cfg.name;
		unload = false;

		// Unload is decided only while picking. A subjoin counts as loaded if it is attached at
		// its equipPos on the purchasing actor. Other items count as loaded if their slot can be
		// unloaded and they are the item equipped at the picker's tab and position. Example: the
		// slot holds 1005 and 1005 is selected, so unload is true, the label shows the unload text
		// and pickEquip sends -1.
		if(isPickingEquip){
			if(Judger.IsSubjoin(cfg)){
				unload = cfg.id == DepotManager.GetSubjoin(EquipManager.purchasingActor.id, cfg.equipPos);
			}
			else if(Judger.CanUnload(cfg.equipPos)){
				unload = cfg.id == EquipManager.GetEquipId(CurrentPicker.instance.tab, CurrentPicker.instance.position);
			}
		}
		equipLabel.text = TextPool.GetConcept(unload ? (int)AppKind.UnloadEquipText : (int)AppKind.PickEquipText);
		StartCoroutine(showDetail(item));
	}

	private void onGiftSelected(BaseListItem<GiftListData> item ){
		itemName.text =	GiftListData.GetName(item.data);
		StartCoroutine(showDetail(item));
	}	
	
	private void onPartSelected(BaseListItem<PartListData> item)
	{
		itemName.text = PartListData.GetName(item.data);
		StartCoroutine(showDetail(item));
	}
	
	private IEnumerator showDetail(BaseListItem<com.syvanex.data.Item> item ){
		// The detail panel is chosen from the current group and the item's equipPos. It is given
		// the data and made the single active panel, then waits one fixed update before Render.
		DetailComponent<com.syvanex.data.Item> detail = detailControl.GetDetailWindowByGroupType(CurrentDepot.group, item.data.equipPos, item.data);
		detail.SetDataSource(item.data);
		detailControl.Show(detail.gameObject);
		yield return new WaitForFixedUpdate();
		yield return StartCoroutine(detail.Render());
	}
	
	/// <summary>
	/// Gift details hide the part view and show the gift list and the gift detail.
	/// </summary>
	private IEnumerator showDetail(BaseListItem<GiftListData> item){
		partListMgr.gameObject.SetActive(false);
		partDetail.gameObject.SetActive(false);
		giftListMgr.gameObject.SetActive(true);
		giftDetail.gameObject.SetActive(true);
		yield return new WaitForFixedUpdate();
		yield return StartCoroutine(giftDetail.Render(item.data));
	}
	
	private IEnumerator showDetail(BaseListItem<PartListData> item)
	{
		partListMgr.gameObject.SetActive(true);
		partDetail.gameObject.SetActive(true);
		yield return new WaitForFixedUpdate();
		yield return StartCoroutine(partDetail.Render(item.data));
	}
	
	/// <summary>
	/// Leaves gift and part mode and rebuilds the depot list for the new tab.
	/// </summary>
	private void onWeaponTabChanged (){
		isShowGift = false;
		isShowPart = false;
		detailControl.HideCurrent();
		itemName.text = string.Empty;
		StartCoroutine(OnPackageChanged());
	}
		
	public void pickEquip(GameObject sender = null) {
		// Needs a selected depot entry; an id of -1 means unload.
		BaseListItem<com.syvanex.data.Item> item = mDepotListMgr.selectedItem;
		if(item == null)
			return;
		
		int itemid = unload ? -1 : item.data.id;
		// In decoration mode a subjoin is attached to the purchasing actor at subjoinPos.
		// OnSubjoinAttached goes back once the matching id is reported.
		if(isShowDecoration && Judger.IsSubjoin(item.data))
		{
			loadItemId = itemid;
			DepotManager.Attach(EquipManager.purchasingActor.id, item.data.equipPos, loadItemId, subjoinPos);
			return;
		}
		// All other items are equipped at the picker's tab and position.
		int pos = CurrentPicker.instance.position;
		int tab = CurrentPicker.instance.tab;
		DepotManager.SetActiveEquip(tab,pos, itemid);
	}
		
	private void OnGiftButton(GameObject sender)
	{
		StartCoroutine(OnGiftChanged());
	}
	
	private void OnPartButton(GameObject sender)
	{
		StartCoroutine(OnPartChanged());
	}
	
	/// <summary>
	/// Hides the gift detail and rebuilds whichever of the gift or part lists has its toolbar
	/// button pressed.
	/// </summary>
	private void OnPresentChanged(int presentid)
	{
		giftDetail.gameObject.SetActive(false);
		if(giftButton != null && giftButton.isPressed)
		{
			List<GiftListData> gifts = new List<GiftListData>();
			foreach(KeyValuePair<int, PresentInfo> pair in GiftManager.presents){
				gifts.Add(new GiftListData{present = pair.Value});
			}
			giftListMgr.Reset();
			giftListMgr.SetDataSouce(gifts);
			StartCoroutine(giftListMgr.RenderTask());
		}
		else if(partButton != null && partButton.isPressed)
		{
			List<PartListData> parts = new List<PartListData>();
			foreach(KeyValuePair<int, com.syvanex.item.Item> pair in DepotManager.packageItems)
			{
				Componet partCfg;
				com.syvanex.data.Item itemCfg;
				// Only package entries that have both a part config and an item config become part
				// entries.
				if(GameData.instance.partMap.TryGetValue(pair.Key, out partCfg) && GameData.instance.itemMap.TryGetValue(pair.Key, out itemCfg))
				{
					parts.Add(new PartListData{item = pair.Value, itemCfg = itemCfg, partCfg = partCfg});
				}
			}
			// Sorts by highest level first and breaks ties by ascending item id. Levels 3, 5, 5
			// with ids 12, 20, 7 sort to (5, 7), (5, 20), (3, 12).
			parts.Sort((PartListData part1, PartListData part2) => {
				int levelcompare = part2.partCfg.level - part1.partCfg.level;
				if(levelcompare != 0)
				{
					return levelcompare;
				}
				else
				{
					return part1.itemCfg.id - part2.itemCfg.id;
				}
			});			
			partListMgr.Reset();
			partListMgr.SetDataSouce(parts);
			StartCoroutine(partListMgr.RenderTask());
		}
	}
	
	private void OnSubjoinAttached(int pos, int id)
	{
		// Goes back only for the attach that this window requested.
		if(isShowDecoration && loadItemId == id)
		{
			WindowMgr.GoBack();
		}
	}

	/// <summary>
	/// Switches to gift mode. It clears the detail and name, shows only the gift list and fills it
	/// from GiftManager.presents.
	/// </summary>
	private IEnumerator OnGiftChanged(){
		isShowGift = true;
		isShowPart = false;
		detailControl.HideCurrent();
		itemName.text = string.Empty;
		
		mDepotListMgr.gameObject.SetActive(false);
		partListMgr.gameObject.SetActive(false);
		partDetail.gameObject.SetActive(false);
		giftListMgr.gameObject.SetActive(true);
		giftDetail.gameObject.SetActive(false);
		control.gameObject.SetActive(false);
		controlPanel.Hide();
		
		
		List<GiftListData> gifts = new List<GiftListData>();
		foreach(KeyValuePair<int, PresentInfo> pair in GiftManager.presents){
			gifts.Add(new GiftListData{present = pair.Value});
		}
		giftListMgr.Reset();
		giftListMgr.SetDataSouce(gifts);
		yield return StartCoroutine(giftListMgr.RenderTask());
	}
	
	/// <summary>
	/// Switches to part mode in the same way as OnGiftChanged, and builds the same sorted part list
	/// as OnPresentChanged.
	/// </summary>
	private IEnumerator OnPartChanged()
	{
		isShowGift = false;
		isShowPart = true;
		detailControl.HideCurrent();
		itemName.text = string.Empty;
		
		mDepotListMgr.gameObject.SetActive(false);
		giftListMgr.gameObject.SetActive(false);
		giftDetail.gameObject.SetActive(false);
		partListMgr.gameObject.SetActive(true);
		partDetail.gameObject.SetActive(false);
		control.gameObject.SetActive(false);
		controlPanel.Hide();
		
		List<PartListData> parts = new List<PartListData>();
		foreach(KeyValuePair<int, com.syvanex.item.Item> pair in DepotManager.packageItems)
		{
			Componet partCfg;
			com.syvanex.data.Item itemCfg;
			if(GameData.instance.partMap.TryGetValue(pair.Key, out partCfg) && GameData.instance.itemMap.TryGetValue(pair.Key, out itemCfg))
			{
				parts.Add(new PartListData{item = pair.Value, itemCfg = itemCfg, partCfg = partCfg});
			}
		}
		parts.Sort((PartListData part1, PartListData part2) => {
				int levelcompare = part2.partCfg.level - part1.partCfg.level;
				if(levelcompare != 0)
				{
					return levelcompare;
				}
				else
				{
					return part1.itemCfg.id - part2.itemCfg.id;
				}
		});
		partListMgr.Reset();
		partListMgr.SetDataSouce(parts);
		yield return StartCoroutine(partListMgr.RenderTask());
	}
	
	/// <summary>
	/// Opens or closes the control panel for the current group.
	/// </summary>
	void openControl (GameObject sender){
		controlPanel.Toggle(CurrentDepot.group);
	}
}
