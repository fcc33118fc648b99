/*
 * Fills the weapon page of the depot detail panel from the gun's static config, its dynamic
 * package entry and its item config. Render is a coroutine run after the data source is set. It
 * writes the stat labels, the durability slider and the repair button, then loads the icon
 * asynchronously. OnEnable and OnDisable bracket a subscription to
 * EquipManager.onEquipItemRepaired, and OnDisable clears the labels and icon so a reused panel
 * shows nothing stale. The owning DepotWindow is found lazily so that its equip button can be
 * placed against this panel.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;
using com.syvanex.item;

public class DepotWeaponDetail : DetailComponent<com.syvanex.data.Item> {
	public UILabel damageBar;
	public UILabel shootSpeedBar; 
	
	public UILabel distributionBar;
	public UILabel cameraJumpBar;
	public UILabel runBar;
	public UILabel rangeBar;
	public UILabel clip;
	public UILabel penetrationBar;
	public BioDamageBar bioBar;
	public UILabel specialBar;
	public UILabel heroDamageBar;
	public UISprite partCountBgSpr;
	public UISprite partCountSpr;	
	public UITexture weapon;
	public UISlider durable;	
	public EquipLevel stars;
	public UILabel info;
	public UIImageButton repair;	
	
	private DepotWindow _depotWindow;
	
	/// <summary>
	/// Found on first use by searching the parent objects, then cached in _depotWindow.
	/// </summary>
	private DepotWindow depotWindow {
		get {
			if (_depotWindow == null) {
				_depotWindow = NGUITools.FindInParents<DepotWindow>(gameObject);
			}
			return _depotWindow;
		}
	}
	
	/// <summary>
	/// Parent object of specialBar. Awake hides it, and Render shows it only when the gun's spSkill
	/// is non-empty.
	/// </summary>
	private GameObject specialBarObj;
	
	public override void Awake ()
	{
		base.Awake ();
		// Falls back to children named partCountBgSpr and partCountSpr when these fields were not
		// assigned in the inspector.
		if(partCountBgSpr == null && transform.FindChild("partCountBgSpr") != null)
		{
			partCountBgSpr = transform.FindChild("partCountBgSpr").GetComponent<UISprite>();
		}
		if(partCountSpr == null && transform.FindChild("partCountSpr") != null)
		{
			partCountSpr = transform.FindChild("partCountSpr").GetComponent<UISprite>();
		}		
		specialBarObj = specialBar.transform.parent.gameObject;
		specialBarObj.SetActive(false);
	}
	
	public void OnEnable(){
		repair.gameObject.SetActive(false);
		// Sets the window's equip button's local y to the repair button's local y plus this
		// panel's local y, and keeps its x and z.
		Vector3 pos = depotWindow.equip.transform.localPosition;
		depotWindow.equip.transform.localPosition = new Vector3(pos.x, 
			repair.transform.localPosition.y + transform.localPosition.y, pos.z);
		EquipManager.onEquipItemRepaired += onEquipItemRepair;
	}
	
	public void OnDisable()
	{
		damageBar.text = string.Empty;
		shootSpeedBar.text = string.Empty;
		distributionBar.text = string.Empty;
		cameraJumpBar.text = string.Empty;
		runBar.text = string.Empty;
		rangeBar.text = string.Empty;
		clip.text = string.Empty;
		penetrationBar.text = string.Empty;
		durable.sliderValue = 0;
		info.text = string.Empty;
		
		EquipManager.onEquipItemRepaired -= onEquipItemRepair;		
		weapon.mainTexture = null;
	}
	
	/// <summary>
	/// Reacts only to the item shown here. It resets the slider to full and restores the damage
	/// label's normal colours, which undoes the red that Render sets for a worn-out weapon.
	/// </summary>
	private void onEquipItemRepair(int itemid){
		if(itemid == data.id){
			Callboard.Show(318);
			durable.sliderValue = 1;
			damageBar.color = shootSpeedBar.color;
			damageBar.effectColor = shootSpeedBar.effectColor;
		}
	}
	

	
	public override IEnumerator Render ()
	{
		Gun cfg = GameData.instance.GetGun(data.id);
		if(cfg == null)
			yield break;
		
		com.syvanex.item.Item item = DepotManager.GetDynamic(data.id);
		if(item == null)
			yield break;

		// Items with durability 0 have no wear, so the repair button and the slider are both
		// hidden.
		repair.gameObject.SetActive(data.durability > 0);
		if(data.durability > 0)
		{
			durable.gameObject.SetActive(true);
			durable.sliderValue = DepotManager.GetDisplayedDurationValue(item.duration,data.durability);
		}
		else
		{
			durable.gameObject.SetActive(false);
		}
			
		stars.SetLevel(data);
		info.text = data.info;
		int damageValue = Mathf.CeilToInt(cfg.damageBar);

		// Full damage is shown when the item has no durability or still has duration left;
		// otherwise the item counts as worn out.
		if(data.durability < 1 || item.duration > 0)
		{
			damageBar.text = Util.GetLeveldStr(damageValue, cfg.damageBarAddend);
			damageBar.color = shootSpeedBar.color;
			damageBar.effectColor = shootSpeedBar.effectColor;
		}
		else
		{
			// Halves the total: the addend is chosen so that base plus addend equals half of base
			// plus the configured addend, rounded down. Example: damageValue 40 and
			// damageBarAddend 20 give (60 >> 1) - 40 = -10, so the label shows 40 with -10.
			int addend = ((damageValue + cfg.damageBarAddend) >> 1) - damageValue;
			damageBar.text = Util.GetLeveldStr(damageValue, addend);
			damageBar.color = damageBar.effectColor = Color.red;
		}

		shootSpeedBar.text = Util.GetLeveldStr(cfg.shootSpeedBar, cfg.shootSpeedBarAddend);
		distributionBar.text = Util.GetLeveldStr(cfg.DistributionBar, cfg.DistributionBarAddend);
		cameraJumpBar.text = Util.GetLeveldStr(cfg.cameraJumpBar, cfg.cameraJumpBarAddend);
		runBar.text = Util.GetLeveldStr(cfg.runBar, cfg.runBarAddend);
		rangeBar.text = Util.GetLeveldStr(cfg.rangeBar, cfg.rangeBarAddend);
		// Shows the rounds in the clip over the reserve, so clip 30 and ammo 120 give "30/90".
		clip.text = new System.Text.StringBuilder().Append(cfg.clip).Append('/').Append(cfg.ammo -
			cfg.clip).ToString();
		penetrationBar.text = Util.GetLeveldStr(cfg.penetrationBar, cfg.penetrationBarAddend);
		bioBar.Set(cfg.bioBar);
		specialBarObj.SetActive(!string.IsNullOrEmpty(cfg.spSkill));
		specialBar.text = cfg.spSkill;
		int prog = Strengthener.GetGunProgress(data.id);
		// The hero damage bonus scales with the gun's strengthening progress; a progress of 0
		// leaves only the basic value.
		heroDamageBar.text = Util.GetLeveldStr(cfg.heroBasicDamageBar, cfg.heroDamageAddendBar * prog);
		AssetLoader loader = GetLoader();
		com.syvanex.data.Item itemCfg = GameData.instance.getItem(data.id);
		string path = GameData.instance.GetIconPath(itemCfg);
		// Waits for the icon asset to finish loading before it is read back from AssetLoader.
		yield return loader.Load(path);
		Texture2D texture2d = AssetLoader.getResource<Texture2D>(path);
		weapon.mainTexture = texture2d;
		// Timed items, those with maxTime above 0, hide both part count sprites.
		if(itemCfg.maxTime > 0)
		{
			partCountBgSpr.gameObject.SetActive(false);
			partCountSpr.gameObject.SetActive(false);
		}		
	}
	
	public void onRepair(){
		if(data == null)
			return;
		com.syvanex.item.Item itemD = DepotManager.GetDynamic(data.id);
		com.syvanex.data.Item itemS = GameData.instance.getItem(data.id);
		// Integer division drops any partial hundred. Durability 350 and duration 120 give 230 /
		// 100 = 2, so the price is twice repairCost. A gap under 100 gives 0 and ends at the
		// notice below.
		int price = data.repairCost * ((itemS.durability - itemD.duration) / 100);
		if(price < 1)
		{
			Callboard.Show(128);
			return;
		}

		// The dialog receives the item and the price and renders itself; nothing opens if the
		// Repair dialog does not load.
		RepairDialog dialog = (RepairDialog)DialogMgr.Load("Repair");
		if(dialog != null)
		{
			dialog.item = data;
			dialog.price = price;
			StartCoroutine(dialog.Render());
		}
	}
}
