using UnityEngine;
using client;
using com.syvanex.data;

/// <summary>
/// Local server of the robot mode. It runs the FightServer rules with the kill and round targets
/// of the chosen game rule; a robot level (AILevel) also scales the kill target (in
/// DataPool.WinKillCount), the damage the hero takes and the relive wait, all in percent.
/// </summary>
public class OfflineServer : FightServer
{
    /// <summary>
    /// Time the robot fight began (the server is added when its level has loaded); the battle time
    /// of the result counts from here.
    /// </summary>
    public static float StartTime { get; private set; }

    protected override void Awake()
    {
        base.Awake();
        StartTime = Time.time;
    }

    protected override int RebornTime
    {
        get { return AILevel == null ? base.RebornTime : base.RebornTime * AILevel.rebornTimeRatio / 100; }
    }

    public override int WinKillCount { get { return DataPool.WinKillCount; } }
    public override int WinRoundCount { get { return DataPool.WinRoundCount; } }

    public override float DamageRate
    {
        get { return AILevel == null ? 1f : AILevel.damageRatio * 0.01f; }
    }

    /// <summary>
    /// The chosen robot level, or null in a custom fight.
    /// </summary>
    static AILevel AILevel
    {
        get { return RobotConfigs.Instance.GetAILevel(RobotLevelData.LevelID); }
    }
}
