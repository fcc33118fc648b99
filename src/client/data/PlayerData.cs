/*
 * Holds one combatant's in-match state: identity, side, health and armor, equipped item ids by
 * slot, per-slot ammo counters, attachment buffs, position and score. Apply copies a BornData into
 * an instance and then calls Init. Init refills ammo, reads camp and bio data from the role table
 * and recomputes buffs, so equips and components must be set before it runs. Most weapon accessors
 * read or write through weaponpos, the raised slot. Init resets it to -1 until PullWeapon,
 * PickWeapon or ReplaceWeapon sets it. GetEquipID returns -1 for an empty slot, and the accessors
 * treat that as absent.
 */
using UnityEngine;
using com.syvanex.data;
using System;
using System.Collections.Generic;


namespace client.data
{
	public class PlayerData
	{
		/// <summary>
		/// Only the role id and side 1 are set here; everything else keeps field defaults until
		/// Apply runs.
		/// </summary>
		public PlayerData (int roleid)
		{			
			this.roleid = roleid;
			this.side = 1;
		}
		
		#region 身份
		
		public int roleid { get; private set; } // 角色ID

		public int actorid { get; set; }

		public int targetid { get; set; } // 目标ID
		
		public int attackaim { get; set; } // 攻击目标

		public int monsterid { get; private set; } // 怪物ID

		public int propid { get; set; } // 道具箱ID

		public string name { get; set; } // 玩家名称

		public int rank { get; set; } // 排位

		public int head { get; set; } // 头像

		/// <summary>
		/// Set only by Apply; HpRate subtracts it from hpmax when it lies strictly between 0 and
		/// hpmax.
		/// </summary>
		public int hpShield { get; private set; }
		#endregion
		
		#region 归属阵营

		public int side { get; set; } // 阵营归属
		
		#endregion
		
		#region 武器
		
		public int weaponpos { get; private set; } // 武器位置
		
		/// <summary>
		/// Resolves through the raised slot, so it reads -1 while weaponpos is -1 or that slot
		/// holds nothing.
		/// </summary>
		public int weaponid { 
			get { 
				return GetEquipID(weaponpos); 
			} 
		} // 武器ID
		
		public bool AmmoVisible {
			get { 
				return weaponpos == GameConst.EquipPos_MainGun || GameConst.EquipPos_VeriationGun == weaponpos; 
			}
		} //弹数可见性
		
		public bool IsUnderFull {
			get { 
				return hp < hpmax; 
			} 
		} // 血量未满状态
		
		#endregion

		#region 人型阵营

		public bool IsHunter { get; set;
		}//is in hunter or not

		public bool IsZombie { get; protected set; }
		
		public bool IsMonster { get; protected set; }
		
		/// <summary>
		/// Returns the player to the default non-bio state. IsZombie and IsMonster are otherwise
		/// set only by Init from the role's camp, and Property and Skill only by Init from the bio
		/// tables.
		/// </summary>
		public void ClearZombieTag ()
		{
			IsZombie = false;
			IsMonster = false;
			IsMatrix = false;
			protection = 0;
			bioExp = 0;
			side = 1;
			
			Property = null;
			Skill = null;
			IsHunter = false;
		}
		
		#endregion
		
		#region 生化属性

		/// <summary>
		/// 属性
		/// </summary>
		/// <value>The property.</value>
		public BioProperty Property { get; private set; }

		/// <summary>
		/// 技能
		/// </summary>
		/// <value>The skill.</value>
		public  BioSkill Skill { get; private set; }

		#endregion

		#region 技能
		
		#endregion
		
		#region 武器

		public int MainWeapon { 
			get { 
				return GetEquipID(GameConst.EquipPos_MainGun); 
			} 
		} //主武器ID
		
		public int ViceWeapon { 
			get { 
				return GetEquipID(GameConst.EquipPos_VeriationGun); 
			} 
		} //副武器ID
		
		
		/// <summary>
		/// Dispatches on weaponpos to one of five clip counters; any other slot, including -1,
		/// reads 0 and ignores writes.
		/// </summary>
		public int ammoInClip { 
			get { 
				return weaponpos == GameConst.EquipPos_MainGun ? ammo_main_clip :
					weaponpos == GameConst.EquipPos_VeriationGun ? ammo_minor_clip :
						weaponpos == GameConst.EquipPos_Melee ? ammo_melee_clip :
						weaponpos == GameConst.EquipPos_Grenade ? ammo_grenade_clip :
						weaponpos == GameConst.EquipPos_Flash ? ammo_flash_clip : 0; 
			} 
			
			set {                
				if (weaponpos == GameConst.EquipPos_MainGun) {
					ammo_main_clip = value;
				} else if (weaponpos == GameConst.EquipPos_VeriationGun) {
					ammo_minor_clip = value;
				} else if (weaponpos == GameConst.EquipPos_Melee) {
					ammo_melee_clip = value;
				} else if (weaponpos == GameConst.EquipPos_Grenade) {
					ammo_grenade_clip = value;
				} else if (weaponpos == GameConst.EquipPos_Flash) {
					ammo_flash_clip = value;
				}
			}
		} //弹夹弹药
		
		/// <summary>
		/// The setter is private and is used only by AmmoChange and ReplaceWeapon, both of which
		/// rely on weaponpos already naming the right slot.
		/// </summary>
		public int ammoReserve { 
			get { 
				return weaponpos == GameConst.EquipPos_MainGun ? ammo_main_Reserve :
					weaponpos == GameConst.EquipPos_VeriationGun ? ammo_minor_Reserve :
						weaponpos == GameConst.EquipPos_Melee ? ammo_melee_Reserve :
						weaponpos == GameConst.EquipPos_Grenade ? ammo_grenade_Reserve :
						weaponpos == GameConst.EquipPos_Flash ? ammo_flash_Reserve : 0; 
			}
			private set {                
				if (weaponpos == GameConst.EquipPos_MainGun) {
					ammo_main_Reserve = value;
				} else if (weaponpos == GameConst.EquipPos_VeriationGun) {
					ammo_minor_Reserve = value;
				} else if (GameConst.EquipPos_Melee == weaponpos) {
					ammo_melee_Reserve = value;
				} else if (GameConst.EquipPos_Grenade == weaponpos) {
					ammo_grenade_Reserve = value;
				} else if (GameConst.EquipPos_Flash == weaponpos) {
					ammo_flash_Reserve = value;
				}
			} 
		} //预备弹药
		
		/// <summary>
		/// For melee the clip starts at 1 and is never refilled by FillAmmoAll, so melee reads as
		/// not empty unless AmmoChange lowers it.
		/// </summary>
		public bool IsAmmoEmpty {
			get { 
				return ammoInClip + ammoReserve <= 0; 
			} 
		}
		
		public float ArmorDown {
			get { 
				return Numeric.ArmorDown(equips); 
			} 
		}

        /// <summary>
        /// Unlike ammoInClip this takes the slot explicitly, so it works for any slot regardless of
        /// what is raised; EquipWeapons uses it to hide throwables with nothing left.
        /// </summary>
        public int GetAmmoNum(int equipPos) {
            switch (equipPos) {
                case GameConst.EquipPos_MainGun: return ammo_main_clip + ammo_main_Reserve;
                case GameConst.EquipPos_VeriationGun: return ammo_minor_clip + ammo_minor_Reserve;
                case GameConst.EquipPos_Melee://近战无子弹; 
                    return ammo_melee_clip + ammo_melee_Reserve; 
                case GameConst.EquipPos_Grenade: return ammo_grenade_clip + ammo_grenade_Reserve;
                case GameConst.EquipPos_Flash: return ammo_flash_clip + ammo_flash_Reserve;
                default: return 0;
            }
        }//获取某装备的弹药
		
		/// <summary>
		/// For the two gun slots this returns the stored full reserve; for melee, grenade and flash
		/// it returns the current reserve instead. The setter writes the grenade reserve directly
		/// and ignores melee and flash.
		/// </summary>
		public int AmmoReserveFull { 
			get { 
				switch (weaponpos) {
				case GameConst.EquipPos_MainGun: 
					return ammo_main_Reserve_Full;
				case GameConst.EquipPos_VeriationGun: 
					return ammo_minor_Reserve_Full;
				case GameConst.EquipPos_Melee://近战无子弹
					return ammo_melee_Reserve; 
				case GameConst.EquipPos_Grenade:
					return ammo_grenade_Reserve;
				case GameConst.EquipPos_Flash:
					return ammo_flash_Reserve;
				default:
					return 0;
				}
			} 
			
			set { 
				switch (weaponpos) {
				case GameConst.EquipPos_MainGun:
					ammo_main_Reserve_Full = value;
					break;
				case GameConst.EquipPos_VeriationGun:
					ammo_minor_Reserve_Full = value;
					break;
				case GameConst.EquipPos_Grenade:
					ammo_grenade_Reserve = value;
					break;
				default:
					break;
				}
			}
		} //满预备弹药量

		protected int ammo_main_clip; // 主武器弹夹弹药

		protected int ammo_main_Reserve; // 主武器预备弹药

		protected int ammo_main_Reserve_Full; // 主武器满预备弹药

		protected int ammo_minor_clip; // 副武器弹夹弹药

		protected int ammo_minor_Reserve; // 副武器预备弹药

		protected int ammo_minor_Reserve_Full; // 副武器满预备弹药

		protected int ammo_melee_Reserve;

		protected int ammo_grenade_Reserve;

		protected int ammo_flash_Reserve;

		/// <summary>
		/// Melee, grenade and flash clips start at 1; FillAmmoAll resets only the grenade and flash
		/// clips back to 1.
		/// </summary>
		protected int ammo_melee_clip = 1;

		protected int ammo_grenade_clip = 1;

		protected int ammo_flash_clip = 1;
		
		#endregion
		
		#region 生命值
		
		/// <summary>
		/// These defaults of 100 are overwritten by Apply from the BornData.
		/// </summary>
		public float hp = 100; // 当前HP
		
		public float hpmax = 100; // 最大HP
		
		public int ac = 100; // 当前AC
		
		public int acmax = 100; // 最大AC
		
		public int mainAmmoType = GameConst.AmmoType_Normal; // 主武器弹药类型

		public int minorAmmoType = 3; // 副武器弹药类型
		
		#endregion
		
		#region 坐标		

		public Vector3 position { get; private set; } // 位置

		public Quaternion rotation { get; private set; } // 朝向
		
		public Quaternion initQuat { get; private set; } // 初始朝向

		#endregion
		
		#region 状态
				
		public bool crouched { get; set; } // 是否蹲伏

		public bool invincible { get; set; } // 是否无敌

		#endregion
		
		#region 通用状态
		
		/// <summary>
		/// Damage keeps this within 0 to sapihpmax, and Apply sets both from born.sapihp.
		/// </summary>
		public int sapihp = 0; // 头颅值

		public int sapihpmax = 0; // 最大头颅值		
		
		public int star = 0;//星级

		/// <summary>
		/// 弹药车状态
		/// </summary>
		/// <value>The ammo cart.</value>
		public int ammoCart = 0;

		/// <summary>
		/// 是否已加入
		/// </summary>
		/// <value><c>true</c> if joined; otherwise, <c>false</c>.</value>
		public bool joined = false;

		/// <summary>
		/// 是否已上报
		/// </summary>
		/// <value><c>true</c> if reported; otherwise, <c>false</c>.</value>
		public bool reported = false;

		/// <summary>
		/// 装备列表
		/// </summary>
		/// <value>The equips.</value>
		public Dictionary<int, int> equips = new Dictionary<int, int>();

		#endregion
		
		#region 战绩
		
		public int killnum = 0; // 击杀数

		public int deathtimes = 0; // 死亡数

		public int score = 0; // 得分
		
		#endregion
		
		#region 连杀

		public uint combokill = 0; // 连杀
		
		#endregion
		
		#region 生化属性		

		public bool IsMatrix;//is in matrix or not

		public int protection = 0;//保护剩余时间(秒)
		
		public int bioExp = 0;//生化属性经验值
		
		#endregion
		
		#region 防具
		
		public int vip = 0; // VIP等级
		
		#endregion

		#region 武器配件

		/// <summary>
		/// Runs only at the end of Apply. If the role lookup fails, IsZombie, IsMonster, Property
		/// and Skill keep whatever they held before. weaponpos is set to -1 so no slot is raised
		/// until one is chosen.
		/// </summary>
		private void Init ()
		{
			FillAmmoAll ();
			var role = CsRoleMgr.instance.GetRoleById (actorid);
			if (null != role) {
				IsZombie = role.camp == 3;
				IsMonster = role.camp == 4;							
                Property = GameData.instance.GetBioProperty (role.bioProperty);
                Skill = GameData.instance.GetBioSkill(role.bioSkill);				
			} 
			weaponpos = -1;
			crouched = false;
			// Buffs are computed from the whole equip map and attachment map, then the main gun's
			// own buff is rebuilt separately below.
			ComponentsBuff       = BuffCounter.GetComponentsBuff(equips, components);
			MainGunBuff.Reset();
			List<int> slots;
			// Attachments are keyed by the main gun's item id, not by slot; with no main gun or no
			// attachment list for it, MainGunBuff stays at its reset value.
			if (equips.ContainsKey(GameConst.EquipPos_MainGun) && components.TryGetValue(equips[GameConst.EquipPos_MainGun], out slots)) {				
				MainGunBuff = BuffCounter.GetComponentsBuff(slots);
			}

		}//初始化附件和buff

		/// <summary>
		/// 主枪加成
		/// </summary>
		/// <value>The main gun buff.</value>
		public ComponentComplexBuff MainGunBuff = new ComponentComplexBuff ();

        /// <summary>
		/// 玩家拥有的武器加成
		/// </summary>
		/// <value>The components buff.</value>
		public ComponentBuffGroup ComponentsBuff = new ComponentBuffGroup ();

		/// <summary>
		/// 玩家拥有的武器附件
		/// </summary>
		public Dictionary<int, List<int>>  components = new Dictionary<int, List<int>> ();

		/// <summary>
		/// Takes an item id and returns 0 when that item has no attachment list.
		/// </summary>
		public int GetComponentCount(int id)
		{
			List<int> slots;
			return components.TryGetValue(id, out slots) ? slots.Count : 0;
		}

		/// <summary>
		/// Hunters are always pointed at the melee slot; otherwise the choice is delegated with the
		/// current equips, raised slot and a slot to skip.
		/// </summary>
		public int GetEffectiveWeapon(int ignore)
		{
			if (IsHunter)
			{
				return GameConst.EquipPos_Melee;
			}
			return VirtualServer.GetEffectiveWeapon(equips, weaponpos, ignore);
		}
		
		#endregion

		#region 武器操作
		/// <summary>
		/// Only records the slot; it does not check that anything is equipped there.
		/// </summary>
		public void PullWeapon (int pos) {
			weaponpos = pos;
		} //拉起武器

		/// <summary>
		/// Main gun uses FullOfG while ammoCart is nonzero, else mainAmmoType; the secondary gun
		/// uses FullOfD or minorAmmoType. GetAmmoID then turns the type into an id for the raised
		/// gun; other slots give -1.
		/// </summary>
		public int AmmoID
		{ //子弹ID
			get
			{
				if (weaponpos == GameConst.EquipPos_MainGun)
				{
					return GetAmmoID(ammoCart != 0 ? GameConst.AmmoType_FullOfG : mainAmmoType);
				}
				if (weaponpos == GameConst.EquipPos_VeriationGun)
				{
					return GetAmmoID(ammoCart != 0 ? GameConst.AmmoType_FullOfD : minorAmmoType);
				}
				return -1;
			}
		}

		/// <summary>
		/// True only when GetAmmoID took the gun's vipAmmo branch, since -1 means no gun slot and
		/// 900000 is the fixed id it returns otherwise.
		/// </summary>
		public bool ShopAmmo {
			get {
				int ammoId = AmmoID;
				return ammoId != -1 && ammoId != 900000;
			}
		}

		/// <summary>
		/// 拾取武器
		/// </summary>
		/// <param name="id">武器ID</param>
		/// <param name="pos">切换位置</param>
		public void PickWeapon(int id, int pos)
		{
			// weaponpos is set even if the item lookup fails, and the item is stored under its own
			// equipPos, which can differ from pos.
			weaponpos = pos;
			var item = GameData.instance.getItem(id);
			if (null != item)
			{
				equips[item.equipPos] = id;
			}
		}

		/// <summary>
		/// 替换武器
		/// </summary>
		/// <param name="id">武器ID</param>
		/// <param name="ammonum">弹药量</param>
		public void ReplaceWeapon(int id, int ammonum)
		{
			// weaponpos must be set before ammoReserve so the reserve lands in the new item's
			// slot. Clearing equips leaves this item as the only equipment.
			var item = GameData.instance.getItem(id);
			if (null != item)
			{
				weaponpos = item.equipPos;
				ammoReserve = ammonum;
				equips.Clear();
				equips[item.equipPos] = id;
			}
		}

		/// <summary>
		/// With all false the clips are kept and only reserves are refilled. A negative reserve,
		/// such as the -1 default from BornData, counts as unset: reserve and full become gun.ammo
		/// minus gun.clip, e.g. 120 and 30 give 90. Otherwise the reserve is restored to the stored
		/// full value.
		/// </summary>
		public void FillAmmoAll (bool all = true)
		{
			var gun = GameData.instance.GetGun (GetEquipID (GameConst.EquipPos_MainGun));
			if (null != gun) {
				if (all) {
					ammo_main_clip = gun.clip;
				}
				if (ammo_main_Reserve < 0) {
					ammo_main_Reserve = ammo_main_Reserve_Full = gun.ammo - gun.clip;
				}else{
					ammo_main_Reserve = ammo_main_Reserve_Full;
				}
			}
			gun = GameData.instance.GetGun (GetEquipID (GameConst.EquipPos_VeriationGun));
			if (null != gun) {
				if (all) {
					ammo_minor_clip = gun.clip;
				}
				if (ammo_minor_Reserve < 0) {
					ammo_minor_Reserve = ammo_minor_Reserve_Full = gun.ammo - gun.clip;
				}else{
					ammo_minor_Reserve = ammo_minor_Reserve_Full;
				}
			}
			
			// Throwable clips are reset whether or not those slots are equipped; the melee clip is
			// left as is.
			ammo_grenade_clip = ammo_flash_clip = 1;
			
		} //子弹量充满
		
		/// <summary>
		/// Restores both values to their maxima; FillHP restores only HP.
		/// </summary>
		public void FillHpAc () {
			hp = hpmax;
			ac = acmax;
		} //回复血量护甲
		
		/// <summary>
		/// 初始化位置和朝向
		/// </summary>
		/// <param name="pos">位置</param>
		/// <param name="quat">朝向</param>
		public void Transform (Vector3 pos, Quaternion quat)
		{
			// Unlike Apply, which randomizes the yaw, this sets rotation and initQuat to the same
			// value.
			position = pos;
			rotation = quat;
			initQuat = quat;
		}
		#endregion
		
		#region 状态操作
		
		public bool Alive { get { return hp > 0; } }
		
		/// <summary>
		/// Both values go to the raised slot; if weaponpos matches no slot, both writes are
		/// dropped.
		/// </summary>
		public void AmmoChange (int ammo, int reserve) {
			ammoInClip = ammo;
			ammoReserve = reserve;
		} //弹药同步更新
		
		/// <summary>
		/// Each value is clamped to its range, e.g. hp 30 taking 50 becomes 0, and a negative
		/// amount heals but never above the maximum.
		/// </summary>
		public void Damage (float hpdamage, int acdamage, int sapihpdamage) {
			hp = Mathf.Clamp (hp - hpdamage, 0f, hpmax);
			ac = Mathf.Clamp (ac - acdamage, 0, acmax);
			sapihp = Mathf.Clamp (sapihp - sapihpdamage, 0, sapihpmax);
		} //扣除伤害
		
		public void ScoreChange (int killnums, int deaths, int scores) {
			killnum = killnums;
			deathtimes = deaths;
			score = scores;
		} //战果更新
		
		/// <summary>
		/// Clears the target and aim to -1 and resets the kill streak along with HP.
		/// </summary>
		public void Die () {
			hp = 0;
			combokill = 0;	
			targetid = -1;
			attackaim = -1;
		}
		#endregion
		
		#region 属性
		
		/// <summary>
		/// Returns -1 for an empty slot; callers compare against -1 to detect absence.
		/// </summary>
		public int GetEquipID (int pos) {
			int itemid;
			return equips.TryGetValue(pos, out itemid) ? itemid : -1;
		}
		
		public int GetAmmoInClip(int pos)
		{
			switch (pos)
			{
				case GameConst.EquipPos_MainGun: return ammo_main_clip;
				case GameConst.EquipPos_VeriationGun: return ammo_minor_clip;
				case GameConst.EquipPos_Melee://近战无子弹; 
					return ammo_melee_clip; 
				case GameConst.EquipPos_Grenade: return ammo_grenade_clip;
				case GameConst.EquipPos_Flash: return ammo_flash_clip;
				default: return 0;
			}
		}//获取某装备的弹夹弹药
		
		/// <summary>
		/// Looks up the gun in the raised slot. Types 1 and 3 map to 900000 and types 2 and 4 to
		/// the gun's vipAmmo. Any other type, or no gun found, also gives 900000.
		/// </summary>
		int GetAmmoID (int type) {
			var gun = GameData.instance.GetGun (weaponid);
			if (null != gun) {
				switch (type) {
				case 1: 
				case 3:
					return 900000;
				case 2:
				case 4:
					return gun.vipAmmo;
				}
			}
			return 900000;
		}
		
		/// <summary>
		/// 已装备武器
		/// </summary>
		/// <value>The equip weapons.</value>
		public List<int> EquipWeapons {
			// Returns slot numbers, not item ids, in the order main, secondary, grenade, flash,
			// melee.
			get {
				var weapons = new List<int> ();
				if (equips.ContainsKey (GameConst.EquipPos_MainGun)) {
					weapons.Add (GameConst.EquipPos_MainGun);
				}
				
				if (equips.ContainsKey (GameConst.EquipPos_VeriationGun)) {
					weapons.Add (GameConst.EquipPos_VeriationGun);
				}
				
				if (equips.ContainsKey (GameConst.EquipPos_Grenade) && GetAmmoNum (GameConst.EquipPos_Grenade) > 0) {//手雷弹药为0不可切换过去
					weapons.Add (GameConst.EquipPos_Grenade);
				}
				
				if (equips.ContainsKey (GameConst.EquipPos_Flash) && GetAmmoNum (GameConst.EquipPos_Flash) > 0) {//闪光弹弹药为0不可切换过去
					weapons.Add (GameConst.EquipPos_Flash);
				}
				
				if (equips.ContainsKey (GameConst.EquipPos_Melee)) {
					weapons.Add (GameConst.EquipPos_Melee);
				}
				return weapons;
			}//可用武器列表
		}
		
		#endregion
		
		#region 特殊
		
		/// <summary>
		/// Items are added in the order main, secondary, melee, grenade, flash. Throwables are
		/// listed only while their clip is above 0, and each id is resolved through getItem.
		/// </summary>
		public BetterList<com.syvanex.data.Item> GetEquipList() {
			var itemList = new BetterList<com.syvanex.data.Item> ();
			int mainGunId = GetEquipID(GameConst.EquipPos_MainGun);
			if (mainGunId != -1) {
				itemList.Add (GameData.instance.getItem(mainGunId));
			}
			int sideGunId = GetEquipID(GameConst.EquipPos_VeriationGun);
			if (sideGunId != -1) {
				itemList.Add (GameData.instance.getItem(sideGunId));
			}
			int meleeId = GetEquipID(GameConst.EquipPos_Melee);
			if (meleeId != -1) {
				itemList.Add (GameData.instance.getItem(meleeId));
			}
			int grenadeId = GetEquipID(GameConst.EquipPos_Grenade);
			if (grenadeId != -1) {
				int ammoInClip = GetAmmoInClip(GameConst.EquipPos_Grenade);
				if(ammoInClip > 0){
					itemList.Add(GameData.instance.getItem(grenadeId));
				}
			}
			int fireCrackerId = GetEquipID(GameConst.EquipPos_Flash);
			if (fireCrackerId != -1) {
				int ammoInClip = GetAmmoInClip(GameConst.EquipPos_Flash);
				if(ammoInClip > 0){
					itemList.Add(GameData.instance.getItem(fireCrackerId));
				}
			}
			return itemList;
		}//获取武器列表
		#endregion
		
		#region Export		

		/// <summary>
		/// 应用出生数据
		/// </summary>
		/// <param name="player">玩家</param>
		/// <param name="born">出生数据</param>
		/// <param name="inBio">是否生化模式</param>
		public static void Apply (PlayerData player, BornData born, bool inBio)
		{
			// Hunter status is cleared on every spawn; only GetEffectiveWeapon reads it here.
			player.IsHunter = false;
			player.actorid = born.actorid;
			player.targetid = born.targetid;
			player.attackaim = born.attackaim;
			player.monsterid = born.monsterid;
			player.propid = born.propid;
			player.name = born.name;
			player.rank = born.rank;
			player.head = born.head;
			player.vip = born.vip;
			// HP and max start at born.hp, and the max takes born.hpmax only if it is larger. So
			// 80 of 100 gives 80/100, while 120 of 100 gives 120/120; AC follows the same rule.
			player.hp = player.hpmax = born.hp;
			player.ac = player.acmax = born.ac;
			if (born.hp < born.hpmax) {
				player.hpmax = born.hpmax;
			}
			if (born.ac < born.acmax) {
				player.acmax = born.acmax;
			}
			player.hpShield = born.hpShield;
			player.sapihp = player.sapihpmax = born.sapihp;
			player.star = born.stars;
			// Both dictionaries are assigned by reference, so the PlayerData and the BornData
			// share the same equip and attachment objects.
			player.equips = born.equipmap;
			// A born value of -1 leaves the reserve negative, which makes Init's FillAmmoAll
			// derive it from the gun data.
			player.ammo_main_Reserve = player.ammo_main_Reserve_Full = born.mainbullet;
			player.ammo_minor_Reserve = player.ammo_minor_Reserve_Full = born.minorbullet;
			player.position = born.pos;
			player.initQuat = born.quat;
			// Keeps only the yaw of the spawn rotation and adds a random integer offset of -45 to
			// 44 degrees, while initQuat keeps the unmodified rotation.
			player.rotation = Quaternion.Euler (0f, born.quat.eulerAngles.y + UnityEngine.Random.Range (-45, 45), 0f);
			player.side = born.side;
			player.components = born.components;
			// Must come last, since it reads equips, components, actorid and the reserves assigned
			// above.
			player.Init ();
		}
		
		/// <summary>
		/// 复活回复血量
		/// </summary>
		public void FillHP () {
			// Restores HP only, not AC. The event is sent only when this record belongs to the
			// logged-in user.
			hp = hpmax;
			if (roleid == UserManager.GetUserId ()) {
				EventManager.Dispatch (BattleEvent.Data_User_HpAc, this);
			}
		}
		
		/// <summary>
		/// 血量比例
		/// </summary>
		public float HpRate {
			// With a shield between 0 and hpmax, the shield part is excluded from the max. For
			// example, hp 75 with hpmax 200 and shield 50 gives 75/150 = 0.5.
			get { 
				if (hp <= 0)
					return 0;
				if (0 < hpShield && hpShield < hpmax)
					return hp / (hpmax - hpShield);
				else
					return hp / hpmax;
			}
		}

		/// <summary>
		/// 更新玩家详情
		/// </summary>
		/// <param name="n">名称</param>
		/// <param name="r">排位</param>
		/// <param name="h">头像</param>
		public void Figure(string n, int r, int h)
		{
			name = n;
			rank = r;
			head = h;
		}
        
   		/// <summary>
   		/// A negative result puts this player first. More kills outrank fewer, then fewer deaths,
   		/// then higher score, stars and vip, and finally the lower roleid. Equal roleids give 0.
   		/// </summary>
   		public int Compare (PlayerData d) {
			if (roleid == d.roleid)
				return 0;
			
			if (killnum != d.killnum)
				return d.killnum - killnum;
			
			if (deathtimes != d.deathtimes)
				return deathtimes - d.deathtimes;
			
			if (score != d.score)
				return d.score - score;
			
			if (star != d.star)
				return d.star - star;
			
			if (vip != d.vip)
				return d.vip - vip;
			
			return roleid - d.roleid;			
		}//按击杀，死亡，积分，星数和VIP等级排序

		#endregion
    }
}
