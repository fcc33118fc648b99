/*
 * List row for one ChipAdditionData. RenderTask sums its gifts' bonuses through the nested
 * BuffData, fills icon, name and description from the last gift that has data, grays the row and
 * disables the EffectHolder when no gift is owned. marshal and unmarshal keep the three widget
 * references in a ResourceHolder component, and both must use the same order.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.io;

public class ChipAdditionItem : BaseListItem<ChipAdditionData>, IMarshalableBehavior{
	public const int MarshalId = 57;

	public UISprite icon;
	public UILabel chipName;
	public UILabel chipDesc;
	
	private EffectHolder holder;
	private Color nameColor = Color.white;
	private Color descColor = Color.white;
	
	public override void Awake()
	{
		base.Awake ();

		holder = gameObject.GetComponent<EffectHolder>();
		if(holder != null)
		{
			holder.enabled = false;
		}
		
	}
	
	public void Start()
	{
		// RenderTask grays the labels from these saved colors.
		nameColor = chipName.color;
		descColor = chipDesc.color;
	}

	protected override IEnumerator RenderTask ()
	{
		BuffData buffdata = BuffData.FromGift(data.giftids);
		bool hasChip = buffdata.IsValid;

		icon.spriteName = buffdata.icon;
		chipName.text = buffdata.name;
		// Chip id 100 shows the owned total, chip id 2 shows the maximum times 20, and every other
		// chip shows the maximum; e.g. addMaxim 3 on chip 2 formats as 60.
		if(data.chipid == 100){
			chipDesc.text = string.Format(buffdata.desc, buffdata.addValue);
		}
		else if (data.chipid == 2){
			chipDesc.text = string.Format(buffdata.desc, buffdata.addMaxim * 20);
		}
		else{
			chipDesc.text = string.Format(buffdata.desc, buffdata.addMaxim);
		}

		UISprite[] sprites = gameObject.GetComponentsInChildren<UISprite>(true);
		foreach (var s in sprites)
		{
			s.color = Colors.Gray(Color.white,!hasChip,false);
		}
		
		chipName.color = Colors.Gray(nameColor,!hasChip,false);
		chipDesc.color = Colors.Gray(descColor,!hasChip,false);
		
		if(holder != null)
		{
			holder.enabled = hasChip;
		}

		yield break;
	}

	public OctetsStream marshal (OctetsStream os)
	{
		// Creates the ResourceHolder when absent so the references have somewhere to live.
		ResourceHolder rh = base.GetComponent<ResourceHolder>();
		if (rh == null) rh = base.gameObject.AddComponent<ResourceHolder>();
		// marshal ref object
		int refid = 0; int refcnt = 3;
		rh.holdedResource = new Object[refcnt];
		rh.holdedResource [refid++] = this.icon;
		rh.holdedResource [refid++] = this.chipName;
		rh.holdedResource [refid++] = this.chipDesc;
		// Nothing is written to os; only the object references are stored.
		return os;
	}
	
	public OctetsStream unmarshal (OctetsStream os)
	{
		ResourceHolder rh = base.GetComponent<ResourceHolder>();
		// Without a ResourceHolder the fields keep their current values.
		if(rh == null) return os;
		// unmarshal ref object
		int refid = 0;
		// Reads follow the marshal order icon, chipName, chipDesc; a mismatched order or type
		// makes the cast throw InvalidCastException.
		this.icon = (UISprite)rh.holdedResource[refid++];
		this.chipName = (UILabel)rh.holdedResource[refid++];
		this.chipDesc = (UILabel)rh.holdedResource[refid++];
		return os;
	}

	/// <summary>
	/// Chooses the stat per gift: the first positive field, checked in the order below, is the one
	/// summed.
	/// </summary>
	private struct BuffData{
		public int addValue;
		public int addMaxim;
		public string name;
		public string icon;
		public string desc;

		public bool IsValid{
			get{
				return this.addValue > 0;
			}
		}
		
		/// <summary>
		/// Example: a gift with addHp 2 (owned) and one with addTime 4 (not owned) give addMaxim 6
		/// and addValue 2, since each gift adds its own first positive field. Name, icon and desc
		/// come from the last gift with data; if no gift has data they stay null.
		/// </summary>
		public static BuffData FromGift(System.Collections.Generic.List<int> giftids)
		{
			BuffData buffdata = new BuffData();
			for(int i = 0; i != giftids.Count; ++i){
				int gId = giftids[i];
				com.syvanex.data.Gift gift = GameData.instance.GetGift(gId);
				if(gift == null) continue;
				buffdata.name = gift.chipname;
				buffdata.icon = gift.chipicon;
				buffdata.desc = gift.chipdesc;
				bool hasChip = ActivityManager.HasGift(gId);
				if(gift.addHp > 0){
					buffdata.addMaxim += gift.addHp;
					if(hasChip){
						buffdata.addValue += gift.addHp;
					}
				}
				else if(gift.addTime > 0){
					buffdata.addMaxim += gift.addTime;
					if(hasChip){
						buffdata.addValue += gift.addTime;
					}
				}
				else if(gift.addDmg > 0){
					buffdata.addMaxim += gift.addDmg;
					if(hasChip){
						buffdata.addValue += gift.addDmg;
					}
				}
				else if(gift.lifeDrain > 0){
					buffdata.addMaxim += gift.lifeDrain;
					if(hasChip){
						buffdata.addValue += gift.lifeDrain;
					}
				}
				else if(gift.pistolrange > 0){
					buffdata.addMaxim += gift.pistolrange;
					if(hasChip){
						buffdata.addValue += gift.pistolrange;
					}
				}
				else if(gift.meleerange > 0){
					buffdata.addMaxim += gift.meleerange;
					if(hasChip){
						buffdata.addValue += gift.meleerange;
					}
				}
				else if(gift.addPveHp > 0){
					buffdata.addMaxim += gift.addPveHp;
					if(hasChip){
						buffdata.addValue += gift.addPveHp;
					}
				}
				else if(gift.addPveDamage > 0){
					buffdata.addMaxim += gift.addPveDamage;
					if(hasChip){
						buffdata.addValue += gift.addPveDamage;
					}
				}
				else if(gift.addVicePenetratation > 0){
					buffdata.addMaxim += gift.addVicePenetratation;
					if(hasChip){
						buffdata.addValue += gift.addVicePenetratation;
					}
				}else if( gift.subMachineRange > 0 ){
					buffdata.addMaxim += gift.subMachineRange;
					if(hasChip){
						buffdata.addValue += gift.subMachineRange;
					}
				}
			}
			return buffdata;
		}
	}
	
}
