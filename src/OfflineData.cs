using System.Collections.Generic;
using System.Text;
using client;

/// <summary>
/// State of the offline fight (robot mode, shooting range, tutorial). The hero always has role id
/// 10000 offline (DataPool.HeroID); robots take the ids after it. Map, mode and equipment limit
/// outlive Reset, so the offline room shows the last choice again.
/// </summary>
public static class OfflineData
{
    public const int FirstRobotID = 10001;

    public static int MapID = 1;
    public static int GameMode = 1;
    public static int EquipLimit = 0;
    public static bool IsAutoAim = true;

    public static int UserSide = 1;
    /// <summary>
    /// Equip group and actor chosen in the fight; -1 means the defaults of EquipManager.
    /// </summary>
    public static int UserEquipId = -1;
    public static int UserModelId = -1;

    public static readonly Dictionary<int, RobotData> robots = new Dictionary<int, RobotData>();

    static int nextRobotID = FirstRobotID;

    /// <summary>
    /// The game rule of the chosen map and mode, or -1 when the map has no rule.
    /// </summary>
    public static int LevelID
    {
        get { return CsGameRuleMgr.instance.GetGameRuleIdByMap(MapID, GameMode); }
    }

    /// <summary>
    /// The hero and every robot.
    /// </summary>
    public static int PlayerCount
    {
        get { return robots.Count + 1; }
    }

    public static RobotData AddRobot(int prototype, int side)
    {
        RobotData robot = new RobotData(nextRobotID++, prototype, side);
        robots.Add(robot.roleid, robot);
        return robot;
    }

    public static RobotData GetRobot(int roleid)
    {
        RobotData robot;
        return robots.TryGetValue(roleid, out robot) ? robot : null;
    }

    public static void RemoveRobot(int roleid)
    {
        robots.Remove(roleid);
    }

    public static bool IsRobot(int roleid)
    {
        return robots.ContainsKey(roleid);
    }

    /// <summary>
    /// Side 1 role ids, the hero first when he is on side 1.
    /// </summary>
    public static List<int> GetPolices()
    {
        return GetSide(1);
    }

    /// <summary>
    /// Side 2 role ids, the hero first when he is on side 2.
    /// </summary>
    public static List<int> GetTerrists()
    {
        return GetSide(2);
    }

    static List<int> GetSide(int side)
    {
        List<int> ids = new List<int>();
        if (UserSide == side) ids.Add(DataPool.HeroID);
        foreach (RobotData robot in robots.Values)
        {
            if (robot.side == side) ids.Add(robot.roleid);
        }
        return ids;
    }

    public static void CacheRobotNames(ref StringBuilder sb)
    {
        foreach (RobotData robot in robots.Values)
        {
            sb.Append(robot.name);
        }
    }

    /// <summary>
    /// Drops the robots and the fight choices; map, mode, limit and auto aim stay.
    /// </summary>
    public static void Reset()
    {
        robots.Clear();
        nextRobotID = FirstRobotID;
        UserSide = 1;
        UserEquipId = -1;
        UserModelId = -1;
    }
}
