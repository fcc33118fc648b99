/// <summary>
/// One recharge or exchange tier.
/// </summary>
public class RechargeInfo
{
    public int id;
    public int payValue;
    public int destValue;
    public int destGift;
    public int hot;
    public int isDouble;
}
