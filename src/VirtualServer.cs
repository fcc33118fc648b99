/*
 * Works out battle events locally: it keeps a record per player, split by side into two tables,
 * and turns spawn messages into spawn data shaped by the room's game mode and equipment rule
 * before handing them to ClientManager.Born. Add fills or refreshes records, damage helpers derive
 * shot, grenade and fall damage from game data, and dropped guns get ids from a counter. SyncKills
 * first pushes scores and then, once the tutorial checks allow it, decides the round and battle
 * results, which stay set until Clear resets them. Callboard and EquipCondition add HUD message
 * helpers and lookups of mode names and kill targets.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using client;
using client.data;
using com.syvanex.gclient;
using com.syvanex.room;
using com.syvanex.data;

public static class VirtualServer
{
	public const int RoundGap = 3;
	public const int MaxTeammate = 4;
	/// <summary>
	/// Incremented before use, so the first dropped gun after Clear gets id 1.
	/// </summary>
	static int dropid;
	public static bool firstBlood = false;
	/// <summary>
	/// -1 means no result yet; CalcResult sets both and only Clear sets them back.
	/// </summary>
	static int BattleResult = -1;
	static int RoundResult = -1;

	static readonly Dictionary<int, DropGunInfo> dropguns = new Dictionary<int, DropGunInfo>();
	/// <summary>
	/// Every known player, keyed by role id; the two side tables below hold the same record objects
	/// for sides 1 and 2 only.
	/// </summary>
	public static readonly Dictionary<int, PlayerRecord> playerRecords = new Dictionary<int, PlayerRecord>();

	public static readonly Dictionary<int, PlayerRecord> allianceRecords = new Dictionary<int, PlayerRecord>();
	public static readonly Dictionary<int, PlayerRecord> rebelRecords = new Dictionary<int, PlayerRecord>();

	/// <summary>
	/// True from the moment a round or battle result is decided until Clear runs.
	/// </summary>
	public static bool InvalidPeriod { get { return RoundResult != -1 || BattleResult != -1; } }

	public static PlayerRecord[] GetPlayers(int side)
	{
		// Side 1 selects the alliance table and every other value selects the rebel table.
		Dictionary<int, PlayerRecord> players = side == 1 ? allianceRecords : rebelRecords;
		PlayerRecord[] records = new PlayerRecord[players.Count];
		int i = 0;
		foreach (PlayerRecord record in players.Values)
		{
			records[i++] = record;
		}
		return records;
	}

	public static PlayerRecord Get(int roleid)
	{
		PlayerRecord record;
		if (playerRecords.TryGetValue(roleid, out record)) return record;
		return null;
	}

	public static void Add(BornData bornData)
	{
		PlayerRecord record;
		// An existing record is reused, so any fields this method doesn't assign keep their values
		// across a respawn.
		if (!playerRecords.TryGetValue(bornData.roleid, out record))
		{
			record = new PlayerRecord(bornData.roleid);
			playerRecords.Add(bornData.roleid, record);
		}
		record.name = bornData.name;
		record.head = bornData.head;
		record.rank = bornData.rank;
		record.stars = bornData.stars;
		record.fullhp = record.hp = bornData.hp;
		record.fullac = record.ac = bornData.ac;
		record.side = bornData.side;
		int weaponpos = -1;
		// While the tutorial is unfinished the hero is given slot 12 first; otherwise -1 leaves
		// the choice to the slot order in GetEffectiveWeapon.
		if (DataPool.IsHero(bornData.roleid) && AGreenGuider.IsUndone) weaponpos = 12;
		record.weaponid = EffectiveWeapon(bornData.equipmap, weaponpos);
		// The record is re-added to its side table so a changed side takes effect. Other sides,
		// such as 4, go in neither table, and a side change drops the old side's entry.
		allianceRecords.Remove(bornData.roleid);
		rebelRecords.Remove(bornData.roleid);
		if (record.side == 1)
		{
			allianceRecords.Add(bornData.roleid, record);
		}
		else if (record.side == 2)
		{
			rebelRecords.Add(bornData.roleid, record);
		}
	}

	/// <summary>
	/// Returns the item id in the chosen slot, or -1 when that slot is empty, as it is whenever the
	/// fallback 50 is absent.
	/// </summary>
	static int EffectiveWeapon(Dictionary<int, int> equips, int weaponpos = -1, int ignore = -1)
	{
		int key = GetEffectiveWeapon(equips, weaponpos, ignore);
		return equips.ContainsKey(key) ? equips[key] : -1;
	}

	/// <summary>
	/// Tries the preferred slot, then 11, 12, 41 and 42, skipping the ignored slot, and falls back
	/// to 50 without checking it. For example, with slots 12 and 50 equipped, no preferred slot and
	/// ignore 12, it returns 50. The ignore value does not apply to the preferred slot.
	/// </summary>
	public static int GetEffectiveWeapon(Dictionary<int, int> equips, int weaponpos = -1, int ignore = -1)
	{
		if (equips.ContainsKey(weaponpos)) return weaponpos;
		if (equips.ContainsKey(11) && ignore != 11) return 11;
		if (equips.ContainsKey(12) && ignore != 12) return 12;
		if (equips.ContainsKey(41) && ignore != 41) return 41;
		if (equips.ContainsKey(42) && ignore != 42) return 42;
		return 50;
	}

	public static void Remove(int roleid)
	{
		allianceRecords.Remove(roleid);
		rebelRecords.Remove(roleid);
		playerRecords.Remove(roleid);
	}

	/// <summary>
	/// With all set to false the player records stay and only round state, results and dropped guns
	/// are reset.
	/// </summary>
	public static void Clear(bool all = true)
	{
		if (all)
		{
			playerRecords.Clear();
			allianceRecords.Clear();
			rebelRecords.Clear();
		}
		firstBlood = false;
		BattleResult = -1;
		RoundResult = -1;
		dropid = 0;
		dropguns.Clear();
	}

	public static bool AvoidDamaged(int roleid)
	{
		// An unknown player has no record and so is never protected.
		PlayerRecord record = Get(roleid);
		return record != null && record.invincible;
	}

	public static bool AvoidDamaged(int roleid, int shooterid)
	{
		// A shooter always damages itself; otherwise damage is avoided only when both are known
		// and Util.IsSimilar holds for their sides.
		if (roleid == shooterid) return false;
		PlayerRecord record = Get(roleid);
		PlayerRecord shooter = Get(shooterid);
		return record != null && shooter != null && Util.IsSimilar(record.side, shooter.side);
	}

	public static void Born(ScBorn born)
	{
		// The local hero's spawn unlocks HideSeek.
		if (born.roleid == DataPool.HeroID) HideSeek.Locked = false;
		BornData bornData = Converter.toBornData(born);
		DataPool.BioHeros.Remove(born.roleid);
		BattleSidePlayer player = CurrentRoom.instance.getUserInfo(born.roleid);
		// Components are rebuilt from the room's gun parts, so anything from the converter is
		// dropped first.
		bornData.components.Clear();
		if (player != null && player.playerInfo != null)
		{
			bornData.name = player.playerInfo.prop.name;
			bornData.rank = player.playerInfo.prop.rank;
			bornData.head = player.playerInfo.prop.iconid;
			bornData.vip = player.playerInfo.prop.vipstatus;
			foreach (KeyValuePair<int, GunPartsInfo> gun in player.gunparts.gunparts)
			{
				bornData.components.Add(gun.Key, gun.Value.partids);
			}
		}
		else
		{
			// With no room info, the owner quits and is not spawned; any other player spawns under
			// fixed placeholder name, rank and icon values.
			if (UserManager.isOwner(born.roleid))
			{
				Commander.Quit(born.roleid);
				return;
			}
			bornData.name = "Terrior";
			bornData.rank = 10;
			bornData.head = 1;
		}
		int gamemode = CurrentRoom.instance.gamemode;
		// Mode sets the side: in hide mode side 2 moves its actor id into propid and clears
		// actorid, slaughter keeps only slot 11 for side 2 and slot 50 for others, PvE forces side
		// 1, biochemistry takes side 2 for camp 3 roles and side 1 otherwise, and alone mode uses
		// side 4, which Add keeps out of both side tables.
		if (Judger.IsHide(gamemode))
		{
			if (UserManager.isOwner(born.roleid)) HideSeek.HeroSide = born.side;
			bornData.side = born.side;
			if (born.side == 2)
			{
				bornData.propid = bornData.actorid;
				bornData.actorid = 0;
			}
			else
			{
				bornData.propid = 0;
			}
		}
		else if (Judger.IsSlaughter(gamemode))
		{
			bornData.side = born.side;
			if (born.side == 2)
			{
				Filter(bornData.equipmap, 11);
			}
			else
			{
				Filter(bornData.equipmap, 50);
			}
		}
		else if (Judger.IsPvE(gamemode))
		{
			bornData.side = 1;
		}
		else if (Judger.IsBiochemistry(gamemode))
		{
			Role role = CsRoleMgr.instance.GetRoleById(born.actorid);
			bornData.side = role.camp == 3 ? 2 : 1;
		}
		else if (Judger.IsAlone(gamemode))
		{
			bornData.side = 4;
		}
		else
		{
			bornData.side = born.side;
		}
		// Must follow the side choice, since the ghost mode check in LimitEquip reads
		// bornData.side.
		LimitEquip(bornData);
		ClientManager.Born(bornData, born.bornidx);
	}

	/// <summary>
	/// Client Local, Not for server
	/// </summary>
	public static void InitFakePlayerData()
	{
		// Registers room players from sides 1 and 2 with actor id -1 and no equipment, before any
		// spawn data exists.
		LinkedList<BattleSidePlayer> allies = CurrentRoom.instance.GetPlayers(1);
		foreach (BattleSidePlayer player in allies)
		{
			AddFakePlayerData(new BornData()
			{
				roleid = player.roleid,
				actorid = -1,
				name = player.playerInfo.prop.name,
				rank = player.playerInfo.prop.rank,
				head = player.playerInfo.prop.iconid,
				vip = player.playerInfo.prop.vipstatus,
				side = player.playerInfo.side,
				equipmap = new Dictionary<int, int>(),
			});
		}
		LinkedList<BattleSidePlayer> enemies = CurrentRoom.instance.GetPlayers(2);
		foreach (BattleSidePlayer player in enemies)
		{
			// Unlike the allies above, vip is not set here, so it keeps the BornData default.
			AddFakePlayerData(new BornData()
			{
				roleid = player.roleid,
				actorid = -1,
				name = player.playerInfo.prop.name,
				rank = player.playerInfo.prop.rank,
				head = player.playerInfo.prop.iconid,
				side = player.playerInfo.side,
				equipmap = new Dictionary<int, int>(),
			});
		}
	}

	static void AddFakePlayerData(BornData born)
	{
		int gamemode = CurrentRoom.instance.gamemode;
		// Hide mode moves everyone to side 2, PvE, biochemistry and slaughter to side 1, alone
		// mode to side 4; other modes keep the room's side.
		if (Judger.IsHide(gamemode))
		{
			born.side = 2;
		}
		else if (Judger.IsPvE(gamemode) || Judger.IsBiochemistry(gamemode) || Judger.IsSlaughter(gamemode))
		{
			born.side = 1;
		}
		else if (Judger.IsAlone(gamemode))
		{
			born.side = 4;
		}
		DataPool.TryAddPlayer(born);
	}

	/// <summary>
	/// Keeps only the listed slots, in place, so the caller's dictionary changes; for example
	/// {11:a, 12:b, 50:c} with key 11 becomes {11:a}. Values are copied out first because the map
	/// is cleared before refilling.
	/// </summary>
	static void Filter(Dictionary<int, int> equipmap, params int[] keys)
	{
		Dictionary<int, int> equips = new Dictionary<int, int>();
		foreach (int key in keys)
		{
			if (equipmap.ContainsKey(key))
			{
				equips[key] = equipmap[key];
			}
		}
		equipmap.Clear();
		foreach (KeyValuePair<int, int> pair in equips)
		{
			equipmap[pair.Key] = pair.Value;
		}
	}

	/// <summary>
	/// Mutates and returns the same object. Ghost mode strips side 2 of slots 11, 12, 41 and 42;
	/// otherwise a non-zero limit with a known rule removes slot 11 when the rule bans it or its
	/// item subtype differs from mainEquipType, removes 12 and 41 when their args are -1, and
	/// always removes 42.
	/// </summary>
	public static BornData LimitEquip(BornData bornData)
	{
		int equiplimit = DataPool.EquipLimit;
		if (DataPool.IsGhostMode && bornData.side == 2)
		{
			bornData.equipmap.Remove(11);
			bornData.equipmap.Remove(12);
			bornData.equipmap.Remove(41);
			bornData.equipmap.Remove(42);
		}
		else if (equiplimit != 0)
		{
			SpecialRule rule = CsGameRuleMgr.instance.GetSpecialRule(equiplimit);
			if (rule != null)
			{
				if (rule.mainEquipArgs == -1)
				{
					bornData.equipmap.Remove(11);
				}
				else
				{
					int gun;
					if (bornData.equipmap.TryGetValue(11, out gun))
					{
						gun = bornData.equipmap[11];
						if (GameData.instance.getItem(gun).subType != rule.mainEquipType)
						{
							bornData.equipmap.Remove(11);
						}
					}
					else
					{
						// A missing main weapon under a rule that allows one is only logged;
						// spawning goes on.
						Debug.LogError("no mainweapon for " + bornData.roleid);
					}
				}
				if (rule.viceEquipArgs == -1 && bornData.equipmap.ContainsKey(12))
				{
					bornData.equipmap.Remove(12);
				}
				if (rule.grenadeArgs == -1 && bornData.equipmap.ContainsKey(41))
				{
					bornData.equipmap.Remove(41);
				}
				if (bornData.equipmap.ContainsKey(42))
				{
					bornData.equipmap.Remove(42);
				}
			}
		}
		return bornData;
	}

	/// <summary>
	/// Starts from 20 and scales by the hit part's coefficient, 1 when none is found. Guns in slots
	/// 11 or 12 and melee in slot 50 replace the base through RobotConsts; a missing item, gun or
	/// melee entry keeps 20. The cast truncates, so 33 with a coefficient of 1.5 gives 49.
	/// </summary>
	public static int CalcShootDamage(int shooterid, float sd, int part)
	{
		int damage = 20;
		DamageCoefficient coefficient = GameData.instance.GetCoefficient(part);
		float COE = coefficient != null ? coefficient.Coefficient : 1f;

		PlayerData player = DataPool.GetPlayerData(shooterid);
		if (player != null)
		{
			Item item = GameData.instance.getItem(player.weaponid);
			if (item == null) return (int)(damage * COE);
			if (item.equipPos == 11 || item.equipPos == 12)
			{
				Gun gun = GameData.instance.GetGun(item.id);
				if (gun == null) return (int)(damage * COE);
				damage = RobotConsts.GunDamage(gun.basicDamage, 0, 0);
			}
			else if (item.equipPos == 50)
			{
				Melee melee = GameData.instance.GetMelee(item.id);
				if (melee == null) return (int)(damage * COE);
				damage = RobotConsts.DaggerDamage(melee.damag, 0);
			}
		}
		return (int)(damage * COE);
	}

	/// <summary>
	/// Returns a default AttackProperty when the shooter or item is unknown; gun and melee damage
	/// pass through the same RobotConsts scaling as CalcShootDamage.
	/// </summary>
	public static AttackProperty GetAttackProperty(int shooter, float sd)
	{
		AttackProperty attackpro = new AttackProperty();

		PlayerData player = DataPool.GetPlayerData(shooter);
		if (player != null)
		{
			Item item = GameData.instance.getItem(player.weaponid);
			if (item == null) return attackpro;
			if (item.equipPos == 11 || item.equipPos == 12)
			{
				attackpro.SetGun(item.id, player.AmmoID, item.equipPos, sd);
				attackpro.damage = RobotConsts.GunDamage(attackpro.damage, 0, 0);
			}
			else if (item.equipPos == 50)
			{
				attackpro.SetMelee(item.id, item.equipPos);
				attackpro.damage = RobotConsts.DaggerDamage(attackpro.damage, 0);
			}
		}
		return attackpro;
	}

	public static int CalcGrenadeDamage(Grenade grenade, float sd)
	{
		// Mathf.Lerp clamps its factor to 0..1, so damage falls from maxDamage at the center to
		// minDamage at blastRange and stays there beyond it; with 100, 20 and range 10, a distance
		// of 5 gives 60 before GrenadeDamage.
		return RobotConsts.GrenadeDamage(Mathf.Lerp(grenade.maxDamage, grenade.minDamage, sd / grenade.blastRange), 0);
	}

	public static TargetDamage GetFallDamage(int roleid, float velocity)
	{
		// A negative velocity deals int.MaxValue, which kills outright.
		if (velocity < 0f)
		{
			return new TargetDamage(roleid, int.MaxValue, 0, 0, 0, BeanConverter.toBean(Vector3.zero), BeanConverter.toBean(Vector3.zero), 0.5f);
		}
		if (velocity < 8f) return null;
		// Below 8 there is no damage; above it, damage grows with the square of the excess over 7:
		// 8 gives 1, 10 gives ceil(4 * 3 * 0.5) = 6.
		int damage = Mathf.CeilToInt((1f + velocity - 7) * (velocity - 7) * 0.5f);
		return new TargetDamage(roleid, damage, 0, 0, 0, BeanConverter.toBean(Vector3.zero), BeanConverter.toBean(Vector3.zero), 0.5f);
	}

	public static int CalcComboScore(int killComb)
	{
		// A single kill scores no combo; from 2 on, the level's combo table decides, or 0 when it
		// has none.
		if (killComb > 1)
		{
			ComboKillSocre combo = CsGameRuleMgr.instance.GetComboKill(DataPool.LevelID);
			if (combo != null) return combo.KillScore(killComb);
		}
		return 0;
	}

	public static int DropGun(int weaponid, int total, int inClip)
	{
		// Overwrites nothing in practice, since ids only grow until Clear empties the table as
		// well.
		dropguns[++dropid] = new DropGunInfo(weaponid, total, inClip);
		return dropid;
	}

	public static DropGunInfo GetDropGun(int tmpdropid)
	{
		DropGunInfo drop;
		return dropguns.TryGetValue(tmpdropid, out drop) ? drop : null;
	}

	#region SYNC
	static void CheckGuideKills(int kills)
	{
		// Uses the indexer, so it throws if the hero has no record.
		PlayerRecord hero = playerRecords[DataPool.HeroID];
		if (hero.kills >= kills) AGreenGuider.TaskComplete();
	}

	public static void ClearReconds()
	{
		foreach (PlayerRecord record in playerRecords.Values)
			record.Clear();
	}

	public static void SyncScore()
	{
		int attackKills = 0;
		int defenseKills = 0;
		// Each side's kills are counted as the other side's deaths: side 1 deaths go to
		// defenseKills and side 2 deaths to attackKills. Every record's score is sent, whatever
		// its side.
		foreach (PlayerRecord record in playerRecords.Values)
		{
			if (record.side == 1)
			{
				defenseKills += record.deads;
			}
			else if (record.side == 2)
			{
				attackKills += record.deads;
			}
			ClientManager.Score(record.roleid, record.kills, record.deads, record.score);
		}
		if (DataPool.GameMode == 1) ClientManager.RoundKill(attackKills, defenseKills);
	}

	static int AllianceKillCount { get { return GetKillCount(1); } }

	static int RebelKillCount { get { return GetKillCount(2); } }

	/// <summary>
	/// A side's kill count is the sum of deaths in the opposing table.
	/// </summary>
	static int GetKillCount(int side)
	{
		int count = 0;
		if (side == 1)
		{
			foreach (PlayerRecord record in rebelRecords.Values)
			{
				count += record.deads;
			}
		}
		else if (side == 2)
		{
			foreach (PlayerRecord record in allianceRecords.Values)
			{
				count += record.deads;
			}
		}
		return count;
	}

	static int AllianceWinCount { get { return GetWinCount(1); } }

	static int RebelWinCount { get { return GetWinCount(2); } }

	/// <summary>
	/// Returns the first record's winRound, which stands for the whole side because CalcResult
	/// increments every record in a table together; an empty table gives 0.
	/// </summary>
	static int GetWinCount(int side)
	{
		if (side == 1)
		{
			foreach (PlayerRecord record in allianceRecords.Values)
			{
				return record.winRound;
			}
		}
		else if (side == 2)
		{
			foreach (PlayerRecord record in rebelRecords.Values)
			{
				return record.winRound;
			}
		}
		return 0;
	}

	static int AllianceAliveCount { get { return GetAliveCount(1); } }

	static int RebelAliveCount { get { return GetAliveCount(2); } }

	static int GetAliveCount(int side)
	{
		int count = 0;
		if (side == 1)
		{
			foreach (PlayerRecord record in allianceRecords.Values)
			{
				if (record.hp > 0) count++;
			}
		}
		else if (side == 2)
		{
			foreach (PlayerRecord record in rebelRecords.Values)
			{
				if (record.hp > 0) count++;
			}
		}
		return count;
	}

	static int PlayerActors { get { return playerRecords.Count; } }

	static int AllianceActors { get { return allianceRecords.Count; } }

	static int RebelActors { get { return rebelRecords.Count; } }

	public static void SyncKills()
	{
		// Scores go out before the result check so the client sees the final kill before the round
		// ends.
		SyncScore();

		SynResult();
	}

	public static void SynResult()
	{
		// Tutorial tasks 5, 6 and 17 only check hero kills of 1, 3 and 5; results are decided only
		// once the tutorial is done or on its final task, and only when FightServer exists.
		if (AGreenGuider.GuideTask(5)) CheckGuideKills(1);
		else if (AGreenGuider.GuideTask(6)) CheckGuideKills(3);
		else if (AGreenGuider.GuideTask(17)) CheckGuideKills(5);
		else if (AGreenGuider.IsDone || AGreenGuider.GuideFinal)
		{
			if (FightServer.Instance != null) CalcResult(FightServer.Instance.TimeOut);
		}
	}

	static void CalcResult(bool timeout)
	{
		RoundResult = GetRoundResult(timeout);
		if (RoundResult != -1)
		{
			// A draw (4) passes both tests, so both sides gain a round.
			if (RoundResult != 1)
			{
				foreach (PlayerRecord record in rebelRecords.Values)
				{
					record.winRound++;
				}
			}
			if (RoundResult != 2)
			{
				foreach (PlayerRecord record in allianceRecords.Values)
				{
					record.winRound++;
				}
			}
			if (DataPool.GameMode == 3) ClientManager.RoundWin(AllianceWinCount, RebelWinCount);
			ClientManager.RoundEnd(RoundResult, false);
			BattleResult = GetBattleResult();
			// A decided battle reports to robots and FightServer; otherwise the next round is
			// requested with Connect.
			if (BattleResult != -1)
			{
				RobotLevelData.RobotResult(DataPool.GameMode, playerRecords, DataPool.HeroSide == BattleResult, BattleResult);
				FightServer.Instance.Result(BattleResult);
				if (AGreenGuider.GuideFinal) AGreenGuider.TaskComplete();
			}
			else
			{
				FightServer.Instance.Connect((3));
			}
		}
	}

	static int GetRoundResult(bool final = false)
	{
		int alliances;
		int rebels;
		// Without players no result is decided. Mode 1 ends on reaching WinKillCount and mode 3
		// when a side has nobody alive, with the alliance checked first in both, so a tie at the
		// threshold gives 1 in mode 1 and both sides dead gives 2 in mode 3.
		if (PlayerActors <= 0) return -1;
		if (DataPool.GameMode == 1)
		{
			alliances = AllianceKillCount;
			if (alliances >= FightServer.Instance.WinKillCount) return 1;
			rebels = RebelKillCount;
			if (rebels >= FightServer.Instance.WinKillCount) return 2;
			// On timeout the larger count wins and equal counts give 4; for example 6 to 6 is a
			// draw.
			if (final) return alliances > rebels ? 1 : alliances < rebels ? 2 : 4;
		}
		else if (DataPool.GameMode == 3)
		{
			alliances = AllianceAliveCount;
			if (alliances <= 0) return 2;
			rebels = RebelAliveCount;
			if (rebels <= 0) return 1;
			if (final) return alliances > rebels ? 1 : alliances < rebels ? 2 : 4;
		}
		return -1;
	}

	static int GetBattleResult()
	{
		// In mode 1 the round result, a draw included, also ends the battle; mode 3 needs
		// WinRoundCount won rounds, alliance checked first.
		if (DataPool.GameMode == 1) return RoundResult;
		else if (DataPool.GameMode == 3)
		{
			int alliances = AllianceWinCount;
			if (alliances >= FightServer.Instance.WinRoundCount) return 1;
			int rebels = RebelWinCount;
			if (rebels >= FightServer.Instance.WinRoundCount) return 2;
		}
		return -1;
	}
	#endregion
}

public class DropGunInfo
{
	public int weaponid, ammoTotal, ammoInClip;

	public DropGunInfo(int id, int total, int inClip)
	{
		weaponid = id;
		ammoTotal = total;
		ammoInClip = inClip;
	}
}

public static class Callboard
{
	/// <summary>
	/// Every overload does nothing while HUDMsgManager.Instance is null; those without a color use
	/// white.
	/// </summary>
	public static void Show(string text)
	{
		if (HUDMsgManager.Instance != null) HUDMsgManager.Instance.AddText(text, Color.white, 0, -1);
	}

	public static void Show(string text, Color color)
	{
		if (HUDMsgManager.Instance != null) HUDMsgManager.Instance.AddText(text, color, 0, -1);
	}

	public static void Show(int textid, Color color)
	{
		if (HUDMsgManager.Instance != null) HUDMsgManager.Instance.AddText(TextPool.Get(textid), color, 0, -1);
	}

	public static void Show(int textid)
	{
		if (HUDMsgManager.Instance != null) HUDMsgManager.Instance.AddText(TextPool.Get(textid), Color.white, 0, -1);
	}

	public static void Show(int textid, params object[] paras)
	{
		if (HUDMsgManager.Instance != null) HUDMsgManager.Instance.AddText(TextPool.Get(textid, paras), Color.white, 0, -1);
	}

	public static void Show(int textid, Color color, params object[] paras)
	{
		if (HUDMsgManager.Instance != null) HUDMsgManager.Instance.AddText(TextPool.Get(textid, paras), color, 0, -1);
	}

	public static void Clear()
	{
		if (HUDMsgManager.Instance != null) HUDMsgManager.Instance.ClearMessage();
	}
}

public class EquipCondition
{
	public const int Unlimited = 0;
	public const int Dagger = 1;
	public const int Pistol = 2;
	public const int Grenade = 3;
	public const int Snipe = 4;
	public const int Gunshot = 5;

	public static string GetModeName(int mode, int equiplimit)
	{
		// Mode 13 ignores the equipment limit; otherwise a known rule's name wins over the mode
		// name.
		if (mode != 13 && equiplimit != 0)
		{
			SpecialRule rule = CsGameRuleMgr.instance.GetSpecialRule(equiplimit);
			if (rule != null) return rule.name;
		}
		return CsGameRuleMgr.instance.getMode(mode).name;
	}

	public static int GetKillCount(int equiplimit)
	{
		SpecialRule rule;
		if (CurrentRoom.instance != null && CurrentRoom.instance.gamemode == 13)
		{
			rule = CsGameRuleMgr.instance.GetSpecialRule(0);
		}
		else
		{
			// An unknown limit falls back to rule 0, as mode 13 always does.
			rule = CsGameRuleMgr.instance.GetSpecialRule(equiplimit) ?? CsGameRuleMgr.instance.GetSpecialRule(0);
		}
		return rule.num;
	}
}
