/*
 * Drives a scripted guided fight in place of a normal offline round. Guide events from
 * AGreenGuider advance a step id. Each step can show panel hints, spawn enemy robots at fixed
 * negative spawn ids, or make the first rebel escape. The overridden timings turn off respawn and
 * spawn protection. The result marks the guided fight finished and queues a reward, without
 * calling the base result.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using client;
using com.syvanex.user;
using com.syvanex.gclient;

public class GreenServer : FightServer
{
    RobotData firstRebel =null;   

    /// <summary>
    /// InvincibleTime -1 makes Invincible clear protection immediately. Together with no relive and
    /// a -1 respawn time, this means every spawn is unprotected and final.
    /// </summary>
    protected override int RoundTime { get { return int.MaxValue; } }
    protected override int RebornTime { get { return -1; } }
    protected override int InvincibleTime { get { return -1; } }
    protected override bool HasRelive { get { return false; } }
    public override int WinKillCount { get { return 6; } }
    public override int WinRoundCount { get { return 1; } }

    #region IApplyResult

    public override void Result(int winside)
    {
        UserManager.isGreenFightFinished = true;
        BattleManager.Type = BattleType.Green;

        Level.Instance.DelayReward(3);

        TalkingDataGA.OnEvent("greenFightFinish", "true");
    }

    #endregion

    /// <summary>
    /// The base OnEnable is not called. The guide events are subscribed here and unsubscribed in
    /// OnDisable, which also marks the guide done before the base reset runs.
    /// </summary>
    protected override void OnEnable()
    {
        AGreenGuider.TaskCompleted += TaskCompleted;
        AGreenGuider.TaskReceived += TaskReceived;
    }

    protected override void OnDisable()
    {
        AGreenGuider.TaskCompleted -= TaskCompleted;
        AGreenGuider.TaskReceived -= TaskReceived;

        AGreenGuider.Done();

        base.OnDisable();
    }

    /// <summary>
    /// Spawns only the hero at spawn id -100. The enemies from AGreenArgs are only registered as
    /// side-2 robots here; BornMassRobot spawns them later. The first guide step is shown once the
    /// panel exists.
    /// </summary>
    protected override IEnumerator StartRound(bool update)
    {
        BornHero(DataPool.HeroID, -100);


        yield return 0;

        int[] enemys = AGreenArgs.Instance.enemys;
        for (int i = 0; i < enemys.Length; i++)
        {
            OfflineData.AddRobot(enemys[i], 2);
        }

        while (GreenPanel.Instance == null)
        {
            yield return new WaitForFixedUpdate();
        }
        GreenPanel.Instance.Show(++AGreenGuider.CurrentID);
    }

    /// <summary>
    /// Reads the step id before NextGuide changes it. The finished step's actions run immediately,
    /// and the next step follows after a delay.
    /// </summary>
    void TaskCompleted()
    {
        int completeGuideId = AGreenGuider.CurrentID;
        TalkingDataGA.OnEvent("greenFightProgress", new Dictionary<string, object> { { "progress", completeGuideId.ToString() } });
        if(GreenPanel.Instance!=null)
            GreenPanel.Instance.Encourage(completeGuideId);

        TaskFinished(completeGuideId);
        StartCoroutine(NextGuide(completeGuideId));
    }

    void TaskReceived()
    {
        TaskReceived(AGreenGuider.CurrentID);
    }

    /// <summary>
    /// Delay in seconds before the next step: 3 for most listed steps, 4 for step 13, and 0.25 for
    /// all others.
    /// </summary>
    float GuideDelayTime(int guideid)
    {
        switch (guideid)
        {
            case 3:
            case 4:
            case 7:
            case 8:
            case 9:
            case 10:
            case 14:
                return 3f;

            case 5:
            case 6:
            case 12:
            case 17:
                return 3f;

            case 13:
                return 4f;

            default:
                return 0.25f;
        }
    }
    /// <summary>
    /// After the delay, advances to the next step, waits until the panel exists, shows the step,
    /// and spawns any robots that step needs.
    /// </summary>
    IEnumerator NextGuide(int guideid)
    {
        //delay
        float delay = GuideDelayTime(guideid);
        yield return new WaitForSeconds(delay);        

        //next guide id
        guideid = AGreenGuider.NextGuideID(guideid);
        AGreenGuider.CurrentID = guideid;

        while (GreenPanel.Instance == null)
        {
            yield return new WaitForFixedUpdate();
        }
        GreenPanel.Instance.Show(guideid);

        TaskProps(guideid);
    }

    void TaskProps(int guideid)
    {
        switch (guideid)
        {
            case 6:
                BornMassRobot(false, 1, 2);
                break;

            case 17:
                BornMassRobot(false, 1, 2);
                break;

            case 13:
                BornMassRobot(false, 0, 1, 2);
                break;
        }
    }

    void TaskFinished(int guideid)
    {        
        // Panel updates apply only when GreenPanel.Instance exists.
        if (GreenPanel.Instance != null)
        {
            GreenPanel.Instance.Indicate(null, string.Empty);

            GreenPanel.Instance.CloseTip();
        }

        switch (guideid)
        {
            case 3:
                BornMassRobot(true, 0);
                break;

            case 4:
                AGreenArgs.Instance.ShowArrows(false);
                break;
        }
    }

    void TaskReceived(int guideid)
    {
        switch (guideid)        
        {
            case 3:
                AGreenArgs.Instance.ShowAims();
                break;

            case 4:
                if (firstRebel != null && DataPool.IsRobot(firstRebel.roleid))
                {
                    ClientManager.GetPlayer(firstRebel.roleid).GetComponent<Robot>().Escape();
                }
                AGreenArgs.Instance.ShowArrows(true);
                break;

            case 5:
                if (TriggerPanel.Instance != null)
                {
                    TriggerPanel.Instance.Restore();
                }
                break;
        }
    }

    /// <summary>
    /// Each para is an index into the terrorist robot list, and the robot spawns at id -200 minus
    /// that index (index 2 gives -202). When first is set, the spawn id is -101 and the robot is
    /// kept as firstRebel for the escape at step 4. No spawn protection is applied here.
    /// </summary>
    void BornMassRobot(bool first, params int[] paras)
    {
        List<int> terrists = OfflineData.GetTerrists();
        foreach (int para in paras)
        {
            RobotData robot = OfflineData.GetRobot(terrists[para]);
            if (robot == null) continue;

            int posid = -200 - para;
            if (first)
            {
                posid = -101;
                firstRebel = robot;
            }

            client.BornData born = ClientManager.BornRobot(robot, posid);

            VirtualServer.Add(born);
        }
    }
}
