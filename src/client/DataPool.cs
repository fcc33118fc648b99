/*
 * Holds the client's static battle state: a roster of PlayerData keyed by role id, with per-role
 * relive timers and attack counters, plus helpers that read either room or offline settings
 * depending on Status.online. Spawn messages become BornData through the Converter extensions, and
 * AddPlayer or TryAddPlayer fold that into the roster through a get-or-create lookup. Mutators
 * such as Damage, AmmoChanged and EnergyChanged update the stored data and then raise EventManager
 * battle events, with hero-only events gated by IsHero. Round-trip timing is smoothed into rtti
 * from sync timestamps, and Reset clears the roster, side tables and the kill, zombie and boss
 * markers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using client.data;
using com.syvanex.gclient;
using com.syvanex.data;

namespace client
{
	/// <summary>
	/// Extension methods that map server spawn messages onto BornData, plus the camp/side number
	/// mapping.
	/// </summary>
	public static class Converter
	{
		/// <summary>
		/// Copies a player spawn message field for field; fullhp and fullac become hpmax and acmax,
		/// and starscore becomes stars. No side is set here.
		/// </summary>
		public static BornData toBornData(this ScBorn bean)
		{
			return new BornData
			{
				roleid = bean.roleid,
				pos = bean.pos.toVector3(),
				quat = bean.quat.toQuatenion(),
				actorid = bean.actorid,
				hp = bean.hp,
				ac = bean.ac,
				hpmax = bean.fullhp,
				acmax = bean.fullac,
				sapihp = bean.sapihp,
				stars = bean.starscore,
				equipmap = bean.equipmap,
				mainbullet = bean.mainbullet,
				minorbullet = bean.minorbullet
			};
		}

        /// <summary>
        /// Builds monster spawn data on side 2 by default, with the model id as both actorid and
        /// monsterid and realtargetid as attackaim. Health and armor come from the message, while
        /// sapihp and stars are zeroed and equipmap is a fresh empty dictionary rather than null.
        /// </summary>
        public static BornData toBornData(this ScMonsterBorn bean)
        {
            BornData data = new BornData
            {
                roleid = bean.monsterid,
                pos = bean.pos.toVector3(),
                quat = bean.quat.toEuler(),
                actorid = bean.modelid,
                targetid = bean.targetid,
                attackaim = bean.realtargetid,
                side = 2,
                monsterid = bean.modelid,
            };

            // When GetChallengeMonster returns a record for this model, its name, actor, boss flag
            // and shield HP replace the defaults; otherwise those fields keep BornData's defaults.
            var challengemon = GameData.instance.GetChallengeMonster(bean.modelid);
            if (challengemon != null)
            {
                data.name = challengemon.name;
                data.actorid = challengemon.actorid;
                data.bosstype = challengemon.finalBoss;
                data.hpShield = challengemon.shieldHP;
            }

            // Buildings are moved to side 1 after the challenge lookup; the roster's side filters
            // skip buildings by testing IsBuild, not by side.
            if (PVE_Building.IsBuild(data.roleid))
            {
                data.side = 1;
            }
            data.hp = bean.hp;
            data.ac = bean.ac;
            data.hpmax = bean.fullhp;
            data.acmax = bean.fullac;
            data.sapihp = 0;
            data.stars = 0;
            data.equipmap = new Dictionary<int, int>();

            return data;
        }

        /// <summary>
        /// Lighter monster variant: no position, rotation or attack aim, and only the actor id is
        /// taken from the challenge record, not its name, boss type or shield.
        /// </summary>
        public static BornData toBornData(this ScMonsterAppear bean)
        {
            BornData data = new BornData
            {
                roleid = bean.monsterid,
                actorid = bean.modelid,
                targetid = bean.targetid,
                side = 2,
                monsterid = bean.modelid,
            };
            // Like the ScMonsterBorn overload, an unknown modelid keeps the model id as actorid.
            var challengemon = GameData.instance.GetChallengeMonster(bean.modelid);
            if (challengemon != null) data.actorid = challengemon.actorid;
            data.hp = bean.hp;
            data.ac = bean.ac;
            data.hpmax = bean.fullhp;
            data.acmax = bean.fullac;
            data.sapihp = 0;
            data.stars = 0;
            data.equipmap = new Dictionary<int, int>();

            return data;
        }

       
		/// <summary>
		/// Camps 1 and 2 keep their numbers and every other camp becomes side 4. The two mappings
		/// are not inverses outside 1 and 2: camp 3 becomes side 4, and Side2Camp(4) gives 3.
		/// </summary>
		public static int Camp2Side(int camp)
		{
			if (camp == 1) return 1;
			if (camp == 2) return 2;
			return 4;
		}
		
		/// <summary>
		/// Reverse of Camp2Side for sides 1 and 2; any other side, including 0 or negative, becomes
		/// camp 3.
		/// </summary>
		public static int Side2Camp(int side)
		{
			if (side == 1) return 1;
			if (side == 2) return 2;
			return 3;
		}
	}
}

/// <summary>
/// Countdown for a free relive offer: times holds the free uses and Remain reports whole seconds
/// left.
/// </summary>
public class ReliveState
{
	public int times;
	/// <summary>
	/// Absolute deadline in seconds on the realtime clock, truncated to whole seconds at
	/// construction.
	/// </summary>
	readonly int aborttime;

	public ReliveState(int free, int remain)
	{
		this.times = free;
		// Example: created at 12.7 s with remain 10 gives aborttime 22; at 15.2 s Remain is
		// floor(6.8) = 6. Remain goes negative once the deadline passes; nothing here clamps it.
		aborttime = (int)Time.realtimeSinceStartup + remain;
	}

	public int Remain
	{
		get
		{
			return Mathf.FloorToInt(aborttime - Time.realtimeSinceStartup);
		}
	}
}

/// <summary>
/// Per-role attack bookkeeping used by the DataPool attack index methods.
/// </summary>
public class PlayerState
{
    public bool attacking;
    public int attackIndex;
}

namespace client
{
	/// <summary>
	/// All state lives in static fields, so there is one shared roster per process until Reset.
	/// </summary>
	public class DataPool
	{
		/// <summary>
		/// baseClientTime and baseServerTime form the anchor RefreshRTTI(long) uses to place a
		/// server timestamp onto the client millisecond clock.
		/// </summary>
		public static long baseClientTime;
		public static long baseServerTime;
		/// <summary>
		/// Smoothed round trip estimate in milliseconds; both RefreshRTTI overloads keep it between
		/// 5 and 200.
		/// </summary>
		public static int rtti = 20; // Round Trip Time Interval
		public static int initRtti;
		public static long lastSyncServerTime; // 最新ServerTime
		public static float lastSyncNativeTime; // 最新时间
		/// <summary>
		/// Realtime seconds of the last accepted RTTI sample; the parameterless RefreshRTTI
		/// measures elapsed time from it.
		/// </summary>
		static float lastUpdateTime;

		#region players

		/// <summary>
		/// Roster keyed by role id; relive_states and player_states use the same keys, and
		/// RemovePlayer clears all three for a role.
		/// </summary>
		static readonly Dictionary<int, PlayerData> playerDatas = new Dictionary<int, PlayerData>();
		static readonly Dictionary<int, ReliveState> relive_states = new Dictionary<int, ReliveState>();
		static readonly Dictionary<int, PlayerState> player_states = new Dictionary<int, PlayerState>();

		/// <summary>
		/// Unix epoch base for converting timestamps.
		/// </summary>
		public static System.DateTime posixTime = new System.DateTime(1970, 1, 1); // UCT

        /// <summary>
        /// Role ids flagged as hunters; AddPlayer sets IsHunter from membership here and
        /// ClearZombieTag empties it.
        /// </summary>
        public static readonly List<int> BioHeros = new List<int>();

		/// <summary>
		/// Returns a new list on each call, so callers can sort or edit it without touching the
		/// roster; order follows dictionary enumeration. No filtering, so buildings and unjoined
		/// entries are included.
		/// </summary>
		public static List<PlayerData> AllPlayers
		{
			get
			{
				List<PlayerData> list = new List<PlayerData>();
				foreach (KeyValuePair<int, PlayerData> kvp in playerDatas)
				{
					list.Add(kvp.Value);
				}
				return list;
			}
		}

		/// <summary>
		/// Returns null when no relive offer was recorded for the role.
		/// </summary>
		public static ReliveState GetReliveState(int roleid)
		{
			ReliveState state;
			return relive_states.TryGetValue(roleid, out state) ? state : null;
		}

		/// <summary>
		/// Replaces any earlier offer, restarting its deadline from now.
		/// </summary>
		public static void SetFreeRelive(int roleid, int free, int remain)
		{
			relive_states[roleid] = new ReliveState(free, remain);
		}

        /// <summary>
        /// Creates the state on first use and pre-increments, so the first call for a role returns
        /// 1, the next 2.
        /// </summary>
        public static int ApplyAttackIndex(int roleid)
        {
            PlayerState state;
            if (!player_states.TryGetValue(roleid, out state))
            {
                player_states[roleid] = state = new PlayerState();
            }
            ++state.attackIndex;
            return state.attackIndex;
        }

        /// <summary>
        /// Read-only: returns 0 for an unknown role without creating state.
        /// </summary>
        public static int GetAttackIndex(int roleid)
        {
            PlayerState state;
            if (player_states.TryGetValue(roleid, out state))
            {
                return state.attackIndex;
            }
            return 0;
        }

        /// <summary>
        /// A new state takes index directly. An existing one is overwritten when not attacking, but
        /// during an attack only a larger index is accepted, so an in-progress attack's index never
        /// moves backward. Example: attacking with index 5, ClearAttackIndex(id, 3) leaves 5; with
        /// attacking false it becomes 3.
        /// </summary>
        public static void ClearAttackIndex(int roleid, int index = 0)
        {
            PlayerState state;
            if (!player_states.TryGetValue(roleid, out state))
            {
                player_states[roleid] = state = new PlayerState();
                state.attackIndex = index;
            }
            else if (!state.attacking || state.attackIndex < index)
            {
                state.attackIndex = index;
            }
        }

		/// <summary>
		/// Marks whether the role is mid-attack, which gates ClearAttackIndex; creates the state if
		/// missing.
		/// </summary>
		public static void ApplyAttack(int roleid, bool apply)
		{
			PlayerState state;
			if (!player_states.TryGetValue(roleid, out state))
			{
				player_states[roleid] = state = new PlayerState();
			}
			state.attacking = apply;
		}

		/// <summary>
		/// Scale comes from the challenge monster record for the player's monsterid; unknown
		/// players and ids with no record use 1.
		/// </summary>
		public static float GetPlayerScale(int roleid)
		{
			PlayerData data = GetPlayerData(roleid);
			if (data == null)
			{
				return 1f;
			}

			ChallengeMonster monster = GameData.instance.GetChallengeMonster(data.monsterid);
			if (monster != null)
			{
				return monster.actor_scale;
			}
			else
			{
				// not a monster
				return 1f;
			}
		}

		public static PlayerData HeroData
		{
			get
			{
				return GetPlayerData(HeroID);
			}
		}

		public static int GetPlayerCount()
		{
			return playerDatas.Count;
		}
		
		/// <summary>
		/// Joined players on the given side, skipping buildings; ignoreJoined lets unjoined players
		/// through too.
		/// </summary>
		public static List<PlayerData> GetPlayerDatas(int side, bool ignoreJoined = false)
		{
			List<PlayerData> targets = new List<PlayerData>();
			foreach (var data in playerDatas.Values)
			{
                if (PVE_Building.IsBuild(data.roleid))
                {
                    continue;
                }
				if (!ignoreJoined && !data.joined)
				{
					continue; // 未就位
				}
				if (data.side == side)
				{
					targets.Add(data);
				}
			}
			return targets;
		}

		/// <summary>
		/// Same filters as GetAlives: joined, not a building, on the side and alive.
		/// </summary>
		public static int GetAlive(int side)
		{
			return GetAlives(side).Count;
		}
		
		/// <summary>
		/// Early-exit form of GetAlives: true at the first joined, non-building, living player on
		/// the side; false on an empty roster.
		/// </summary>
		public static bool HashAlives(int side) {
			foreach (var data in playerDatas.Values)
            {
                if (PVE_Building.IsBuild(data.roleid))
                {
                    continue;
                }
                if (!data.joined)
				{
					continue;
				}
				if (data.side == side)
				{
					if (data.Alive) return true;
				}
			}
			return false;
		}

		public static LinkedList<PlayerData> GetAlives(int side)
		{
			LinkedList<PlayerData> targets = new LinkedList<PlayerData>();
			foreach (var data in playerDatas.Values)
			{
                if (PVE_Building.IsBuild(data.roleid))
                {
                    continue;
                }
                if (!data.joined)
				{
					continue;
				}
				if (data.side == side)
				{
					if (data.Alive) targets.AddLast(data);
				}
			}
			return targets;
		}
		
		/// <summary>
		/// Counts joined non-building players on the side whose Alive is false.
		/// </summary>
		public static int GetDeads(int side)
		{
			int deads = 0;
			foreach (var data in playerDatas.Values)
			{
                if (PVE_Building.IsBuild(data.roleid))
                {
                    continue;
                }
                if (!data.joined)
				{
					continue;
				}
				if (data.side == side)
				{
					if (!data.Alive) deads++;
				}
			}
			return deads;
		}
		
		/// <summary>
		/// Online reads the room's counter; offline counts OfflineData's list.
		/// </summary>
		public static int polices
		{
			get { if (Status.online) { return CurrentRoom.instance.polices; } else { return OfflineData.GetPolices().Count; } }
		}
		
		public static int terrists
		{
			get { if (Status.online) { return CurrentRoom.instance.terrists; } else { return OfflineData.GetTerrists().Count; } }
		}
		
		/// <summary>
		/// Counts living hunters and zombies across the whole roster with no joined or building
		/// filter; a player flagged hunter is counted only as a hunter even if also a zombie.
		/// </summary>
		public static void GetTerminators(out int hunters, out int ghosts)
		{
			hunters = ghosts = 0;
			foreach (var data in playerDatas.Values)
			{
				if (!data.Alive)
				{
					continue;
				}
				
				if (data.IsHunter) {
					hunters++;
				} else if (data.IsZombie) {
					ghosts++;
				}
			}
		}
		
		/// <summary>
		/// Builds the role ids the camera may cycle through. Hide-and-seek observers get joined
		/// living players, minus side 2 when the room limits watching, then drop their own user id;
		/// other observers get every joined non-building role with id at least 1. A non-observer
		/// watching in biochem mode (absent or unjoined) gets all joined non-buildings; otherwise
		/// only teammates on HeroSide.
		/// </summary>
		public static List<int> NavigablePlayers()
		{
			List<int> ids = new List<int>();
			if (IsObserver)
			{
				if (IsHideSeek) {
					if (CurrentRoom.instance.WatchLimit) {
						foreach (var data in playerDatas.Values)
						{
                            if (!data.joined || !data.Alive || data.side == 2) { continue; }
							ids.Add(data.roleid);
						}
					} else {
						foreach (var data in playerDatas.Values)
						{
                            if (!data.joined || !data.Alive) { continue; }
							ids.Add(data.roleid);
						}
					}
					// Ids come from dictionary keys, so at most one entry matches the observer's
					// own id.
					ids.Remove(UserManager.GetUserId());
				} else {
					foreach (var data in playerDatas.Values)
					{
                        if (PVE_Building.IsBuild(data.roleid))
                        {
                            continue;
                        }
                        if (!data.joined || data.roleid < 1) { continue; }
						ids.Add(data.roleid);
					}
				}
			}
			else //自己是存活玩家枚举
			{
				var self = GetPlayerData(HeroID);
				if (IsBiochemMode && (self == null || !self.joined)) {
					foreach (var data in playerDatas.Values)
					{
                        if (PVE_Building.IsBuild(data.roleid))
                        {
                            continue;
                        }
                        if (!data.joined) { continue; }
						ids.Add(data.roleid);
					}
				} else {
					int mySide = HeroSide;
					foreach (var data in playerDatas.Values)
					{
                        if (PVE_Building.IsBuild(data.roleid))
                        {
                            continue;
                        }
                        if (!data.joined) { continue; }
						if (data.side == mySide)
						{
							ids.Add(data.roleid);
						}
					}
				}
			}
			return ids;
		}
		
		/// <summary>
		/// Only true online; offline play never observes.
		/// </summary>
		public static bool IsObserver
		{
			get { return Status.online && CurrentRoom.instance.isObserver; }
		}
		
		/// <summary>
		/// True in biochem mode when the hero has no roster entry or has not joined, the same test
		/// NavigablePlayers uses.
		/// </summary>
		public static bool IsBioObserving
		{
			get { 
				var self = GetPlayerData(HeroID);
				return IsBiochemMode && (self == null || !self.joined); 
			}
		}
		
		/// <summary>
		/// Unknown roles count as not assailable.
		/// </summary>
		public static bool IsAssailable(int roleid)
		{
			PlayerData data = GetPlayerData(roleid);
			return data != null && !data.invincible;
		}

        public static bool IsMatch
        {
            get
            {
                return Status.online && CurrentRoom.instance.IsRankMatch;
            }
        }

		/// <summary>
		/// Lookup without creation, unlike the private GetPlayer used by spawn and status updates.
		/// </summary>
		public static PlayerData GetPlayerData(int roleid)
		{
			PlayerData data;
			return playerDatas.TryGetValue(roleid, out data) ? data : null;
		}

		public static string GetPlayerName(int roleid)
		{
			PlayerData data = GetPlayerData(roleid);
			return data != null ? data.name : string.Empty;
		}

		public static bool IsAlive(int roleid)
		{
			PlayerData data = GetPlayerData(roleid);
			return data != null && data.Alive;
		}

		public static bool IsReported(int roleid)
		{
			PlayerData data = GetPlayerData(roleid);
			return data != null && data.reported;
		}

        public static bool IsMatrix(int roleid) {
            PlayerData data = GetPlayerData(roleid);
            return data != null && data.IsMatrix;
        }

		/// <summary>
		/// Restores hp to hpmax for every entry at or below 0 hp with a positive role id; entries
		/// with id 0 or below are left untouched.
		/// </summary>
		public static void FillAll()
		{
			foreach (var data in playerDatas.Values)
			{
				if (data.hp <= 0 && data.roleid > 0)
				{
					data.hp = data.hpmax;
				}
			}
		}

		public static int SelfKills { get; private set; }

		public static int TopKills { get; private set; }

		/// <summary>
		/// Raised by Kills when the hero count or the top count changed, or when a reported count
		/// is at least the hero's.
		/// </summary>
		public static event Action KillChanged; 

		/// <summary>
		/// Updates hero and leader kill counts and decides whether to notify. Example: SelfKills 3,
		/// TopKills 5, another player reports 4: not the hero and not above 5, but 4 &gt;= 3 so the
		/// event still fires; a report of 2 raises nothing.
		/// </summary>
		public static void Kills(int roleid, int kills)
		{
			var dirty = false;

			if (IsHero(roleid))
			{
				SelfKills = kills;
				dirty = true;
			}

			if (kills > TopKills)
			{
				TopKills = kills;
				dirty = true;
			}

			if (!dirty && kills >= SelfKills)
				dirty = true;

			if (dirty && KillChanged != null)
				KillChanged();
		}

		// 观战改变关注对象, 报告杀敌数
		public static PlayerData View(int roleid)
		{
			// Switches the observed role only for known players and reports its kill count so
			// listeners refresh for the new target; otherwise returns null with ObservedId
			// unchanged.
			PlayerData data = GetPlayerData(roleid);
			if (data != null)
			{
				Status.ObservedId = roleid;
				Kills(roleid, data.killnum);
			}
			return data;
		}

        //Sync后调用以使RTTI信息更及时
		public static void RefreshRTTI(long serverTime)
		{
			// Places the server timestamp on the client millisecond clock using the stored base
			// pair; the sample is then client time now minus this value.
			long clientGap = serverTime - baseServerTime + baseClientTime;

			if (clientGap < lastUpdateTime)
			{
				return;
			}

			float realtimeTmp = Time.realtimeSinceStartup;

			long clientTimeTmp = (long)(Time.realtimeSinceStartup * 1000);
			// Exponential smoothing with 20% weight on the new sample. Example: rtti 20 and a 100
			// ms sample give (200 + 160) / 10 = 36.
			rtti = (int)(((clientTimeTmp - clientGap) * 2 + rtti * 8) / 10);
			if (rtti < 5)
			{
				rtti = 5;
			}
			else if (rtti > 200)
			{
				rtti = 200;
			}
			// Stamps the sample time so the periodic overload measures from here.
			lastUpdateTime = realtimeTmp;
		}

		// 离开游戏之后缓存距离下次更新相差时间
		public static void OnApplicationRestored()
		{
			lastUpdateTime = Time.time ;
		}
		
		// 定时刷新RTTI信息，便与client检查Sync服务端信息
		public static void RefreshRTTI()
		{
			// Only while the room server connection is up; otherwise rtti keeps its last value.
			if (RoomServer.Instance.IsConnected)
			{
				// Seconds since the last accepted sync; a long gap without sync pushes rtti toward
				// the 200 ms cap.
				float dt = Time.realtimeSinceStartup - lastUpdateTime;
				// Uses the same 20/80 smoothing with dt converted to milliseconds, and the same
				// 5..200 ms clamp.
				rtti = (int)(((dt * 1000) * 2 + rtti * 8) / 10);
				rtti = Mathf.Clamp(rtti, 5, 200);
			}
		}

		/// <summary>
		/// Get-or-create: an unknown id gets a fresh PlayerData inserted, so callers receive an
		/// entry either way.
		/// </summary>
		private static PlayerData GetPlayer(int roleid)
		{
			PlayerData data;
			if (!playerDatas.TryGetValue(roleid, out data))
			{
				data = new PlayerData(roleid);
				playerDatas.Add(roleid, data);
			}
			return data;
		}

		/// <summary>
		/// Folds spawn data into the existing entry or a new one, then derives flags from shared
		/// state: IsHunter from BioHeros and IsMatrix from MatrixRoleid. This method only sets
		/// IsMatrix to true and does not clear it.
		/// </summary>
		public static PlayerData AddPlayer(BornData born)
		{
			PlayerData data = GetPlayer(born.roleid);
			PlayerData.Apply(data, born, IsBiochemMode);
			data.IsHunter = BioHeros.IndexOf(data.roleid) != -1;
			
			// init matrix
			if (data.roleid == MatrixRoleid)
			{
				data.IsMatrix = true;
			}

			return data;
		}

        /// <summary>
        /// Skips spawn data for a player already joined, so a repeated spawn cannot overwrite a
        /// live entry; missing or unjoined entries are applied.
        /// </summary>
        public static void TryAddPlayer(BornData born)
        {
            PlayerData pd = GetPlayerData(born.roleid);

            if (pd == null || !pd.joined)
            {
                AddPlayer(born);
            }
        }

		/// <summary>
		/// Drops relive and attack state even when no roster entry exists; returns the removed
		/// entry or null.
		/// </summary>
		public static PlayerData RemovePlayer(int roleid)
		{
			PlayerData data;
			if (playerDatas.TryGetValue(roleid, out data))
			{
				playerDatas.Remove(roleid);
			}
			relive_states.Remove(roleid);
			player_states.Remove(roleid);
			return data;
		}

		/// <summary>
		/// The roster is cleared before ClearZombieTag, so its per-player loop finds nothing and
		/// only the shared flags, matrix id and hunter list are reset.
		/// </summary>
		public static void Reset()
		{
			lastSyncServerTime = 0;
			lastSyncNativeTime = 0;
			ExtraData.Reset();
			playerDatas.Clear();
			OfflineData.Reset();
			SelfKills = 0;
			TopKills = 0;
			ClearZombieTag();
			relive_states.Clear();
			player_states.Clear();
			// int.MinValue marks no boss, so Notify's boss comparison matches no real role.
			MonsterBossId = int.MinValue;
			FirstMonster = true;
		}

		// 与服务器同步。根据服务端更新Client时间
		// parm: serverTime 服务端提供的时间
		public static float getLocalTime(long serverTime)
		{
			// Maps a server millisecond timestamp to local seconds from the last sync pair.
			// Example: synced at local 100.0 s with server 50000 ms; server time 50500 gives
			// 100.5.
			return lastSyncNativeTime + (serverTime - lastSyncServerTime) * 0.001f;
		}

		#endregion

		#region ammos

		/// <summary>
		/// Applies the change to any known player; only the hero also re-evaluates VIP ammo and
		/// raises the UI ammo event.
		/// </summary>
		public static void AmmoChanged(int roleid, int ammo, int reserve)
		{
			PlayerData data = GetPlayerData(roleid);
			if (data != null)
			{
				data.AmmoChange(ammo, reserve);
				if (IsHero(roleid))
				{
					AmmoState(data);
					EventManager.Dispatch(BattleEvent.Data_User_Ammo, data);
				}
			}
		}

		/// <summary>
		/// Same as the role id overload, but with the entry and hero flag supplied, skipping the
		/// lookup.
		/// </summary>
		public static void AmmoChanged(PlayerData playerData, bool isHero, int ammo, int reserve)
		{
			if (playerData != null)
			{
				playerData.AmmoChange(ammo, reserve);
				if (isHero)
				{
					AmmoState(playerData);
					EventManager.Dispatch(BattleEvent.Data_User_Ammo, playerData);
				}
			}
		}
		
		/// <summary>
		/// For the hero only: when slot 11 holds main ammo type 2, or slot 12 holds minor type 4,
		/// one round is charged through ExpenseData and AmmoState runs to refresh the count and
		/// fall back at zero. Other slots or types do nothing.
		/// </summary>
		public static void AmmoReduce(int roleid)
		{
			PlayerData data = GetPlayerData(roleid);
			if (data != null && IsHero(roleid))
			{
				bool flag = false;
				if (data.weaponpos == 11 &&
				    data.mainAmmoType == 2)
				{
					flag = true;
					ExpenseData.VipAmmoReduce(data.MainWeapon, 1);
				}
				else if (data.weaponpos == 12 &&
				         data.minorAmmoType == 4)
				{
					flag = true;
					ExpenseData.VipAmmoReduce(data.ViceWeapon, 1);
				}
				if (flag)
				{
					AmmoState(data);
				}
			}
		}
		
		/// <summary>
		/// Same charging rule as the role id overload, with the entry and hero flag supplied.
		/// </summary>
		public static void AmmoReduce(PlayerData data, bool isHero)
		{
			if (data != null && isHero)
			{
				bool flag = false;
				if (data.weaponpos == 11 &&
				    data.mainAmmoType == 2)
				{
					flag = true;
					ExpenseData.VipAmmoReduce(data.MainWeapon, 1);
				}
				else if (data.weaponpos == 12 &&
				         data.minorAmmoType == 4)
				{
					flag = true;
					ExpenseData.VipAmmoReduce(data.ViceWeapon, 1);
				}
				if (flag)
				{
					AmmoState(data);
				}
			}
		}

		/// <summary>
		/// For slot 11 or 12, reads the remaining VIP count, broadcasts it, and when it is 0 or
		/// less switches that slot back to type 1 (main) or 3 (minor). Any other slot returns 0
		/// with no event.
		/// </summary>
		public static int AmmoState(PlayerData data)
		{
			int vipCount = 0;
			if (data.weaponpos == 11)
			{
				vipCount = ExpenseData.VipAmmoCount(data.MainWeapon);
				EventManager.Dispatch(BattleEvent.UI_Bullet_Change, vipCount);
				if (vipCount <= 0)
				{
					data.mainAmmoType = 1;
				}
			}
			else if (data.weaponpos == 12)
			{
				vipCount = ExpenseData.VipAmmoCount(data.ViceWeapon);
				EventManager.Dispatch(BattleEvent.UI_Bullet_Change, vipCount);
				if (vipCount <= 0)
				{
					data.minorAmmoType = 3;
				}
			}
			return vipCount;
		}
		
		#endregion

		#region ammo expense

		/// <summary>
		/// Applies damage and routes the notification; unknown roles return null with no event.
		/// </summary>
		public static PlayerData Damage(int roleid, float hpdamage, int acdamage, int sapihpdamage)
		{
			PlayerData data = GetPlayerData(roleid);
			if (data != null)
			{
				data.Damage(hpdamage, acdamage, sapihpdamage);
				Notify(data, hpdamage);
			}
			return data;
		}

		public static void SetCrouchState(int roleid, bool crouched)
		{
			PlayerData data = GetPlayerData(roleid);
			if (data != null)
			{
				data.crouched = crouched;
			}
		}

		/// <summary>
		/// Raises at most one event: the hero's HP/armor update first, then an injury event for the
		/// observed player or the current boss. Other roles raise nothing.
		/// </summary>
		public static void Notify(PlayerData data, float damage = 0)
		{
			if (IsHero(data.roleid))
				EventManager.Dispatch(BattleEvent.Data_User_HpAc, data);
			else if (Status.ObservedId == data.roleid)
				EventManager.Dispatch(BattleEvent.Player_Injure, data);
            else if (data.roleid == MonsterBossId)
            {
                EventManager.Dispatch(BattleEvent.Player_Injure, data);
            }
		}
		
		/// <summary>
		/// Clamps to 0..MaxEnergy before storing, so 130 with max 100 stores 100. canmove is 0 when
		/// the hero is missing or dead; force is passed through unchanged.
		/// </summary>
		public static void EnergyChanged(int value, bool force = true)
		{
			var maxValue = MaxEnergy;
			value = Mathf.Clamp(value, 0, maxValue);
			ExtraData.power = value;
			int canmove = 1;
			var self = HeroData;
			if (self == null || !self.Alive)
				canmove = 0;
			EventManager.Dispatch(BattleEvent.Data_User_Power, new Energy(value, maxValue, canmove, force));
		}

		/// <summary>
		/// Stores first so the event carries the new value.
		/// </summary>
		public static void DiamondChanged(int diamond)
		{
			ExtraData.diamond = diamond;
			EventManager.Dispatch(BattleEvent.Data_User_Diamond, ExtraData.diamond);
		}

		public static void MoneyChanged(int money)
		{
			ExtraData.money = money;
			EventManager.Dispatch(BattleEvent.Data_User_Gold, ExtraData.money);
		}
		
		/// <summary>
		/// Uses get-or-create, so an unknown role gains a roster entry. Types 1 and 2 set the main
		/// slot, 3 and 4 the minor slot; other values are ignored.
		/// </summary>
		public static PlayerData BulletChanged(int roleid, int bullettype)
		{
			var data = GetPlayer(roleid);
			if (data != null)
			{
				switch (bullettype)
				{
					case 1:
					case 2:
						data.mainAmmoType = bullettype;
						break;
					case 3:
					case 4:
						data.minorAmmoType = bullettype;
						break;
				}
			}
			return data;
		}
		
		/// <summary>
		/// Steps to the next or previous equipped slot with wraparound. Example: slots [11, 12, 13]
		/// holding 12 (index 1): forward gives 13, backward 11; backward from index 0 wraps to 13.
		/// If the held slot is not in the list, stepping starts from index 1. Returns -1 for
		/// unknown roles.
		/// </summary>
		public static int FindWeapon(int roleid, bool forward)
		{
			PlayerData data;
			if (playerDatas.TryGetValue(roleid, out data))
			{
				List<int> list = data.EquipWeapons;
				int pos = list.IndexOf(data.weaponpos);
				if (pos == -1)
				{
					pos = 1;
				}
				pos += forward ? +1 : -1;
				if (pos >= list.Count)
				{
					pos = 0;
				}
				else if (pos < 0)
				{
					pos = list.Count - 1;
				}
				return list[pos];
			}
			return -1;
		}

		/// <summary>
		/// Creates the entry if missing and stores the VIP flag as ammoCart; the user's profile
		/// changes only when the id is the logged-in user.
		/// </summary>
		public static void VIPStatusChanged(int roleid, int vip)
		{
			PlayerData data = GetPlayer(roleid);
			if (data != null)
			{
				data.ammoCart = vip;
			}
			if (UserManager.GetUserId() == roleid)
			{
				UserManager.userInfo.pro.vipstatus = vip;
			}
		}

		#endregion

		#region user & room data

		/// <summary>
		/// Offline the hero uses the fixed id 10000, so offline rosters must key the hero under it.
		/// </summary>
		public static int HeroID
		{
			get { return Status.online ? UserManager.GetUserId() : 10000; }
		}

		/// <summary>
		/// Online precedence: the hide-and-seek side, then the hero's roster side in biochem (1 if
		/// absent), then Status.heroSide when positive, else the room's selfSide. Offline uses
		/// OfflineData.
		/// </summary>
		public static int HeroSide
		{
			get
			{
				if (Status.online)
				{
					if (IsHideSeek)
					{
						return HideSeek.HeroSide;
					}
					if (IsBiochemMode)
					{
						PlayerData self;
						if (playerDatas.TryGetValue(HeroID, out self))
						{
							return self.side;
						}
						else
						{
							return 1;
						}
					}
					return Status.heroSide > 0 ? Status.heroSide : CurrentRoom.instance.selfSide;
				}
				return OfflineData.UserSide;
			}
		}

		public static int MapID
		{
			get { return Status.online ? CurrentRoom.instance.mapid : OfflineData.MapID; }
		}
		
		/// <summary>
		/// Online falls back to level 1 while roomInfo is not yet set.
		/// </summary>
		public static int LevelID
		{
			get { return Status.online ? ((CurrentRoom.instance.roomInfo != null) ? CurrentRoom.instance.roomInfo.levelid : 1) : OfflineData.LevelID; }
		}
		
		public static int GameMode
		{
			get { return Status.online ? CurrentRoom.instance.gamemode : OfflineData.GameMode; }
		}
		
		public static int EquipLimit
		{
			get { return Status.online ? CurrentRoom.instance.equiplimitid : OfflineData.EquipLimit; }
		}

        /// <summary>
        /// Offline play is treated as 8 players.
        /// </summary>
        public static int PlayerLimit
        {
            get { return Status.online ? CurrentRoom.instance.playerLimits : 8; }
        }

		public static bool IsBiochemMode
		{
			get { return Judger.IsBiochemistry(GameMode);  }
		}

        public static bool IsDarkMode {
            get { return GameMode == com.syvanex.room.RoomInfo.MODE_DARK; }
        }
        public static bool IsGhostMode {
            get { return GameMode == com.syvanex.room.RoomInfo.MODE_GHOST; }
        }

		public static bool IsPvEMode
		{
			get { return Judger.IsPvE(GameMode); }
		}

		public static bool IsEndless
		{
			get { return GameMode == com.syvanex.room.RoomInfo.MODE_PVE_ENDLESS; }
		}

		public static bool IsHideSeek
		{
			get { return GameMode == com.syvanex.room.RoomInfo.MODE_HIDE; }
		}

        public static bool IsWeightLoss
        {
            get { return GameMode == com.syvanex.room.RoomInfo.MODE_WEIGHTLOSS; }
        }

        /// <summary>
        /// Shared zombie markers are reset on every call; per-player tags are cleared only in
        /// biochem mode.
        /// </summary>
        public static void ClearZombieTag()
        {
            ActorLocked = false;
            MatrixRoleid = -1;
            BioHeros.Clear();
            if (IsBiochemMode)
            {
                foreach (var item in playerDatas)
                {
                    item.Value.ClearZombieTag();
                }
            }
        }

        public static void OnRoundEnd()
        {
            ClearZombieTag();
        }

        /// <summary>
        /// Clears the boss marker and removes every side 2 entry. Ids are collected first because
        /// removing from a Dictionary while enumerating it throws InvalidOperationException. The
        /// relive and attack tables are left as they are.
        /// </summary>
        public static void PVERoundClear()
        {
            MonsterBossId = int.MinValue;

            LinkedList<int> idlist = new LinkedList<int>();

            foreach (var item in playerDatas)
            {
                if (item.Value.side == 2)
                {
                    idlist.AddLast(item.Key);
                }
            }

            foreach (var item in idlist)
            {
                playerDatas.Remove(item);
              
            }
        }

		/// <summary>
		/// Two offline event modes use fixed text entries; everything else asks EquipCondition
		/// using the mode and equipment limit.
		/// </summary>
		public static string ModeName
		{
			get
			{
				// offline event mode
				if (Status.mode == OfflineEvents.RangeMode)
					return TextPool.Get(322);
				if (Status.mode == OfflineEvents.GreenMode)
					return TextPool.Get(323);
				return EquipCondition.GetModeName(GameMode, EquipLimit);
			}
		}

		/// <summary>
		/// Adds a second line online or in robot mode when a rule exists: the round count in
		/// biochem, the rounds needed to win (round / 2 + 1, so 5 becomes 3) when round is above 1,
		/// or else the kill target when positive.
		/// </summary>
		public static string ModeRule
		{
			get
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder(ModeName);
				if (Status.online || Status.mode == OfflineEvents.RobotMode)
				{
					GameRule rule = CurrentGameRule;
					if (rule != null)
					{
						if (Judger.IsBiochemistry(rule.gameMode))
						{
							sb.Append("\n");
							sb.Append(rule.round);
						}
						else if (rule.round > 1)
						{
							sb.Append("\n");
							sb.Append(rule.round / 2 + 1);
						}
						else
						{
							int kills = WinKillCount;
							if (kills > 0)
							{
								sb.Append("\n");
								sb.Append(kills);
							}
						}
					}
				}
				return sb.ToString();
			}
		}

		/// <summary>
		/// Starts from the equipment limit's kill count; with limit 0 the rule's winKillCount
		/// replaces it. Online it scales down when the room holds fewer than maxTeamer, e.g. 50
		/// kills with 8 of 16 gives 25. Offline it scales by the AI level's winKillRatio percent,
		/// or 100% with no AI entry.
		/// </summary>
		public static int WinKillCount
		{
			get
			{
				int kills = EquipCondition.GetKillCount(EquipLimit);
				if (EquipLimit == 0)
				{
					GameRule rule = CurrentGameRule;
					if (rule != null)
					{
						kills = rule.winKillCount;
					}
				}
				if (Status.online)
				{
					int reference = CurrentGameRule.maxTeamer;
					if (CurrentRoom.instance.playerLimits < reference)
					{
						kills = kills * CurrentRoom.instance.playerLimits / reference;
					}
				}
				else
				{
                    AILevel AIConfig = RobotConfigs.Instance.GetAILevel(RobotLevelData.LevelID);
                    kills = kills * ((AIConfig != null)? AIConfig.winKillRatio : 100) / 100;
				}
				return kills;
			}
		}
		
		// 胜利局数
		public static int WinRoundCount
		{
			// A majority of rounds, e.g. round 3 needs 2 wins.
			get { return CurrentGameRule.round / 2 + 1; }
		}
		
		/// <summary>
		/// Falls back to a static default instance, so this and CurrentGameRule and
		/// CurrentGameReward never return null.
		/// </summary>
		public static Map CurrentMap
		{
			get
			{
				Map map = CsGameRuleMgr.instance.getMap(MapID);
				return map != null ? map : DataPool.map;
			}
		}
		
		public static GameRule CurrentGameRule
		{
			get
			{
				GameRule rule = CsGameRuleMgr.instance.getRule(LevelID);
				return rule != null ? rule : DataPool.rule;
			}
		}
		
		public static bool HasRelive
		{
			get { return CurrentGameRule.rebornItem; }
		}

		public static GameReward CurrentGameReward
		{
			get
			{
				GameReward reward = CsGameRuleMgr.instance.getReward(LevelID);
				return reward != null ? reward : DataPool.reward;
			}
		}

		/// <summary>
		/// Whole levels from accumulated experience using the zombie or human threshold, e.g. 250
		/// exp at 100 per level gives 2; a threshold below 1 yields 0 instead of dividing.
		/// </summary>
		public static int BioLevel(PlayerData data)
		{
			GameRule rule = CurrentGameRule;
			int expNeed = (data.IsZombie) ? rule.zombieExpNeed : rule.humanExpNeed;
			if (expNeed < 1)
			{
				return 0;
			}
			return data.bioExp / expNeed;
		}

		public static bool AutoAiming
		{
			get { return Status.online ? CurrentRoom.instance.AutoAim : OfflineData.IsAutoAim; }
		}
		
		/// <summary>
		/// 100 in range mode, else the current reward's maxEnergy.
		/// </summary>
		public static int MaxEnergy
		{
			get
			{
				if (Status.mode == OfflineEvents.RangeMode)
					return 100;
				GameReward reward = CurrentGameReward;
				return reward != null ? reward.maxEnergy : 100;
			}
		}
		
		public static int PlayerCount
		{
			get { return Status.online ? CurrentRoom.instance.getUserSize() : OfflineData.PlayerCount; }
		}
		
		public static bool IsHero(int roleid)
		{
			return HeroID == roleid;
		}

		public static bool IsRobot(int roleid)
		{
			return Status.online ? ClientManager.IsRobot(roleid) : OfflineData.IsRobot(roleid);
		}
		
		public static bool IsPvEMonster(int roleid)
		{
			return ClientManager.IsMonster(roleid);
		}

		/// <summary>
		/// Related roles are the hero, robots and PvE monsters.
		/// </summary>
		public static bool IsRelated(int roleid)
		{
			return IsHero(roleid) || IsRobot(roleid) || IsPvEMonster(roleid);
		}

		public static bool IsUnrelated(int roleid)
		{
			return !IsRelated(roleid);
		}

        /// <summary>
        /// Reset by ClearZombieTag.
        /// </summary>
        public static bool ActorLocked = false;

        /// <summary>
        /// -1 means no matrix role; AddPlayer compares spawn ids against it.
        /// </summary>
        public static int MatrixRoleid = -1;

        /// <summary>
        /// Only in biochem mode; a zombie tag or being on side 2 both count.
        /// </summary>
        public static bool IsZombie(int roleid)
        {
			if (IsBiochemMode)
			{
				var target = GetPlayerData(roleid);
				return target != null && (target.IsZombie || target.side == 2);
			}
			return false;
		}

		public static bool IsHeroZombie
		{
			get
			{
				return IsZombie(HeroID);
			}
		}

        
		public static bool IsHider(int roleid)
		{
			return IsHideSeek && HideSeek.Contain(roleid);
		}
		
		public static bool IsHeroHider
		{
			get
			{
				return IsHider(HeroID);
			}
		}

        /// <summary>
        /// Role id of the current PvE boss for Notify; int.MinValue when none.
        /// </summary>
        public static int MonsterBossId = int.MinValue;

		/// <summary>
		/// Hero on side 1 with a positive protection value.
		/// </summary>
		public static bool IsProtection()
		{
			PlayerData self = HeroData;
			return self != null && self.protection > 0 && self.side == 1;
		}

		public static bool IsHeroHasSkill
		{
			get
			{
				var self = GetPlayerData(HeroID);
				return self != null && self.Skill != null;
			}
		}

		/// <summary>
		/// Also true on an empty roster.
		/// </summary>
		public static bool IsNoKiller
		{
			get
			{
				foreach (var data in playerDatas.Values)
				{
					if (data.killnum > 0) return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Either the rule manager allows it for the mode or the equipment limit is 1.
		/// </summary>
		public static bool HasAutoFire
		{
			get
			{
				if (CsGameRuleMgr.instance.CanAutoFire(GameMode))
				{
					return true;
				}
				return 1 == EquipLimit;
			}
		}
		
		/// <summary>
		/// Offered only when not locked and the hero holds a melee weapon slot.
		/// </summary>
		public static bool HasLocating
		{
			get
			{
				if (LockLocating)
				{
					return false;
				}
				PlayerData data = HeroData;
				return data != null && Judger.IsMelee(data.weaponpos);
			}
		}
		
		/// <summary>
		/// Mode values 9 and 16 are locked regardless of the rule manager.
		/// </summary>
		public static bool LockLocating
		{
			get
			{
				int mode = GameMode;
				if (mode == 9 ||
				    mode == 16)
				{
					return true;
				}
				return !CsGameRuleMgr.instance.CanLocating(mode);
			}
		}

        /// <summary>
        /// Reset sets it back to true.
        /// </summary>
        public static bool FirstMonster = true;
		#endregion

		#region announcer

		/// <summary>
		/// Creates the announcer object once; later calls do nothing until DelegateAnnoucer clears
		/// the reference.
		/// </summary>
		public static void InitAnnoucer()
		{
			if (annoucerObj != null)
			{
				return;
			}
			annoucerObj = new GameObject("AnnouceObj");
			annoucerObj.AddComponent<PlayerAnnouncer>();
		}

		/// <summary>
		/// Destroys immediately and clears the reference so InitAnnoucer can recreate it.
		/// </summary>
		public static void DelegateAnnoucer()
		{
			if (annoucerObj != null)
			{
				UnityEngine.Object.DestroyImmediate(annoucerObj);
				annoucerObj = null;
			}
		}

		static GameObject annoucerObj = null;

		#endregion

		/// <summary>
		/// Default instances returned when the rule manager has no entry for the current map or
		/// level.
		/// </summary>
		static readonly Map map = new Map();
		static readonly GameRule rule = new GameRule();
		static readonly GameReward reward = new GameReward();

		public static bool isSighting = false;

		public static bool isNoOneKilled = true;
	}
}

/// <summary>
/// Deactivates its own GameObject at Awake unless the room mode is GameMode.BOMB; the mode is
/// checked only once, at Awake.
/// </summary>
public class EnableInBaopo : MonoBehaviour
{
	public void Awake()
	{
		if (CurrentRoom.instance.gamemode != GameMode.BOMB)
		{
			this.gameObject.SetActive(false);
		}
	}
}
