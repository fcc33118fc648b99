public enum BattleType
{
    /// <summary>
    /// Values count from 0 in declaration order. BattleRewardPanel compares the number, so None (0)
    /// is the type that shows the tier score, and reordering changes that.
    /// </summary>
    None,
    Rank,
    Room,
    Robot,
    Range,
    CCup,
    Custom,
    Green,
}
