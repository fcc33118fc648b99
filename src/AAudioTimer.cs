/*
 * Bomb-mode countdown audio: Awake enables it only in GameMode.BOMB and takes startTime from the
 * rule's blast time, and the due and tick checks also require Status.BombPlanted.
 */
using UnityEngine;
using com.syvanex.data;

public class AAudioTimer : TimeAudio
{
    protected override bool IsDueTime
    {
        get { return base.IsDueTime && Status.BombPlanted; }
    }

    protected override bool InTickTime
    {
        get { return base.InTickTime && Status.BombPlanted; }
    }

    protected override void Awake()
    {
        base.Awake();
        enabled = client.DataPool.GameMode == GameMode.BOMB;
        if (enabled)
        {
            startTime = client.DataPool.CurrentGameRule.boomBlastTime;
        }
    }
}
