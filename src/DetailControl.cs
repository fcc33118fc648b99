/*
 * Holds the depot detail panels and keeps at most one of them active at a time.
 * GetDetailWindowByGroupType maps a depot group, an equip position and an optional item to a
 * panel. Show swaps the active panel, and HideCurrent deactivates it.
 */
using UnityEngine;
using com.syvanex.data;

public class DetailControl : MonoBehaviour {
	public DepotAmmoDetail ammoDetail;
	public DepotGrenadeDetail grenadeDetail;
	public DepotArmorDetail armorDetail;
	public DepotWeaponDetail weaponDetail;
	public KnifeDetail knifeDetail;
	public ThingDetail thingDetail;
	public SubjoinDetail subjoinDetail;
	public PieceDetail pieceDetail;
	public GameObject suitDetailObj;
	private SuitInfoDetail _suitInfoDetail;
	/// <summary>
	/// Looked up from suitDetailObj on first use, then cached.
	/// </summary>
	public SuitInfoDetail suitDetail
	{
		get{
			if(_suitInfoDetail == null)
			{
				_suitInfoDetail = suitDetailObj.GetComponent<SuitInfoDetail>();
			}
			return _suitInfoDetail;
		}
	}
	private GameObject activeGo;	
	
	public void Show(GameObject go){
		// Showing the already active panel does nothing, so that panel is not disabled and
		// re-enabled.
		if(go == activeGo)
			return;
		if(activeGo != null)
			NGUITools.SetActive(activeGo, false);
		activeGo = go;
		if(activeGo != null)
			NGUITools.SetActive(activeGo, true);
	}
	
	public DetailComponent<com.syvanex.data.Item> GetDetailWindowByGroupType(int group, int pos, com.syvanex.data.Item item = null){
		// A fusion item gets the piece panel before any group check, provided pieceDetail is
		// assigned.
		if(item != null && pieceDetail != null && GameData.instance.GetFusion(item.id) != null)
		{
			return pieceDetail;
		}
		switch(group){
		// In the weapon group, the knife position gets the knife panel and any other position gets
		// the weapon panel.
		case CurrentDepot.WEAPON_GROUP: return pos == (int)Itemconf.EquipPos.Knife ? (DetailComponent<com.syvanex.data.Item>)knifeDetail : weaponDetail;
		case CurrentDepot.GRENADE_GROUP: return grenadeDetail;
		case CurrentDepot.ARMOR_GROUP: return armorDetail;
		default: 
			// Other groups go by position. Chip and bullet use the ammo panel. Subjoins use the
			// suit panel when their config's suit is above 0, otherwise the subjoin panel.
			// Anything else uses the thing panel.
			if(pos == (int)Itemconf.EquipPos.Chip || pos == (int)Itemconf.EquipPos.Bullet)
			{
				return ammoDetail;
			}
			else if(Judger.IsSubjoin(pos))
			{
				if(item == null)
				{
					return subjoinDetail;
				}
				Subjoin subCfg = GameData.instance.GetSubjoin(item.id);
				if(subCfg != null && subCfg.suit > 0)
				{
					return suitDetail;
				}
				return subjoinDetail;
			}
			else return thingDetail;
		}
	}
	
	/// <summary>
	/// Shrinks the icon to zero scale instead of deactivating the panel. Only the ammo, armor,
	/// grenade, weapon and subjoin panels are handled.
	/// </summary>
	public void HideCurrentIcon(){
		if(activeGo != null){
			if(ammoDetail.gameObject == activeGo){
				ammoDetail.weapon.transform.localScale = Vector3.zero;
			}
			else if(armorDetail.gameObject == activeGo){
				armorDetail.weapon.transform.localScale = Vector3.zero;
			}
			else if(grenadeDetail.gameObject == activeGo){
				grenadeDetail.weapon.transform.localScale = Vector3.zero;
			}
			else if(weaponDetail.gameObject == activeGo){
				weaponDetail.weapon.transform.localScale = Vector3.zero;
			}
			else if(subjoinDetail.gameObject == activeGo){
				subjoinDetail.texture.transform.localScale = Vector3.zero;
			}
		}
	}

	public void HideCurrent(){
		if(activeGo != null){
			NGUITools.SetActive(activeGo, false);
			activeGo = null;
		}
	}
}
