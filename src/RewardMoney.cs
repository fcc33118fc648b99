/// <summary>
/// Rewards of a finished task.
/// </summary>
public class RewardMoney
{
    public int gem;
    public int honor;
    public int gold;
    public int exp;
    public int point;
}
