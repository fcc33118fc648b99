/*
 * Holds the client's state for the current game room in one lazily created instance, plus static
 * fight-result data that outlives a single room. A server sync message enters through one of the
 * SetRoomInfo overloads. That call wipes the room with Clear, rebuilds the two side lists through
 * AddPlayer, and then stores the RoomInfo through SynRoomInfo. Later messages change players in
 * place through SynPlayerFlag, RemovePlayer and the buff methods. Most read-only properties derive
 * from roomInfo or from the flags it carries, and they fall back to defaults while no room is set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using com.syvanex.room;
using client;
using client.data;
using com.syvanex.data;
using com.syvanex.fight;
using UnityEngine;

public class CurrentRoom
{
    public const int SideSeat = 4; //观察者的side
    public const int PVE_Seat = 4; // pve gm无法确定好队友和敌人

    public const int Min = 2; //当前房间最少人数
    public const int Max = 8; //当前房间最多人数
    public const int Step = 2; //自由双人

    public const int Max_Hide = 12; //当前房间最多人数

    public const int Max_Slaughter = 10; //当前房间最多人数 
    public const int MaxBuffCount = 4; //带入战斗的道具个数
    /// <summary>
    /// Owner_Rank is written into owner by the rank overload of SetRoomInfo and is tested by
    /// IsRankMatch. Owner_CCup is tested by IsCCup.
    /// </summary>
    public const int Owner_Rank = -1;
    public const int Owner_CCup = -2;

    public enum GameMode { Team = 1, War }
    public enum Side { Left = 1 }

    static CurrentRoom mInstance;
    public int id;
    public static int lineid;
	public int owner;
	
	// 换人房间
	public int replaceid = -1;
	
	/// <summary>
	/// Players whose side is 1. AddPlayer, SynPlayerFlag and GetPlayers all map side 1 to this
	/// list.
	/// </summary>
	private readonly LinkedList<BattleSidePlayer> police = new LinkedList<BattleSidePlayer>();
	
    /// <summary>
    /// Players whose side is 2. GetPlayers also returns this list for any side other than 1.
    /// </summary>
    private readonly LinkedList<BattleSidePlayer> terrist = new LinkedList<BattleSidePlayer>();
    
    /// <summary>
    /// Role ids seen in this game. AddPlayer adds to it only while the room server is disconnected;
    /// otherwise isNewMember registers ids as they appear.
    /// </summary>
    private readonly HashSet<int> orgMembers = new HashSet<int>();
    /// <summary>
    /// Maps a role id to the ids of its buffs. RemoveBuff(roleid) empties a list but keeps its key.
    /// </summary>
    public readonly Dictionary<int, List<int>> buffs = new Dictionary<int, List<int>>();
    public readonly UserAccount Account = new UserAccount();
    public int randType = -1;
    /// <summary>
    /// Stores the caller's list reference itself, so later changes the caller makes to that list
    /// show up here.
    /// </summary>
    public void SynBuff(int roleid,List<int> buff)
    {
        buffs[roleid] = buff;
    }
    public List<int> GetBuff(int roleid)
    {
        List<int> buff;
        return buffs.TryGetValue(roleid, out buff) ? buff : null;
    }
    /// <summary>
    /// Creates the list on first use, so AddBuff(7, 3) on an empty map yields {7: [3]}. Duplicates
    /// are kept.
    /// </summary>
    public void AddBuff(int roleid,int buffid)
    {
        List<int> buff;
        if(!buffs.TryGetValue(roleid,out buff))
        {
            buffs[roleid] = buff = new List<int>();
        }
        buff.Add(buffid);
    }
    /// <summary>
    /// Only an existing entry is cleared and reported to FightManager; an unknown role id does
    /// nothing and sends no notification.
    /// </summary>
    public void RemoveBuff(int roleid)
    {
        List<int> buff;
        if(buffs.TryGetValue(roleid,out buff))
        {
            buff.Clear();
            FightManager.NotifyBuffs(roleid);
        }
    }
    public void RemoveBuff(int roleid, int buffid)
    {
        List<int> buff;
        if (buffs.TryGetValue(roleid, out buff))
        {
            // List.Remove drops only the first matching id, so a buff added twice stays once.
            buff.Remove(buffid);
        }
    }
    public bool ContainBuff(int roleid,int buffid)
    {
        List<int> buff;
        return buffs.TryGetValue(roleid,out buff) && buff.IndexOf(buffid) != -1;
    }
    public bool ContainBuff(int buffid)
    {
        return ContainBuff(UserManager.GetUserId(),buffid);
    }
    /// <summary>
    /// Returns the first of the user's buffs whose prop data has a nonzero isTeam. Ids with no prop
    /// data are skipped.
    /// </summary>
    public InitialProp UserTeamBuff()
    {
        List<int> buff = GetBuff(UserManager.GetUserId());
        if(buff != null)
        {
            for(int n = 0;n < buff.Count;n++)
            {
                var data = GameData.instance.GetInitialProp(buff[n]);
                if(data != null && data.isTeam != 0)
                {
                    return data;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Counts only the user's buffs whose prop data has isTeam == 0. For example, buffs [a, b, c]
    /// with a being a team prop and c having no data give 1.
    /// </summary>
    public int UserBuffCount
    {
        get
        {
            var count = 0;
            var buff = GetBuff(UserManager.GetUserId());
            if(buff != null)
            {
                for (int n = 0; n < buff.Count; n++)
                {
                    var data = GameData.instance.GetInitialProp(buff[n]);
                    if (data != null && data.isTeam == 0)
                    {
                        ++count;
                    }
                }
            }
            return count;
        }
    }
    /// <summary>
    /// Names are appended with no separator, side 1 players first and then side 2.
    /// </summary>
    public void CachePlayerNames(ref StringBuilder strCache)
    {
        foreach (BattleSidePlayer player in police)
        {
            strCache.Append(player.playerInfo.prop.name);
        }

        foreach (BattleSidePlayer player in terrist)
        {
            strCache.Append(player.playerInfo.prop.name);
        }
    }
    public RoomInfo roomInfo
    {
        get;
        private set;
    }
    public int mapid
    {
        get;
        set;
    }
    public int gamemode
    {
        // Defaults to 1 while no room is set.
        get { return roomInfo != null ? roomInfo.gamemode : 1; }
    }
    public int equiplimitid
    {
        get { return roomInfo != null ? roomInfo.equiplimitid : 0; }
    }
    public int playerLimits
    {
        get { return roomInfo != null ? roomInfo.playerlimits : 0; }
    }
    public int flags
    {
        get { return roomInfo != null ? roomInfo.flags : 0; }
    }
    
    public int levelid
    {
        get { return roomInfo != null ? roomInfo.levelid : 0; }
    }

    public bool AutoAim
    {
        get { return roomInfo != null && (roomInfo.flags & RoomInfo.FLAG_AUTOAIM) != 0; }
    }
    public bool Locked
    {
        get { return roomInfo != null && (roomInfo.flags & RoomInfo.FLAG_PASSWORD) != 0; }
    }

    public bool WatchLimit
    {
        get { return roomInfo != null && (roomInfo.flags & RoomInfo.FLAG_WATCH_LIMIT) != 0; }
    }

    public string Password
    {
        // The text concept is chosen only by whether the password flag is set.
        get { return TextPool.GetConcept(Locked ? 53 : 52);}
    }
    public string Title
    {
        // Falls back to a text concept when there is no room or the title is empty.
        get { return roomInfo == null || string.IsNullOrEmpty(roomInfo.title) ? TextPool.GetConcept(51) : roomInfo.title; }
    }

    public static ScFightResult fightResult
    {
        get;
        set;
    }

    public static ScSelfFightDetail selfFightDetail
    {
        get;
        set;
    }

    public static readonly Dictionary<int, int> equipRepairCost = new Dictionary<int, int>();
    public static ScPVEFightResult PVEFightResult { get; set; }
    public static ScPVESelfFightDetail PVESelfFightDetail { get; set; }
    public static ScEndlessPVESelfFightDetail PVEEndlessSelfDetail { get; set; }

    public static ScHideFightResult HideFightResult { get; set; }
    public static ScHideSelfFightDetail HideSelfFightDetail { get; set; }


    public static int PVE_LevelId = -1;
      

    /// <summary>
    /// Resets only the static result data and the cross-server user data. Per-room state lives on
    /// the instance and is reset by Clear or Reset.
    /// </summary>
    public static void Destroy()
    {
        fightResult = null;
        selfFightDetail = null;
        equipRepairCost.Clear();
        PVEFightResult = null;
        PVESelfFightDetail = null;
        PVEEndlessSelfDetail = null;
        PVE_LevelId = -1;

        HideFightResult = null;
        HideSelfFightDetail = null;

        UserManager.ResetCrossData();
    }

    public int selfSide { get; set; }
    public bool isMyWin
    {
        // In single modes the winner is compared by role id; otherwise fightResult.winside is
        // compared with selfSide. With no fight result it is false.
        get { return fightResult != null && (IsSingle ? UserManager.isOwner(fightResult.winrole) : fightResult.winside == selfSide); }
    }

    public static CurrentRoom instance
    {
        get { return mInstance ?? (mInstance = new CurrentRoom()); }
    }

    public static bool isInOnlineGame
    {
        get { return instance.roomInfo != null; }
    }

    public bool IsBiochemMode
    {
        get { return Judger.IsBiochemistry(gamemode); }
    }

    public bool IsSingle
    {
        get { return Judger.IsSingle(gamemode); }
    }

    public bool IsPvE
    {
        get { return Judger.IsPvE(gamemode); }
    }

    public bool IsEndless
    {
        get { return gamemode == RoomInfo.MODE_PVE_ENDLESS; }
    }

    public bool IsHideSeek
    {
        get { return gamemode == RoomInfo.MODE_HIDE; }
    }
    public bool IsLeague
    {
        // Compares the room id bits above bit 20 with a fixed value. For example, id 538968064
        // (514 << 20) gives true, and any id below 2^20 gives false.
        get { return ((id >> 20)) == 514; }
    }

    public bool IsSlaughter
    {
        get { return gamemode == RoomInfo.MODE_SLAUGHTER; }
    }
	
	public int polices {
		get { return police.Count; }
	}
	public int terrists {
		get { return terrist.Count; }
	}

    /// <summary>
    /// 这次游戏内是否第一次看到玩家
    /// </summary>
    public bool isNewMember(int roleId)
    {
        // HashSet.Add returns true only the first time an id is added, so each role reads as new
        // once per game until Clear.
        return orgMembers.Add(roleId);
    }

    /// <summary>
    /// 是否是这次游戏玩家
    /// </summary>
    public bool isMember(int roleId)
    {
        return orgMembers.Contains(roleId);
    }

    /// <summary>
    /// Clear runs first, so the message replaces all players, buffs and flags rather than merging
    /// with them. Players with no gun-parts entry get an empty PlayerGunPartsInfo. SynRoomInfo
    /// comes last, so roomInfo is null while the players are being added.
    /// </summary>
    public void SetRoomInfo(ScSyncRoomInfo scRoomInfo)
    {
        Clear();
        id = scRoomInfo.roomid;
        owner = scRoomInfo.owner;
		UserManager.UserRoomReplaceId = replaceid = scRoomInfo.replaceid;
        foreach (KeyValuePair<int, PlayerInfo> p in scRoomInfo.players)
        {
            PlayerGunPartsInfo playerGunPartsInfo;
            if (scRoomInfo.playersgunparts.TryGetValue(p.Key, out playerGunPartsInfo))
            {
                AddPlayer(p.Key, p.Value, playerGunPartsInfo);
            }
            else
            {
                AddPlayer(p.Key, p.Value, new PlayerGunPartsInfo());
            }
        }
        SynRoomInfo(scRoomInfo.roominfo);
    }

    public void SetRoomInfo(ScSyncRankRoomInfo scRoomInfo)
    {
        Clear();
        // This must follow Clear, because Clear resets owner to 0.
        owner = Owner_Rank;
        id = scRoomInfo.id;

        UserManager.UserRoomReplaceId = replaceid = -1;


        foreach (KeyValuePair<int, com.syvanex.fight.PlayerInfo> p in scRoomInfo.players)
        {
            PlayerGunPartsInfo playerGunPartsInfo;
            if (scRoomInfo.playersgunparts.TryGetValue(p.Key, out playerGunPartsInfo))
            {
                AddPlayer(p.Key, p.Value, playerGunPartsInfo);
            }
            else
            {
                AddPlayer(p.Key, p.Value, new PlayerGunPartsInfo());
            }
        }
        SynRoomInfo(scRoomInfo.roominfo);
    }

    /// <summary>
    /// roomInfo keeps a reference to the passed object, so the flag change below also alters the
    /// caller's RoomInfo. Game modes 14 and 9 always lose the auto-aim flag.
    /// </summary>
    public void SynRoomInfo(RoomInfo roominfo)
    {
        roomInfo = roominfo;
        if (roominfo.gamemode == 14 || roominfo.gamemode == 9)
        {
            roomInfo.flags &= ~RoomInfo.FLAG_AUTOAIM;
        }
        mapid = roomInfo.mapid;
    }

	public LinkedList<BattleSidePlayer> GetPlayers(int side) {
		return side == 1 ? police : terrist;
	}
    /// <summary>
    /// Sets selfSide when the role is the current user. A side other than 1 or 2 logs an error and
    /// leaves the player in neither list, though cached player data is still updated.
    /// </summary>
    public void AddPlayer(int roleid, PlayerInfo info, PlayerGunPartsInfo parts)
    {
        BattleSidePlayer newPlayer = new BattleSidePlayer { roleid = roleid, playerInfo = info, gunparts = parts };
        if (UserManager.isOwner(roleid)) selfSide = info.side;

        if (!RoomServer.Instance.IsConnected)
        {
            orgMembers.Add(roleid);
        }

        switch (info.side)
        {
            case 1:
                police.AddLast(newPlayer);
                break;
            case 2:
                terrist.AddLast(newPlayer);
                break;
            default:
                UnityEngine.Debug.LogError("No Side Info");
                break;
        }

        // Copies name, rank, icon and vip status into the shared player data cache, but only for
        // roles already in that cache.
        PlayerData data = DataPool.GetPlayerData(roleid);
        if (data != null)
        {
            data.name = newPlayer.playerInfo.prop.name;
            data.rank = newPlayer.playerInfo.prop.rank;
            data.head = newPlayer.playerInfo.prop.iconid;
            data.vip = newPlayer.playerInfo.prop.vipstatus;
        }
    }

    public void Dismiss()
    {
        Callboard.Show(347);
        WindowMgr.GoBack();
    }
    /// <summary>
    /// Buffs are cleared and notified before the lookup, so a role with a buff entry triggers a
    /// notification even when it is not in the room. Returns null when the role is in neither list.
    /// </summary>
    public BattleSidePlayer RemovePlayer(int roleid)
    {
        RemoveBuff(roleid);
        BattleSidePlayer playerToRemove = GetPlayerInPolice(roleid);
        if (playerToRemove != null)
        {
            police.Remove(playerToRemove);
            // A removed side 1 player is dropped from orgMembers before this early return.
            orgMembers.Remove(roleid);
            return playerToRemove;
        }

        playerToRemove = GetPlayerInTerrist(roleid);
        if (playerToRemove != null)
        {
            terrist.Remove(playerToRemove);
        }

        orgMembers.Remove(roleid);

        return playerToRemove;
    }

    /// <summary>
    /// Unknown role ids are ignored. A move between sides 1 and 2 swaps lists and appends the
    /// player at the end. Any other new side leaves the player in its current list but still
    /// updates playerInfo.side.
    /// </summary>
    public void SynPlayerFlag(ScSyncPlayerFlag playerFlag)
    {
        BattleSidePlayer player = GetPlayerInPolice(playerFlag.roleid);
        if (player == null)
        {
            player = GetPlayerInTerrist(playerFlag.roleid);
            if (player == null)
            {
                return;
            }
        }

        if (player.playerInfo.side == 1 && playerFlag.side == 2)
        {
            police.Remove(player);
            terrist.AddLast(player);
        }
        else if (player.playerInfo.side == 2 && playerFlag.side == 1)
        {
            terrist.Remove(player);
            police.AddLast(player);
        }

        player.playerInfo.flags = playerFlag.flags;
        player.playerInfo.side = playerFlag.side;
        if (UserManager.isOwner(playerFlag.roleid)) selfSide = playerFlag.side;
    }

    /// <summary>
    /// Goes through RemovePlayer, so a kicked player's buffs are also cleared and notified.
    /// </summary>
    public void Kickout(int roleid)
    {
        RemovePlayer(roleid);
    }

    /// <summary>
    /// Searches side 1 first, so a role present in both lists resolves to its side 1 entry.
    /// </summary>
    public BattleSidePlayer getUserInfo(int roleid)
    {
        BattleSidePlayer player = GetPlayerInPolice(roleid);
        if (player != null)
        {
            return player;
        }

        player = GetPlayerInTerrist(roleid);
        return player;
    }
    public int GetPlayerServerId(int roleid)
    {
        BattleSidePlayer player = getUserInfo(roleid);
        // Returns -1 when the role is not in the room.
        return player != null ? player.playerInfo.serverid : -1;
    }
    
    private BattleSidePlayer GetPlayerInTerrist(int roleid)
    {
        foreach (BattleSidePlayer player in terrist)
        {
            if (player.roleid == roleid)
                return player;
        }
        return null;
    }
    public BattleSidePlayer GetPlayerInPolice(int roleid)
    {
        foreach (BattleSidePlayer player in police)
        {
            if (player.roleid == roleid)
                return player;
        }
        return null;
    }

    public bool canInvited(int roleid)
    {
        BattleSidePlayer player = getUserInfo(roleid);
        return player != null && (player.playerInfo.flags & PlayerInfo.INVITEBLE) > 0;
    }

    public bool CanInvited(int roleid)
    {
        BattleSidePlayer userInfo = getUserInfo(roleid);
        return userInfo != null && (userInfo.playerInfo.flags & PlayerInfo.INVITEBLE) > 0;
    }

    /// <summary>
    /// Does not reset id, mapid or selfSide; those keep their last values until the next sync
    /// overwrites them.
    /// </summary>
    public void Clear()
    {
        owner = 0;
        police.Clear();
        terrist.Clear();

        orgMembers.Clear();
        roomInfo = null;

        buffs.Clear();
        Account.Clear();

        randType = -1;
        replaceid = -1;
    }
    public bool isOwner(int rolied)
    {
        return owner == rolied;
    }

    public bool IsOwner
    {
        get { return UserManager.GetUserId() == owner; }
    }

    public bool IsReady
    {
        get { return isReady(UserManager.GetUserId()); }
    }

    /// <summary>
    /// 观战者
    /// </summary>
    public bool isObserver
    {
        // True whenever the current user is in neither side list, including when no room is set.
        get { return getUserInfo(UserManager.GetUserId()) == null; }
    }

    public bool isReady(PlayerInfo player)
    {
        // Counts a player as ready when either READY or INGAME is set.
        return (player.flags & (PlayerInfo.READY | PlayerInfo.INGAME)) != 0;
    }

    public bool isReady(int roleid)
    {
        BattleSidePlayer userInfo = getUserInfo(roleid);
        return userInfo != null && isReady(userInfo.playerInfo);
    }

    public bool isBlackMode
    {
        get
        {
            if (roomInfo == null) return false;
            return roomInfo.gamemode == 9;
        }

    }

    public bool isPropMode
    {
        get
        {
            if (roomInfo == null) return false;
            return roomInfo.gamemode == RoomInfo.MODE_PROPS;
        }

    }

    public bool isBalance
    {
        get { return (flags & RoomInfo.FLAG_AUTOBANLENCED) != 0; }
    }

    public bool isJoinable
    {
        get { return (flags & RoomInfo.FLAG_JOINABLE_WHILE_PLAYING) != 0; }
    }

    public bool isAutioAim
    {
        get { return (flags & RoomInfo.FLAG_AUTOAIM) != 0; }
    }

    public bool isIndependent
    {
        get { return (flags & RoomInfo.FLAG_PVEINDEPENDDENCE) != 0; }
    }

    public bool isExist(int roleid)
    {
        BattleSidePlayer playerInRoom = GetPlayerInPolice(roleid);
        if (playerInRoom != null)
        {
            return true;
        }

        playerInRoom = GetPlayerInTerrist(roleid);
        return playerInRoom != null;
    }

    public int getUserSize()
    {
        // Counts only the players in the two side lists; players with an unknown side were never
        // stored.
        return police.Count + terrist.Count;
    }

    public int MaxSideMemebers
    {
        // For example, 3 players on side 1 and 5 on side 2 give 5.
        get { return Mathf.Max(police.Count, terrist.Count); }
    }

    public bool IsCanJoinWhenPlaying()
    {
        // Unlike isJoinable, this reads roomInfo directly, so roomInfo must be set before calling
        // it.
        return (RoomInfo.FLAG_JOINABLE_WHILE_PLAYING & roomInfo.flags) > 0;
    }


    public bool IsMatchable
    {
        get
        {
            // True only when both sides have at least one player.
            if (police.Count > 0 && terrist.Count > 0)
            {
                return true;
            }
            return false;
        }
    }

    public bool IsRankMatch
    {
        get { return owner == Owner_Rank && RankManager.IsMatch; }
    }

    public bool IsCCup
    {
        get { return owner == Owner_CCup; }
    }


    /// <summary>
    /// Only the READY flag counts here, not INGAME. The excepted role is skipped, and an empty room
    /// returns true.
    /// </summary>
    public bool IsReadyExcept(int except)
    {
        foreach (BattleSidePlayer player in police)
        {
            if (except != player.roleid && (player.playerInfo.flags & PlayerInfo.READY) == 0)
            {
                return false;
            }
        }

        foreach (BattleSidePlayer player in terrist)
        {
            if (except != player.roleid && (player.playerInfo.flags & PlayerInfo.READY) == 0)
            {
                return false;
            }
        }

        return true;
    }

    public bool IsFull
    {
        // Uses exact equality with the player limit. With no room and no players, 0 == 0 gives
        // true.
        get { return playerLimits == getUserSize(); }
    }

    public static int ReverseSide(int side)
    {
        // The observer side stays 4, 1 becomes 2, and any other value becomes 1; for example, 2
        // and 3 both give 1.
        return side == SideSeat ? SideSeat : side == 1 ? 2 : 1;
    }

    /// <summary>
    /// Replaces the instance outright instead of calling Clear, so code holding the old instance
    /// keeps its stale data. It also clears the rank player list.
    /// </summary>
    public static void Reset()
    {
        mInstance = new CurrentRoom();
        RankManager.rankplayers.Clear();
    }
     
}
