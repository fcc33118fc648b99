/*
 * Answers yes/no questions about equip slots, item ids, sights and game modes by comparing against
 * GlobalEnum values and reading rows from GameData and CsGameRuleMgr. The id-based checks first
 * resolve the slot through GetWeaponPos, which gives -1 for unknown ids, so every slot test then
 * fails. A few helpers also find and fill a UI level-tag sprite and choose which promote window to
 * load.
 */
using UnityEngine;
using com.syvanex.data;

public class Judger
{
	public static bool IsConventional(int pos)
	{
		// Only the primary and minor weapon slots count as conventional.
		return pos == (int)GlobalEnum.EquipPos.PrimaryWeapon || (int)GlobalEnum.EquipPos.MinorWeapo == pos;
	}

	public static bool IsMelee(int pos)
	{
		return (int)GlobalEnum.EquipPos.Melee == pos;
	}
	
	public static bool IsGrenade(int id)
	{
		return GameData.instance.GetGrenade(id)!=null;
	}
	
	public static bool IsArmor(int pos)
	{
		return pos == (int)GlobalEnum.EquipPos.HELMET || pos == (int)GlobalEnum.EquipPos.SHIRT ||
				pos == (int)GlobalEnum.EquipPos.VEST || (int)GlobalEnum.EquipPos.ARMPIT == pos;
	}

	public static bool IsConventionalByID(int id)
	{
		return IsConventional(GetWeaponPos(id));
	}

	public static bool IsMeleeByID(int id)
	{
		return IsMelee(GetWeaponPos(id));
	}
	
	/// <summary>
	/// Compares against one fixed equip id, unlike IsGrenade, which looks in the grenade table.
	/// </summary>
	public static bool IsGrenader(int id)
	{
		return (int)GlobalEnum.EquipID.Grenader == id;
	}

	public static bool IsLauncher(int id)
	{
		// True if the id has either a grenade row or a launcher row.
		return GameData.instance.GetGrenade(id) != null || GameData.instance.GetLauncher(id) != null;
	}

	public static int GetLauncher(int grendeid)
	{
		Grenade grenade = GameData.instance.GetGrenade(grendeid);
		// Falls back to the Grenader id when the grenade is unknown or its launcher is not
		// positive.
		return grenade != null && grenade.launcher > 0 ? grenade.launcher : (int)GlobalEnum.EquipID.Grenader;
	}
	
	public static bool IsWeapon(int id)
	{
		Item item = GameData.instance.getItem(id);
		return item != null && IsWeapon(item);
	}

	/// <summary>
	/// The four armor slots count as weapons here, and passing includeBullet false drops only the
	/// two bullet slots. The item must not be null.
	/// </summary>
	public static bool IsWeapon(com.syvanex.data.Item item, bool includeBullet = true)
	{
		return item.equipPos == (int)GlobalEnum.EquipPos.PrimaryWeapon ||
			item.equipPos == (int)GlobalEnum.EquipPos.MinorWeapo ||
			item.equipPos == (int)GlobalEnum.EquipPos.Grenade ||
			item.equipPos == (int)GlobalEnum.EquipPos.Skill ||
			item.equipPos == (int)GlobalEnum.EquipPos.Melee ||
			item.equipPos == (int)GlobalEnum.EquipPos.HELMET ||
			item.equipPos == (int)GlobalEnum.EquipPos.SHIRT ||
			item.equipPos == (int)GlobalEnum.EquipPos.VEST ||
			item.equipPos == (int)GlobalEnum.EquipPos.ARMPIT ||
			(includeBullet && (
			                   item.equipPos == (int)GlobalEnum.EquipPos.Bullet ||
			                   item.equipPos == (int)GlobalEnum.EquipPos.ExtraBullet));
	}

	public static bool IsBullet(com.syvanex.data.Item item)
	{
		return item.equipPos == (int)GlobalEnum.EquipPos.Bullet ||
						item.equipPos == (int)GlobalEnum.EquipPos.ExtraBullet;
	}
	
	/// <summary>
	/// Grenade, skill and the four armor slots qualify; primary, minor and melee do not.
	/// </summary>
	public static bool CanUnload(int pos)
	{
		return (int)GlobalEnum.EquipPos.Grenade == pos || (int)GlobalEnum.EquipPos.Skill == pos ||
			pos == (int)GlobalEnum.EquipPos.HELMET || pos == (int)GlobalEnum.EquipPos.SHIRT ||
			pos == (int)GlobalEnum.EquipPos.VEST || (int)GlobalEnum.EquipPos.ARMPIT == pos;
	}

	public static bool CanPresent(int itemid)
	{
		return true;
	}

	public static bool IsSubjoin(com.syvanex.data.Item item)
	{
		// Both ends of the Subjoin..SubjoinEnd range are inclusive.
		return (int)GlobalEnum.EquipPos.Subjoin <= item.equipPos && item.equipPos <= (int)GlobalEnum.EquipPos.SubjoinEnd;
	}

	public static bool IsSubjoin(int equipPos)
	{
		return (int)GlobalEnum.EquipPos.Subjoin <= equipPos && equipPos <= (int)GlobalEnum.EquipPos.SubjoinEnd;
	}

	public static bool CanWear(com.syvanex.data.Item item)
	{
		// The subjoin range plus the primary, minor and melee slots; grenade, skill and armor
		// slots are excluded.
		return IsSubjoin(item) || item.equipPos == (int)GlobalEnum.EquipPos.PrimaryWeapon || item.equipPos == (int)GlobalEnum.EquipPos.MinorWeapo || (int)GlobalEnum.EquipPos.Melee == item.equipPos;
	}
	
	public static bool isBow(int id)
	{
		return GameData.instance.GetBow(id) != null;
	}

	public static bool HasAssistAim(int actType)
	{
		// Five weapon types qualify, namely rifle, pistol, shotgun, submachine and sniper.
		return actType == (int)GlobalEnum.WeaponType.RifleType || actType == (int)GlobalEnum.WeaponType.PistolType || actType == (int)GlobalEnum.WeaponType.ShotgunType || actType == (int)GlobalEnum.WeaponType.SubmachineType || actType == (int)GlobalEnum.WeaponType.SniperType;
	}
	
	public static int GetWeaponPos(int id)
	{
		Item item = GameData.instance.getItem(id);
		return item != null ? item.equipPos : -1;
	}
	
	public static bool IsOpen(int mapid)
	{
		Map map = CsGameRuleMgr.instance.getMap(mapid);
		// Unknown map ids count as closed, as do maps whose status is Offline.
		return map != null && map.status != (int)GlobalEnum.MapStatus.Offline;
	}

	public static float GetFireFreq(int weaponid)
	{
		Item item = GameData.instance.getItem(weaponid);
		if (item != null)
		{
			if (IsConventional(item.equipPos))
			{
				Gun gun = GameData.instance.GetGun(weaponid);
				// Adds the sight's fireSpeedDown to shootSpeed when a sight is fitted, so 0.1 plus
				// 0.02 gives 0.12. Unknown ids and other slots fall through to 1.
				return gun.shootSpeed + (gun.sightID != (int)GlobalEnum.SightType.NONE ? GameData.instance.GetSight(gun.sightID).fireSpeedDown : 0);
			}
			if (IsMelee(item.equipPos))
			{
				return GameData.instance.GetMelee(weaponid).speed;
			}
		}
		return 1f;
	}
	
	public static float GetReachRange(int weaponid)
	{
		Item item = GameData.instance.getItem(weaponid);
		if (item != null)
		{
			if (IsConventional(item.equipPos))
			{
				// Unknown ids and items in other slots fall through to the default range of 1.
				return GameData.instance.GetGun(weaponid).maximumRange;
			}
			if (IsMelee(item.equipPos))
			{
				return GameData.instance.GetMelee(weaponid).range;
			}
		}
		return 1f;
	}
	
	public static int SightType(int id)
	{
		Sight sight = GameData.instance.GetSight(id);
		// Returns -1 when no sight row exists, which matches none of the sight types tested below.
		return null != sight ? sight.type : -1;
	}
	
	public static bool IsSight1or2(int id)
	{
		int type = SightType(id);
		return (int)GlobalEnum.SightType.SIGHT2 == type || (int)GlobalEnum.SightType.SIGHT1 == type;
	}
	
	/// <summary>
	/// Takes a sight id, whereas IsTelescope takes a sight type value.
	/// </summary>
	public static bool IsSight3(int id)
	{
		return (int)GlobalEnum.SightType.TELESCOPE == SightType(id);
	}

	public static bool IsTelescope(int sightType)
	{
		return (int)GlobalEnum.SightType.TELESCOPE == sightType;
	}

	public static void GetLevelTag(Transform parent, ref UISprite sprite)
	{
		// The lookup runs only while the ref is null, so a found sprite is cached; without a
		// LevelTag child it stays null.
		if (sprite == null)
		{
			Transform levelTag = parent.FindChild("LevelTag");
			if (levelTag != null)
			{
				sprite = levelTag.GetComponent<UISprite>();
			}
		}
	}

	public static void SetLevelTag(UISprite sprite, string tagSprite)
	{
		if (sprite != null)
		{
			// A null or empty name hides the sprite; otherwise the sprite is shown with that name.
			bool valid = !string.IsNullOrEmpty(tagSprite);
			sprite.gameObject.SetActive(valid);
			if (valid)
			{
				sprite.spriteName = tagSprite;
			}
		}
	}

	public static void ShowPromote(Part part)
	{
		if (ResearchData.CostLegendCard(part))
		{
			WindowMgr.LoadWindow("PromoteWindow");
		}
		else
		{
			WindowMgr.LoadWindow("NewPromoteWindow");
		}
	}
	
	public static bool IsBiochemistry(int mode)
	{
		return (int)GlobalEnum.GameMode.BIOCHEM == mode || (int)GlobalEnum.GameMode.BIOCHEMRAND == mode;
	}
	
	public static bool IsPvE(int mode)
	{
		return (int)GlobalEnum.GameMode.PVE == mode || (int)GlobalEnum.GameMode.PVEBOSS == mode;
	}
	
	public static bool IsAlone(int mode)
	{
		return (int)GlobalEnum.GameMode.PVESINGLE == mode || (int)GlobalEnum.GameMode.BIOCHEMSINGLE == mode || (int)GlobalEnum.GameMode.PZSINGLE == mode;
	}
	
	public static bool IsSingle(int mode)
	{
		// Single covers the alone modes, both biochemistry modes, both PvE modes and
		// hide-and-seek.
		return IsAlone(mode) || IsBiochemistry(mode) || IsPvE(mode) || IsHide(mode);
	}

	public static bool IsHide(int mode)
	{
		return (int)GlobalEnum.GameMode.WarcraftOnlineHideSeek == mode;
	}
	
	public static bool IsSlaughter(int mode)
	{
		return (int)GlobalEnum.GameMode.WarcraftOnlinePeace == mode;
	}
}
