/*
 * Describes one chip bonus type by summing one Gift stat over the inclusive gift id range
 * giftid_from..giftid_end. addMaxim totals the stat over every gift that has data, and addValue
 * only over gifts the player owns. Refresh writes a TextPool name and description for the type,
 * grays sprites and labels when nothing is owned, and toggles the EffectHolder. It runs on enable
 * and on each ActivityManager.GiftObtain event while enabled.
 */
using UnityEngine;

public class ChipAddition : MonoBehaviour 
{
	/// <summary>
	/// Unity serializes the public type field by integer value, so inserting or reordering members
	/// changes the type that existing objects hold.
	/// </summary>
	public enum Type{
		AddHP,				// 挑战补血,每回合开始恢复x%生命
		AddTime,			// 转轮时间savi秒
		AddDmg,				// 增加伤害+Param*人数百分比
		LifeDrain,			// 偷取Param%的血量
		PistolRange,		// 射击碰撞范围
		MeleeRange,			// 滑翔攻击距离
		AddPveHP,			// PVE加血道具
		AddPveDamage,		//PVE伤害加成
		AddVicePenetratation, //增加副武器穿透性
	}
	
	/// <summary>
	/// Totals for one range: addMaxim is what owning every gift would give, and addValue is what is
	/// owned now.
	/// </summary>
	private struct BuffData{
		public int addValue;
		public int addMaxim;
		/// <summary>
		/// Only owned amounts count, so owned gifts whose stat is zero leave the chip shown as not
		/// owned.
		/// </summary>
		public bool IsValid{
			get{
				return this.addValue > 0;
			}
		}
		/// <summary>
		/// Example: gifts 10..12 with addDmg 5, 5 and 10, only 10 owned, give addMaxim 20 and
		/// addValue 5. Ids with no Gift data are skipped in both totals, and an empty range returns
		/// zeros.
		/// </summary>
		public static BuffData FromGift(int giftid_from, int giftid_end, Type type)
		{
			BuffData buffdata = new BuffData();
			for(int gId = giftid_from; gId <= giftid_end; gId++)
			{
				bool hasChip = ActivityManager.HasGift(gId);
				com.syvanex.data.Gift gift = GameData.instance.GetGift(gId);
				if(gift == null) continue;

				switch(type)
				{
				case Type.AddHP:
					buffdata.addMaxim += gift.addHp;
					if(hasChip){
						buffdata.addValue += gift.addHp;
					}
					break;
				case Type.AddTime:
					buffdata.addMaxim += gift.addTime;
					if(hasChip){
						buffdata.addValue += gift.addTime;
					}
					break;
				case Type.AddDmg:
					buffdata.addMaxim += gift.addDmg;
					if(hasChip){
						buffdata.addValue += gift.addDmg;
					}
					break;
				case Type.LifeDrain:
					buffdata.addMaxim += gift.lifeDrain;
					if(hasChip){
						buffdata.addValue += gift.lifeDrain;
					}
					break;
				case Type.PistolRange:
					buffdata.addMaxim += gift.pistolrange;
					if(hasChip){
						buffdata.addValue += gift.pistolrange;
					}
					break;
				case Type.MeleeRange:
					buffdata.addMaxim += gift.meleerange;
					if(hasChip){
						buffdata.addValue += gift.meleerange;
					}
					break;
				case Type.AddPveHP:
					buffdata.addMaxim += gift.addPveHp;
					if(hasChip){
						buffdata.addValue += gift.addPveHp;
					}
					break;
				case Type.AddPveDamage:
					buffdata.addMaxim += gift.addPveDamage;
					if(hasChip){
						buffdata.addValue += gift.addPveDamage;
					}
					break;
				case Type.AddVicePenetratation:
					buffdata.addMaxim += gift.addVicePenetratation;
					if(hasChip){
						buffdata.addValue += gift.addVicePenetratation;
					}
					break;
				}
			}
			return buffdata;
		}
	}

	public Type type;
	public UILabel chipName;
	public UILabel chipInfo;
	
	public int giftid_from;
	public int giftid_end;
	
	private EffectHolder holder;
	private Color nameColor = Color.white;
	private Color infoColor = Color.white;
	
	public void Awake()
	{
		holder = gameObject.GetComponent<EffectHolder>();
		if(holder != null)
		{
			holder.enabled = false;
		}

		nameColor = chipName.color;
		infoColor = chipInfo.color;
	}
	
	public void OnEnable()
	{
		Refresh();
		ActivityManager.GiftObtain += OnGiftObtain;
	}
	
	public void OnDisable()
	{
		ActivityManager.GiftObtain -= OnGiftObtain;
	}
	
	private void OnGiftObtain(int giftid)
	{
		Refresh();
	}

	private void Refresh()
	{
		BuffData buffdata = BuffData.FromGift(giftid_from, giftid_end, type);
		bool hasChip = buffdata.IsValid;

		switch(type)
		{
		case Type.AddHP:
			chipName.text = TextPool.GetConcept(20);
			// AddHP is the only type whose text shows the owned total; every other type shows the
			// full maximum.
			chipInfo.text = TextPool.Get(396, buffdata.addValue);
			break;
		case Type.AddTime:
			chipName.text = TextPool.GetConcept(21);
			// The time maximum is multiplied by 20 before formatting; e.g. addMaxim 3 shows 60.
			chipInfo.text = TextPool.Get(397, buffdata.addMaxim * 20);
			break;
		case Type.AddDmg:
			chipName.text = TextPool.GetConcept(22);
			chipInfo.text = TextPool.Get(398, buffdata.addMaxim);
			break;
		case Type.LifeDrain:
			chipName.text = TextPool.GetConcept(23);
			chipInfo.text = TextPool.Get(399, buffdata.addMaxim);
			break;
		case Type.PistolRange:
			chipName.text = TextPool.GetConcept(97);
			chipInfo.text = TextPool.Get(607, buffdata.addMaxim);
			break;
		case Type.MeleeRange:
			chipName.text = TextPool.GetConcept(98);
			chipInfo.text = TextPool.Get(608, buffdata.addMaxim);
			break;
		case Type.AddPveHP:
			chipName.text = TextPool.GetConcept(123);
			chipInfo.text = TextPool.Get(709, buffdata.addMaxim);
			break;
		case Type.AddPveDamage:
			chipName.text = TextPool.GetConcept(130);
			chipInfo.text = TextPool.Get(741, buffdata.addMaxim);
			break;
		case Type.AddVicePenetratation:
			chipName.text = TextPool.GetConcept(152);
			chipInfo.text = TextPool.Get(811, buffdata.addMaxim);
			break;
		}

		UISprite[] sprites = gameObject.GetComponentsInChildren<UISprite>(true);
		foreach (var s in sprites)
		{
			// Sprites are grayed from white rather than their own colors, so any authored sprite
			// tint is replaced.
			s.color = Colors.Gray(Color.white,!hasChip,false);
		}

		chipName.color = Colors.Gray(nameColor,!hasChip,false);
		chipInfo.color = Colors.Gray(infoColor,!hasChip,false);

		if(holder != null)
		{
			holder.enabled = hasChip;
		}
	}
	
}
