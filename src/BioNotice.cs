/*
 * Shows biochemistry-mode notices through the NoticeControl base and receives them through
 * BattleEvent.NoticeBio while enabled. It hides its background sprite at start, on clear and
 * outside that mode.
 */
using com.syvanex.data;
using client;
using UnityEngine;

public class BioNotice : NoticeControl
{
    GameObject backGround;
    public void Awake()
    {
        backGround = transform.FindChild("Sprite").gameObject;
        backGround.SetActive(false);
    }
    protected override void OnEnable()
    {
        base.OnEnable();
        BattleEvent.NoticeBio = OnMessage;

        int mode = client.DataPool.GameMode;
        if (Judger.IsBiochemistry(mode))
        {
            // Time left beyond roundTime. For example, RoundRemainTime 190, roundTime 180 and
            // infectTime 20 give 10, so notice 584 is shown at once with 10. A late-enabled view
            // therefore still gets it.
            int time = Status.RoundRemainTime - client.DataPool.CurrentGameRule.roundTime;

            if (0 < time && time <= client.DataPool.CurrentGameRule.infectTime)
            {
                OnMessage(584, time);
            }
        }
        else
        {
            backGround.SetActive(false);
        }
    }

    protected override void Clear()
    {
        base.Clear();
        backGround.SetActive(false);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        BattleEvent.NoticeBio = null;
    }

}
