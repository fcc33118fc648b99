/*
 * Runs an offline fight locally as a Unity component whose instance is reachable through a static
 * Instance. Connect starts a prepare countdown and then StartRound. StartRound spawns the hero (id
 * 10000) and the robots, times the round and posts the result through VirtualServer. Kills call
 * WaitRelive, which schedules respawns. Spawn protection comes from Invincible and
 * AllNonInvincible. Subclasses tune timings and rules through the virtual properties at the end.
 * DisconnectManager reports offline results again after the game-server connection is restored.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using client;
using com.syvanex.data;
using client.data;
using com.syvanex.user;
using com.syvanex.generial;

public sealed class DisconnectManager
{
    
    public DisconnectManager()
    {
    }

    public static void Attach () 
    {			
        GsServer.Instance.RetrySuccess += new System.Action(onGsRetrySuccess);
    }
    
    public static void Detach()
    {
        GsServer.Instance.RetrySuccess -= new System.Action(onGsRetrySuccess);
    }

    /// <summary>
    /// Does nothing while online. Otherwise it resends the offline outcome: the range score (except
    /// in exam style), or the robot-mode fight result.
    /// </summary>
    private static void onGsRetrySuccess()
    {

        if(Status.online)
        {
            return;
        }

        if (Status.mode == OfflineEvents.RangeMode)
        {
            if (RangeServer.Instance != null && RangeServer.Instance.RangeStyle != RangeMode.Exam)
                GsServer.Instance.Send(new CsRangeResult(FireRange.score));
        }
        else if (Status.mode == OfflineEvents.RobotMode)
        {
            if (FightServer.Instance != null)
            {
                VirtualServer.SynResult();
            }
        }
    }
}

public class FightServer : MonoBehaviour
{
    protected bool started = false;
    protected int serial = 0;
    protected float startTime = 0f;
    public bool TimeOut { get; protected set; }
    public static FightServer Instance { get; private set; }

    /// <summary>
    /// The last component to wake becomes the Instance, and destroying it clears the Instance to
    /// null. Callers elsewhere check for null before using it.
    /// </summary>
    protected virtual void Awake()
    {
        Instance = this;
    }

    protected void OnDestroy()
    {
        Instance = null;
    }

    protected virtual void OnEnable()
    {
    }

    /// <summary>
    /// Disabling the component, as Stop does, wipes the round state and VirtualServer data and
    /// cancels every pending spawn and timer coroutine.
    /// </summary>
    protected virtual void OnDisable()
    {
        ResetData();//Restart server reset
        StopAllCoroutines();
    }

    protected void ResetData(bool all = true)
    {
        started = false;
        TimeOut = false;
        serial = 0;

        VirtualServer.Clear(all);
    }

    /// <summary>
    /// Partially resets the server (VirtualServer.Clear(false)) and restarts the connection
    /// sequence. Any coroutine already running is cancelled, so calling this again restarts from
    /// the beginning.
    /// </summary>
    public void Connect(float delay = 0f)
    {
        ResetData(false);
        this.StopAllCoroutines();
        this.StartCoroutine(Connection(delay));
    }

    protected virtual IEnumerator Connection(float delay)
    {
        yield return new WaitForSeconds(delay);

        startTime = Time.time;

        // Unless the guide is finished, the panel wait and the 15-second prepare phase are skipped
        // and the round starts at once.
        if (AGreenGuider.IsDone)//Skip the New Hand Guide
        {
            while (StatePanel.Instance == null || BattlePanel.Instance == null)
            {
                yield return new WaitForFixedUpdate();
            }
            ClientManager.Prepare(15, OfflineData.UserSide);

            ClientManager.RoundPrepare(15);
            yield return new WaitForSeconds(15f);
        }

        // ChooseEquip may already have started the round during the countdown. The started flag
        // keeps StartRound from running twice.
        if (!started)
        {
            started = true;
            StartCoroutine(StartRound(false));
        }
    }

    /// <summary>
    /// When update is true, the round was started by an equipment choice, so a 3-second countdown
    /// is shown first. Spawn protection for everyone is removed InvincibleTime seconds after the
    /// round starts. When RoundTime elapses, the server marks a timeout and posts the result.
    /// </summary>
    protected virtual IEnumerator StartRound(bool update)
    {
        BornAll();//on round start, born all the players

        if (update)//When selecting a role to continue, sync countdown
        {
            BattlePanel.Instance.Countdown(3);
            yield return new WaitForSeconds(3f);
        }

        int roundTime = this.RoundTime;
        ClientManager.RoundStart(roundTime, true);
        StartCoroutine(AllNonInvincible(this.InvincibleTime));
        yield return new WaitForSeconds(roundTime);

        TimeOut = true;
        started = false;

        VirtualServer.SynResult();
    }

    /// <summary>
    /// The choice is stored even when the component is disabled. If the round is already running,
    /// only the hero (id 10000) is respawned, and BornPlayer skips that when the hero is alive.
    /// </summary>
    public void ChooseEquip(int group, int actorid)
    {
        OfflineData.UserEquipId = group;
        OfflineData.UserModelId = actorid;

        if (!enabled) return;

        if (!started)
        {
            started = true;
            StartCoroutine(StartRound(true));
        }
        else
        {
            BornPlayer(10000);
        }
    }

    public virtual void Result(int winside)
    {
        ClientManager.FightResult(winside);
    }

    public void Stop()
    {
        StopAllCoroutines();
        enabled = false;
    }

    #region BORN

    protected void BornAll()
    {
        if (!enabled) return;

        StartCoroutine(BornAllAsync());
    }

    /// <summary>
    /// The user takes the first random spawn point of its side. Each robot then takes the next
    /// unused index for its side. Robots are copied to an array first because the loop yields, and
    /// the robot dictionary may change in between. Changing it during a foreach over the dictionary
    /// itself would throw.
    /// </summary>
    private IEnumerator BornAllAsync()
    {
        var polices = OfflineData.GetPolices();
        var terrists = OfflineData.GetTerrists();

        var pposids = Util.RandomArray(Level.Instance.PolicePointCount, polices.Count);
        var tposids = Util.RandomArray(Level.Instance.TerristPointCount, terrists.Count);

        int pindex = 0;
        int tindex = 0;

        var userId = 10000;
        var userPosId = (OfflineData.UserSide == 1) ? pposids[pindex++] : tposids[tindex++];
        yield return StartCoroutine(BornHeroAsync(userId, userPosId));

        yield return 0;

        //robot
        var robotDatas = new RobotData[OfflineData.robots.Count];
        int i = 0;
        foreach (var robot in OfflineData.robots)
        {
            robotDatas[i++] = robot.Value;
        }
        foreach (var robot in robotDatas)
        {
            if (robot != null)
            {                
                var posid = (robot.side == 1) ? pposids[pindex++] : tposids[tindex++];
                yield return StartCoroutine(BornRobotAsync(robot, posid));
            }
            yield return 0;
        }
    }

    /// <summary>
    /// For the hero, the relive wait is always shown, and a prepare-then-respawn is scheduled only
    /// when relive is allowed. Robots respawn after RebornTime only if relive is allowed and that
    /// time is positive.
    /// </summary>
    public virtual void WaitRelive(int roleid)
    {
        if (!enabled) return;

        if (DataPool.IsHero(roleid))//self
        {
            ClientManager.WaitRelive(RebornTime);
            if (HasRelive)
            {
                StartCoroutine(DelayPrepare(roleid, RebornTime));
            }
        }
        else
        {
            if (HasRelive && RebornTime > 0)
            {
                StartCoroutine(DelayBorn(roleid, RebornTime));
            }
        }
    }

    public virtual void ReBorn(int roleid)
    {
        if (!enabled) return;

        StartCoroutine(DelayPrepare(roleid, 0f));
    }

    public void BornAnyTime(RobotData data)
    {
        BornRobot(data, -1);
    }

    public PlayerRecord RemoveAnyTime(int side)
    {
        PlayerRecord[] records = VirtualServer.GetPlayers(side);
        for (int i = records.Length - 1; i >= 0; i--)
        {
            PlayerRecord record = records[i];
            if (DataPool.IsRobot(record.roleid))
            {
                OfflineData.RemoveRobot(record.roleid);
                VirtualServer.Remove(record.roleid);
                ClientManager.Die(record.roleid);
                return record;
            }
        }
        return null;
    }

    /// <summary>
    /// prepareIndex works as a token, so only the newest pending prepare respawns the hero. For
    /// example, a WaitRelive holds token 1 and ReBorn then takes token 2. When the first coroutine
    /// wakes, it sees 1 != 2 and does nothing.
    /// </summary>
    IEnumerator DelayPrepare(int roleid, float delay)
    {
        int tmpPrepare = ++prepareIndex;

        yield return new WaitForSeconds(delay);
        
        if (tmpPrepare == prepareIndex && AGreenGuider.IsDone)
        {
            ClientManager.Prepare(15, OfflineData.UserSide);
            yield return new WaitForSeconds(15f);
        }

        if (tmpPrepare == prepareIndex)
        {
            BornPlayer(roleid);
        }
    }

    int prepareIndex = 0;
    IEnumerator DelayBorn(int roleid, float delay)
    {
        yield return new WaitForSeconds(delay);

        BornPlayer(roleid);
    }

    /// <summary>
    /// Respawning a role that is already alive is ignored, so overlapping timers cannot spawn it
    /// twice.
    /// </summary>
    void BornPlayer(int roleid)
    {
        if(DataPool.IsAlive(roleid))
        {
            return;
        }

        if (DataPool.IsHero(roleid))
        {
            BornHero(roleid, -1);
        }
        else
        {
            BornRobot(OfflineData.GetRobot(roleid), -1);
        }
    }

    /// <summary>
    /// The hero's protection is scaled by a talent percentage and truncated. With InvincibleTime 5
    /// and ChipTimeAcc 20, protection lasts 6 seconds. With ChipTimeAcc 10, 5.5 truncates to 5.
    /// </summary>
    protected void BornHero(int roleid, int posid)
    {
        if (!enabled) return;

        client.BornData born = ClientManager.BornHero(posid);       
        VirtualServer.Add(born);

        StartCoroutine(Invincible(roleid, (int)(InvincibleTime * (1 + TalentManager.ChipTimeAcc * 0.01f))));
    }

    protected IEnumerator BornHeroAsync(int roleid, int posid)
    {
        client.BornData born = ClientManager.BornHero(posid);
        VirtualServer.Add(born);

        yield return StartCoroutine(Invincible(roleid, (int)(InvincibleTime * (1 + TalentManager.ChipTimeAcc * 0.01f)), false));
    }

    protected void BornRobot(RobotData robot, int posid)
    {
        if (!enabled || robot == null) return;
        
        client.BornData born = ClientManager.BornRobot(robot, posid);          
        VirtualServer.Add(born);

		StartCoroutine(Invincible(robot.roleid, InvincibleTime));
    }

    /// <summary>
    /// A robot removed from the robot list while the spawn loop was waiting is skipped.
    /// </summary>
    protected IEnumerator BornRobotAsync(RobotData robot, int posid)
    {
        if (OfflineData.robots.ContainsValue(robot))
        {            
            client.BornData born = ClientManager.BornRobot(robot, posid);
            VirtualServer.Add(born);

            yield return StartCoroutine(Invincible(robot.roleid, InvincibleTime, false));
        }
    }

    /// <summary>
    /// Turns protection on for duration seconds. A duration of zero or less turns it off
    /// immediately. With autoDest false, protection stays until something clears it, such as
    /// AllNonInvincible at round start.
    /// </summary>
    internal IEnumerator Invincible(int roleid, int duration, bool autoDest = true)
    {
        AvoidDamage(roleid, duration);

        if (autoDest && duration > 0)
        {
            yield return new WaitForSeconds(duration);
            AvoidDamage(roleid, -1);
        }
    }

    internal void AvoidDamage(int roleid, int duration)
    {
        PlayerRecord record = VirtualServer.Get(roleid);
        if (record != null)
        {
            record.invincible = duration > 0;
            ClientManager.AvoidDamage(roleid, duration, true);
        }
    }

    protected IEnumerator AllNonInvincible(float delay)
    {
        yield return new WaitForSeconds(delay);

        AvoidDamage(10000, -1);
        var robots = OfflineData.robots.Values;
        foreach (RobotData robot in robots)
        {
            AvoidDamage(robot.roleid, -1);
        }
    }

    public void RoleQuit(int roleid)
    {
        ClientManager.RoleQuit(roleid);
        Stop();
    }

    #endregion

    /// <summary>
    /// Returns the current value and then increments it, so consecutive reads give 0, 1, 2 and so
    /// on until ResetData sets it back to 0.
    /// </summary>
    public int Serial
    {
        get
        {
            return serial++;
        }
    }

    #region ABSTRACT

    /// <summary>
    /// Default timings are in seconds: a 900-second round, a 10-second respawn and 5 seconds of
    /// protection. A win takes 40 kills in 1 round.
    /// </summary>
    protected virtual int RoundTime { get { return 900; } }
    protected virtual int RebornTime { get { return 10; } }
    protected virtual int InvincibleTime { get { return 5; } }
    protected virtual bool HasRelive { get { return DataPool.HasRelive; } }
    public virtual int WinKillCount { get { return 40; } }
    public virtual int WinRoundCount { get { return 1; } }

    //add damage rate
    public virtual float DamageRate
    {
        get
        {
            return 1f;
        }
    }

    #endregion

}
