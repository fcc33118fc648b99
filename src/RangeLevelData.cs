using com.syvanex.user;

/// <summary>
/// The server's answer to a shooting-range run (user.CsRangeResult): the score, the reward tiers
/// reached and the next goal, shown by ScoreDialog once the range level has closed.
/// </summary>
public static class RangeLevelData
{
    public static RangeReward Reward = new RangeReward();

    /// <summary>
    /// Keeps the result and closes the range level after RangeServer.EndToQuit seconds.
    /// </summary>
    public static void RangeResult(ScRangeResult result)
    {
        RangeReward reward = new RangeReward();
        reward.score = result.score;
        reward.levelfrom = result.levelfrom;
        reward.levelto = result.levelto;
        reward.nextgoal = result.nextgoal;
        Reward = reward;

        FireRange.rewardFrom = result.levelfrom;
        FireRange.rewardTo = result.levelto;

        if (Level.Instance != null)
        {
            BattleManager.Type = BattleType.Range;
            Level.Instance.DelayReward(RangeServer.EndToQuit);
        }
    }
}
