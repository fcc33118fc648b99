/*
 * Pairs one login reward with its claim status, taken from the day counts.
 */
using UnityEngine;
using com.syvanex.data;

public class DailyPrizeGetData
{
    public LoginReward reward;
    //	1	已经领取
    //	0	可以领取
    //	-1	不可领取
    public int status = -1;

    public DailyPrizeGetData(LoginReward r, int accday, int rewardday)
    {
        reward = r;
        // With rewardday 5: day 3 gives 1, day 7 gives -1, day 5 gives 0, or 1 when accday also
        // equals 5.
        status = Mathf.Clamp(rewardday - r.day, -1, 1);
        if (status == 0 && accday == rewardday)
        {
            status = 1;
        }
    }
}
