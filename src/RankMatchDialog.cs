/*
 * A waiting dialog shown during ranked matchmaking. Match stores the match type and loads the
 * dialog. OnEnable resets the timer, fills the labels for that type, starts UpdateTime and
 * subscribes to the rank info and team sync events, which OnDisable removes. UpdateTime counts up
 * one second at a time, asks the server for queue info and shows the elapsed time, giving up at
 * 200 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RankMatchDialog : Dialog
{
    public UILabel timeCount;

    private int currentTime = 0;

    public UILabel fightCount;

    public UILabel readyCount;

    public UILabel averageTime;

    public UILabel score;

    public UILabel wins;

    public UILabel title;

    public UILabel note;

    /// <summary>
    /// Static, so the type stored by Match is still there when the loaded dialog's OnEnable reads
    /// it.
    /// </summary>
    private static int type = 0;

    public static void Match(int t)
    {
        type = t;
        DialogMgr.Load("RankMatch");
    }

    public override void OnEnable()
    {
        base.OnEnable();
        currentTime = 0;
        StartCoroutine(UpdateTime());
        RankManager.onRankInfo += onRankInfo;
        RankManager.onSynRankTeamInfo += onRankingChanged;

        averageTime.text = TextPool.Get(195, "--:--");
        readyCount.text = TextPool.Get(194, "-");
        fightCount.text = TextPool.Get(193, "-");

        // Type 0 blanks the score and wins labels; types 1 and 2 fill them. Any other value leaves
        // every label in this switch unchanged.
        switch (type)
        {
            case 0:
                score.text = string.Empty;
                wins.text = string.Empty;
                title.text = TextPool.Get(569);
                note.text = TextPool.Get(571);
                break;
            case 1:
            case 2:
                score.text = TextPool.Get(565, FightManager.MatchPoint);
                wins.text = TextPool.Get(566, FightManager.Wins);
                title.text = TextPool.Get(570);
                note.text = TextPool.Get(572);
                break;
        }
    }

    /// <summary>
    /// A team sync from the rank manager closes the dialog.
    /// </summary>
    void onRankingChanged()
    {
        DialogMgr.Hide(this);
    }

    /// <summary>
    /// One info request goes out at the top of every loop. When the count is a multiple of 4, a
    /// second request is sent after the label update, so at 4, 8 and so on two go out back to back.
    /// </summary>
    private IEnumerator UpdateTime()
    {
        while (enabled)
        {
            Request();

            yield return new WaitForSeconds(1f);
            ++currentTime;
            // At 200 seconds TimeOut sends the ready message and shows a notice. Because it
            // returns true, the coroutine ends and the reset below is not reached.
            if (currentTime == 200)
            {
                if (TimeOut()) yield break;
                currentTime = 0;
            }
            
            timeCount.text = CalendarUtil.timeToString(currentTime);

            if (currentTime % 4 == 0)
            {
                Request();
            }
        }
    }

    /// <summary>
    /// The dialog closes at once only when no rank players remain; otherwise it stays open after
    /// the cancel message is sent.
    /// </summary>
    public void onCancel()
    {
        Cancel();
        if (RankManager.rankplayers.Count < 1)
        {
            DialogMgr.Hide(this);
        }
    }

    void onRankInfo(com.syvanex.fight.ScRankInfo rankInfo)
    {
        averageTime.text = TextPool.Get(195, CalendarUtil.timeToString(rankInfo.waittime));
        readyCount.text = TextPool.Get(194, rankInfo.readynum);
        fightCount.text = TextPool.Get(193, rankInfo.fightnum);
    }

    private void Request()
    {
        GsServer.Instance.Send(new com.syvanex.fight.CsRankInfo());
    }

    private bool TimeOut()
    {
        GsServer.Instance.Send(new com.syvanex.fight.CsRankReady(1, type));
        Callboard.Show(196);
        return true;
    }

    private void Cancel()
    {
        // The owner sends the same ready message that TimeOut sends; every other player sends a
        // quit.
        if (RankManager.isOwner())
        {
           GsServer.Instance.Send(new com.syvanex.fight.CsRankReady(1, type));
        }
        else
        {
            GsServer.Instance.Send(new com.syvanex.fight.CsRankQuit());            
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();
        currentTime = 0;
        timeCount.text = string.Empty;
        RankManager.onRankInfo -= onRankInfo;
        RankManager.onSynRankTeamInfo -= onRankingChanged;
    }
}
