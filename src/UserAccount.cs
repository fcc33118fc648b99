/*
 * Holds gem, honor and gold balances; Clear zeroes all three, and Change adds signed amounts to
 * each.
 */
using System;

public class UserAccount
{
    /// <summary>
    /// 钻石
    /// </summary>
    public Int32 gems = 0;
    public Int32 honors = 0;
    /// <summary>
    /// 金币
    /// </summary>
    public Int32 golds = 0;

    public void Clear()
    {
        gems = honors = golds = 0;
    }
    public void Change(int gem, int honor, int gold)
    {
        gems += gem;
        honors += honor;
        golds += gold;
    }
}
