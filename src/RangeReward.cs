/// <summary>
/// Result of a shooting-range run: the score, the reward tiers reached and the next goal.
/// </summary>
public class RangeReward
{
    public int score;
    public int levelfrom;
    public int levelto;
    public int nextgoal;
}
