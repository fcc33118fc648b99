using System;
using UnityEngine;

/// <summary>
/// 八强赛前状态
/// </summary>
public class MatchState_PreFinal : MonoBehaviour
{
    public UILabel time;

    protected void OnEnable()
    {
        // The time is taken from the local clock when the panel is enabled, not from server data.
        time.text = TextPool.Get(767, Formatter.ToHourDate(DateTime.Now));

    }
}
