/*
 * Holds robot-match state in static fields. RobotData pairs a robot's role id, prototype and side
 * with its config description. RobotLevelData records the chosen level, turns match records into
 * PlayerResult entries, reports the hero's result to the game server and stores the reward that
 * comes back, logging it to TalkingData and starting the reward screen. Grade maps kills and
 * deaths to a result code.
 */
using System;
using System.Collections.Generic;
using com.syvanex.user;
using com.syvanex.data;


public sealed class RobotData
{
    public int roleid;
    public int prototype;
    public int side;

	/// <summary>
	/// The description is looked up once here; name and level read from it afterwards.
	/// </summary>
	public RobotData(int roleid, int prototype, int side)
	{
        this.roleid = roleid;
        this.prototype = prototype;
        this.side = side;

        robotDesc = RobotConfigs.Instance.GetRobotDesc(prototype);
	}

    public string name { get { return robotDesc.name; } }

    public int level { get { return robotDesc.level; } }

    public RobotDesc robotDesc { get; private set; }
}

public sealed class RobotLevelData
{
    public const int CustomID = 0;

    /// <summary>
    /// Starts at -1, which does not equal CustomID, so IsCustomID is false until a level is
    /// selected.
    /// </summary>
    public static int LevelID = -1;

    public static int OpenID = 0;

    public static int RewardID = 0;
    public static int Score = 0;
    public static int Gold = 0;
    public static int Honor = 0;
    public static int Gem = 0;
    public static int Exp = 0;

    public static readonly List<PlayerResult> Results = new List<PlayerResult>();

    public static bool IsCustomID { get { return CustomID == LevelID; } }

    /// <summary>
    /// Choosing a level also drops the results of the previous match.
    /// </summary>
    public static void SelectLevel(int id)
    {
        LevelID = id;
        Results.Clear();
    }

    /// <summary>
    /// Logs the reward as string values and copies it into the static fields, storing bloodgem as
    /// Honor. A separate exp event is sent only when exp is positive. The fight server is stopped
    /// and the reward shown with argument 3 only once AGreenGuider.IsDone is true.
    /// </summary>
    public static void RobotLevelReward(ScRobotLevelReward reward)
    {
        var talk = "robot";
        var dataDic = new Dictionary<string, object>();

        dataDic.Add("passLevel", reward.levelid.ToString());
        dataDic.Add("score", reward.score.ToString());
        dataDic.Add("exp", reward.exp.ToString());
        dataDic.Add("bloodgem", reward.bloodgem.ToString());
        dataDic.Add("gold", reward.gold.ToString());


        TalkingDataGA.OnEvent(talk, dataDic);

        if (reward.exp > 0)
        {
            var expTalk = "addExp";
            dataDic = new Dictionary<string, object>();
            dataDic.Add("robot", reward.exp.ToString());

            TalkingDataGA.OnEvent(expTalk, dataDic);
        }

        RewardID = reward.levelid;
        Score = reward.score;
        Gold = reward.gold;
        Honor = reward.bloodgem;
        Gem = reward.gem;
        Exp = reward.exp;

        if (AGreenGuider.IsDone)
        {
            if (FightServer.Instance != null) FightServer.Instance.Stop();

            if (Level.Instance != null)
            {
                BattleManager.Type = BattleType.Robot;
                Level.Instance.DelayReward(3);
            }
        }
    }

    /// <summary>
    /// Same end-of-fight steps as the reward path, with argument 0 and no guide check.
    /// </summary>
    public static void GuideReward()
    {
        if (FightServer.Instance != null) FightServer.Instance.Stop();

        if (Level.Instance != null)
        {
            BattleManager.Type = BattleType.Robot;
            Level.Instance.DelayReward(0);
        }
    }

    public static int GameMode { get; private set; }
    public static int WinSide { get; private set; }
    public static bool IsMyWin { get; private set; }

    /// <summary>
    /// UserResult is cleared first so an earlier match's hero is not reused; if several records
    /// belong to the hero, the last one wins. The result is sent only in robot mode with a hero
    /// found, and the elapsed time is truncated to whole seconds.
    /// </summary>
    public static void RobotResult(int mode, Dictionary<int, PlayerRecord> playerRecords, bool myWin, int winside)
    {
        GameMode = mode;
        WinSide = winside;
        IsMyWin = myWin;

        UserResult = null;
        Results.Clear();
        
        foreach (PlayerRecord record in playerRecords.Values)
        {
            PlayerResult result = PlayerResult.From(record);
            Results.Add(result);

            if (client.DataPool.IsHero(record.roleid))
            {
                UserResult = result;
            }
        }

        // The robot mode reports the hero's result; the game server answers with ScRobotLevelReward.
        if (UserResult != null && Status.mode == OfflineEvents.RobotMode)
            GsServer.Instance.Send(new CsRobotLevelResult(myWin ? 1 : 0, UserResult.score, LevelID, UserResult.kills, 0, UserResult.deads,
                (int)(UnityEngine.Time.time - OfflineServer.StartTime), client.data.ExtraData.diamond, UserResult.side));
    }

    public static PlayerResult UserResult { get; private set; }

    /// <summary>
    /// Checks run from strictest to loosest, and the death limit is a tenth of kills truncated: 30
    /// kills with 3 deaths gives 304, 25 kills with 2 deaths gives 306, and fewer than 20 kills
    /// gives -1.
    /// </summary>
    public static int Grade(PlayerResult result)
    {
        if (result.kills >= 30 && result.deads <= 0) return 303;
        if (result.kills >= 30 && result.deads <= (int)(result.kills * 0.1f)) return 304;
        if (result.kills >= 20 && result.deads <= 0) return 305;
        if (result.kills >= 20 && result.deads <= (int)(result.kills * 0.1f)) return 306;
        return -1;
    }
}

public class PlayerResult
{
    public int roleid;
    public string name;
    public int head;
    public int rank;
    public int score;
    public int kills;
    public int deads;
    public int side;
    public int stars;

    /// <summary>
    /// Copies each record field one to one into a new PlayerResult.
    /// </summary>
    public static PlayerResult From(PlayerRecord record)
    {
        PlayerResult result = new PlayerResult();
        result.roleid = record.roleid;
        result.name = record.name;
        result.head = record.head;
        result.rank = record.rank;
        result.kills = record.kills;
        result.deads = record.deads;
        result.score = record.score;
        result.side = record.side;
        result.stars = record.stars;

        return result;
    }
}
