/*
 * Keeps per-user, per-server counters and chat block settings in PlayerPrefs, with every key
 * prefixed by Identity's server id and user id. Response records that the server answered. It also
 * zeroes the daily counters when the stored date differs from today's local date, then drops the
 * cached block values. The block properties and RoleShowSelect cache their value in a static
 * field, where -1 means not yet read. The other properties hit PlayerPrefs on every access.
 */
using System;
using System.Text;
using UnityEngine;

public class UserPrompts {
    /// <summary>
    /// ServerResponsed stays false until the next Response.
    /// </summary>
    public static void Initialize() {
        ServerResponsed = false;
    }

    public static void Response(com.syvanex.openau.ServerIDResponse response) {
        ServerResponsed = true;

        // TodayDate holds yyyy-MM-dd from the local clock. On the first response of a new day the
        // daily counters and notice counts return to 0, while EnhanceCounts and EquipCounts keep
        // accumulating.
        String today = TodayDate;
        String now = DateTime.Now.ToString("yyyy-MM-dd");
        if (!now.Equals(today)) {
            TodayDate = now;
            TodayWins = 0;
            TodayLoses = 0;
            TodayEnhances = 0;
            TodayEquips = 0;
            TodayDiscounts = 0;

            TimeLimitNotices = 0;
            HongBaoNotices = 0;
        }

        TimeLimit.TryNotice();

        // The next block read then loads under the current server and user keys.
        ClearBlocks();
    }

    public static bool ServerResponsed { get; private set; }

    public static String TodayDate {
        get { return PlayerPrefs.GetString(Identity("TodayDate"), String.Empty); }
        set { PlayerPrefs.SetString(Identity("TodayDate"), value); }
    }
    public static int TodayWins {
        get { return PlayerPrefs.GetInt(Identity("TodayWins"), 0); }
        set { PlayerPrefs.SetInt(Identity("TodayWins"), value); }
    }
    public static int TodayLoses {
        get { return PlayerPrefs.GetInt(Identity("TodayLoses"), 0); }
        set { PlayerPrefs.SetInt(Identity("TodayLoses"), value); }
    }
    public static int TodayEnhances {
        get { return PlayerPrefs.GetInt(Identity("TodayEnhances"), 0); }
        set { PlayerPrefs.SetInt(Identity("TodayEnhances"), value); }
    }
    public static int EnhanceCounts {
        get { return PlayerPrefs.GetInt(Identity("EnhanceCounts"), 0); }
        set { PlayerPrefs.SetInt(Identity("EnhanceCounts"), value); }
    }
    public static int TodayEquips {
        get { return PlayerPrefs.GetInt(Identity("TodayEquips"), 0); }
        set { PlayerPrefs.SetInt(Identity("TodayEquips"), value); }
    }
    public static int EquipCounts {
        get { return PlayerPrefs.GetInt(Identity("EquipCounts"), 0); }
        set { PlayerPrefs.SetInt(Identity("EquipCounts"), value); }
    }
    public static int TodayDiscounts {
        get { return PlayerPrefs.GetInt(Identity("TodayDiscounts"), 0); }
        set { PlayerPrefs.SetInt(Identity("TodayDiscounts"), value); }
    }

    public static int TimeLimitNotices {
        get { return PlayerPrefs.GetInt(Identity("TimeLimitNotices"), 0); }
        set { PlayerPrefs.SetInt(Identity("TimeLimitNotices"), value); }
    }
    public static int HongBaoNotices {
        get { return PlayerPrefs.GetInt(Identity("HongBaoNotices"), 0); }
        set { PlayerPrefs.SetInt(Identity("HongBaoNotices"), value); }
    }

    /// <summary>
    /// Only forgets cached values; the stored settings stay and are reread on the next access.
    /// </summary>
    static void ClearBlocks() {
        s_WorldBlock = s_WorldBlock_Vip = s_WorldBlock_Rank = -1;
        s_ClanBlock = -1;
        s_WhisperBlock = s_WhisperBlock_Vip = s_WhisperBlock_Rank = -1;
    }

    /// <summary>
    /// Also deletes the stored keys, so each block property reads 0 afterwards.
    /// </summary>
    public static void ResetBlocks() {
        ClearBlocks();

        PlayerPrefs.DeleteKey(Identity("WorldBlock"));
        PlayerPrefs.DeleteKey(Identity("WorldBlock_VIP"));
        PlayerPrefs.DeleteKey(Identity("WorldBlock_Rank"));

        PlayerPrefs.DeleteKey(Identity("ClanBlock"));

        PlayerPrefs.DeleteKey(Identity("WhisperBlock"));
        PlayerPrefs.DeleteKey(Identity("WhisperBlock_VIP"));
        PlayerPrefs.DeleteKey(Identity("WhisperBlock_Rank"));
    }

    /// <summary>
    /// -1 means not loaded, and PlayerPrefs returns 0 for a missing key. A stored -1 is reread from
    /// PlayerPrefs on every get.
    /// </summary>
    static int s_WorldBlock = -1;
    public static int WorldBlock {
        get {
            if (s_WorldBlock == -1) // 你丫居然取出来 0
                s_WorldBlock = PlayerPrefs.GetInt(Identity("WorldBlock"), 0);
            return s_WorldBlock;
        }
        set {
            // Updates the cache and the stored value together, so later gets need no PlayerPrefs
            // read.
            PlayerPrefs.SetInt(Identity("WorldBlock"), s_WorldBlock = value);
        }
    }

    static int s_WorldBlock_Vip = -1;
    public static int WorldBlock_VIP {
        get {
            if (s_WorldBlock_Vip == -1)
                s_WorldBlock_Vip = PlayerPrefs.GetInt(Identity("WorldBlock_VIP"), 0);
            return s_WorldBlock_Vip;
        }
        set {
            PlayerPrefs.SetInt(Identity("WorldBlock_VIP"), s_WorldBlock_Vip = value);
        }
    }

    static int s_WorldBlock_Rank = -1;
    public static int WorldBlock_Rank {
        get {
            if (s_WorldBlock_Rank == -1)
                s_WorldBlock_Rank = PlayerPrefs.GetInt(Identity("WorldBlock_Rank"), 0);
            return s_WorldBlock_Rank;
        }
        set {
            PlayerPrefs.SetInt(Identity("WorldBlock_Rank"), s_WorldBlock_Rank = value);
        }
    }

    static int s_ClanBlock = -1;
    public static int ClanBlock {
        get {
            if (s_ClanBlock == -1)
                s_ClanBlock = PlayerPrefs.GetInt(Identity("ClanBlock"), 0);
            return s_ClanBlock;
        }
        set {
            PlayerPrefs.SetInt(Identity("ClanBlock"), s_ClanBlock = value);
        }
    }

    static int s_WhisperBlock = -1;
    public static int WhisperBlock {
        get {
            if (s_WhisperBlock == -1)
                s_WhisperBlock = PlayerPrefs.GetInt(Identity("WhisperBlock"), 0);
            return s_WhisperBlock;
        }
        set {
            PlayerPrefs.SetInt(Identity("WhisperBlock"), s_WhisperBlock = value);
        }
    }

    static int s_WhisperBlock_Vip = -1;
    public static int WhisperBlock_VIP {
        get {
            if (s_WhisperBlock_Vip == -1)
                s_WhisperBlock_Vip = PlayerPrefs.GetInt(Identity("WhisperBlock_VIP"), 0);
            return s_WhisperBlock_Vip;
        }
        set {
            PlayerPrefs.SetInt(Identity("WhisperBlock_VIP"), s_WhisperBlock_Vip = value);
        }
    }

    static int s_WhisperBlock_Rank = -1;
    public static int WhisperBlock_Rank {
        get {
            if (s_WhisperBlock_Rank == -1)
                s_WhisperBlock_Rank = PlayerPrefs.GetInt(Identity("WhisperBlock_Rank"), 0);
			return s_WhisperBlock_Rank;
        }
        set {
            PlayerPrefs.SetInt(Identity("WhisperBlock_Rank"), s_WhisperBlock_Rank = value);
        }
    }

	/// <summary>
	/// The key depends on the current server and user, so a property maps to other keys after
	/// switching either. Example: server 3, user 42 and TodayWins give 3_42_TodayWins.
	/// </summary>
	static string Identity(string key) {
		StringBuilder sb = new StringBuilder();
		sb.Append(GsServer.Instance.serverId).Append("_");
		sb.Append(UserManager.GetUserId()).Append("_").Append(key);
		return sb.ToString();
    }

    /// <summary>
    /// Any negative cache counts as not loaded here. ClearBlocks does not reset it, so it keeps the
    /// value read under the earlier server and user.
    /// </summary>
    static int s_RoleShowSelect = -1;
    public static int RoleShowSelect {
        get {
            int ret;
            if (s_RoleShowSelect >= 0) {
                ret = s_RoleShowSelect;
            } else {
                ret = PlayerPrefs.GetInt(Identity("RoleShowSelect"), 0);
                s_RoleShowSelect = ret;
            }
            return ret;
        }
        set {
            PlayerPrefs.SetInt(Identity("RoleShowSelect"), s_RoleShowSelect = value);
        }
    }
}
