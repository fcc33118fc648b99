/*
 * Runs one timed shooting-range round as a scene-wide singleton. Connect resets the score, loads
 * the first wave and starts the Connection coroutine, which spawns the hero, runs a prepare
 * countdown and then counts Duration seconds down frame by frame. Every 10 seconds of round time
 * it sends the live targets away, shows a wave notice, pauses for 3 seconds and loads the next
 * wave. Each wave starts emission coroutines that spawn harrows at near, middle or far points and
 * boxes on a track, filing each under a shared, incrementing instance id in one of four
 * dictionaries that Get, Remove, Explode and Away search. Crazy mode raises ScoreRate to 2 and is
 * passed to the wave's gap and id lookups for CrazyTime seconds. The round ends on timeout, on
 * RangeEnd or on RoleQuit.
 */
using System;
using System.Collections.Generic;
using client;
using com.syvanex.data;
using com.syvanex.user;
using UnityEngine;
using Random = UnityEngine.Random;

public class RangeServer : MonoBehaviour 
{
    public static RangeServer Instance { get; private set; }

    public bool Timeout { get; private set; }

    /// <summary>
    /// Countdown value handed to ClientManager.RangePrepare before the round starts.
    /// </summary>
    public const int EndToQuit = 3;

    /// <summary>
    /// Round length in seconds; Connection copies it into surplusTime, which AddTime can extend.
    /// </summary>
    public const int Duration = 90;

    public const int CrazyRate = 2;

    public const int CrazyTime = 20;

    public const int CrazyAudio = 1102;

    bool crazy;
    /// <summary>
    /// Setting the property always restarts crazyTime at CrazyTime, whether the value is true or
    /// false, and plays CrazyAudio only when switching on.
    /// </summary>
    public bool Crazy
    {
        get { return crazy; }
        set
        {
            if (value) {
                Level.Instance.PlayMusic(CrazyAudio, false);
            }

            crazy = value;
            crazyTime = CrazyTime;
        }
    }

    /// <summary>
    /// Score multiplier for the round: 2 while Crazy is set, otherwise 1.
    /// </summary>
    public float ScoreRate
    {
        get { return Crazy ? CrazyRate : 1; }
    }

    enum HarrowMode
    {
        Near, Middle, Far, Rand
    }

    enum BoxMode
    {
        Normal, Rand
    }

    public const int BoxZoneRange = 2;
    public const float NearRate = 1; 
    public const float MiddlearRate = 1.5f;
    public const float FarRate = 2;
    public const float BoxRate = 1;

    /// <summary>
    /// Seconds of crazy mode left; counted down only while the crazy field is true.
    /// </summary>
    float crazyTime = CrazyTime;
    RangeWave wave;
    /// <summary>
    /// Number shown on the wave-change notice; it is pre-incremented there, so the first change
    /// shows 2.
    /// </summary>
    int waveIndex = 1;

    /// <summary>
    /// The four maps below hold spawned actants keyed by instance id; ids come from one counter, so
    /// an id lives in at most one map.
    /// </summary>
    readonly Dictionary<int, AActant> nearHarrows = new Dictionary<int, AActant>();
    readonly Dictionary<int, AActant> middleHarrows = new Dictionary<int, AActant>();
    readonly Dictionary<int, AActant> farHarrows = new Dictionary<int, AActant>();
    readonly Dictionary<int, AActant> boxs = new Dictionary<int, AActant>();

    int instanceId;

    /// <summary>
    /// Seconds left in the round; decreased once per frame in Connection and raised by AddTime.
    /// </summary>
    float surplusTime;

    List<int> NearUsedPoints
    {
        get { return GetPoints(nearHarrows); }
    }

    List<int> MiddleUsedPoints
    {
        get { return GetPoints(middleHarrows); }
    }

    List<int> FarUsedPoints
    {
        get { return GetPoints(farHarrows); }
    }

    /// <summary>
    /// Collects the spawn-point index of every actant still in the map; removing an actant through
    /// Remove frees its point for the next spawn.
    /// </summary>
    List<int> GetPoints(Dictionary<int, AActant> actants)
    {
        List<int> points = new List<int>();

        foreach (AActant actant in actants.Values)
        {
            points.Add(actant.posid);
        }

        return points;
    }

    protected void Awake()
    {
        Instance = this;

        ResetData();
    }

    protected void OnDisable()
    {
        ResetData();

        Instance = null;

        StopAllCoroutines();
    }

    /// <summary>
    /// Assigning through the Crazy property, rather than the field, also resets crazyTime.
    /// </summary>
    protected void ResetData()
    {
        wave = null;

        Timeout = false;
        Crazy = false;
        instanceId = 0;
        RangeStyle = RangeStyle.None;

        ClearActant(nearHarrows);
        ClearActant(middleHarrows);
        ClearActant(farHarrows);
        ClearActant(boxs);
    }

    /// <summary>
    /// The Unity boolean checks skip entries whose objects were already destroyed elsewhere, and
    /// the map is emptied afterwards in any case.
    /// </summary>
    void ClearActant(Dictionary<int, AActant> actants)
    {
        foreach (AActant actant in actants.Values)
        {
            if (actant && actant.gameObject)
            {
                Destroy(actant.gameObject);
            }
        }

        actants.Clear();
    }

    public void Connect()
    {
        Timeout = false;

        FireRange.Reset();

        wave = RangeConfigs.Instance.FirstWave();

        StartCoroutine(Connection());
    }

    /// <summary>
    /// Searches near, middle and far harrows and then boxes, returning null when no map holds the
    /// id.
    /// </summary>
    public AActant Get(int id)
    {
        AActant actant;

        if (nearHarrows.TryGetValue(id, out actant)) return actant;
        if (middleHarrows.TryGetValue(id, out actant)) return actant;
        if (farHarrows.TryGetValue(id, out actant)) return actant;
        if (boxs.TryGetValue(id, out actant)) return actant;

        return null;
    }

    public void Remove(int id)
    {
        AActant actant;

        if (nearHarrows.TryGetValue(id, out actant))
        {
            nearHarrows.Remove(id);
        }

        if (middleHarrows.TryGetValue(id, out actant))
        {
            middleHarrows.Remove(id);
        }

        if (farHarrows.TryGetValue(id, out actant))
        {
            farHarrows.Remove(id);
        }

        if (boxs.TryGetValue(id, out actant))
        {
            boxs.Remove(id);
        }
    }

    /// <summary>
    /// Runs as a coroutine so the blast resolves after DetonateOther's short delay.
    /// </summary>
    public void Explode(int id, float scope)
    {
        StartCoroutine(DetonateOther(id, scope));
    }

    /// <summary>
    /// Gathers colliders around the exploding actant first, then waits, so objects destroyed during
    /// the wait are skipped by the null checks. Every other live actant in range gets its hp set to
    /// 0, and a non-zero hpBuff on it is passed to RangeCommander.AppendHP.
    /// </summary>
    protected System.Collections.IEnumerator DetonateOther(int id, float scope, float delay = 0.05f)
    {
        AActant leader = Get(id);
        if (leader != null)
        {
            Collider[] colliders = Physics.OverlapSphere(leader.trans.position, scope);
            yield return new WaitForSeconds(delay);

            for (int i = 0; i < colliders.Length; i++)
            {
                if (colliders[i] == null || colliders[i].gameObject == null) continue;

                AActant deader = colliders[i].gameObject.GetComponent<AActant>();
                if (deader != null && deader != leader && deader.alive)
                {
                    deader.hp = 0;
                    if (deader.hpBuff != 0) RangeCommander.AppendHP(deader.hpBuff);
                }
            }
        }
    }

    /// <summary>
    /// Setting Timeout ends the emission loops, and disabling the component runs OnDisable, which
    /// clears every actant and the Instance reference before ClientManager is told.
    /// </summary>
    public void RoleQuit(int roleid)
    {
        Timeout = true;

        StopAllCoroutines();
        enabled = false;

        ClientManager.RoleQuit(roleid);
    }

    public void AddTime(int time)
    {
        surplusTime += time;
    }

    /// <summary>
    /// Stopping the coroutines after notifying keeps Connection from also reporting a NoTime end.
    /// </summary>
    public void RangeEnd(RangeStyle rangeStyle)
    {
        NotifyRangeEnd(rangeStyle);
        StopAllCoroutines();
    }

    public RangeStyle RangeStyle { get; private set; }

    /// <summary>
    /// Sends the current FireRange score to the game server, records the end style and tells
    /// ClientManager.
    /// </summary>
    void NotifyRangeEnd(RangeStyle rangeStyle)
    {
        GsServer.Instance.Send(new CsRangeResult(FireRange.score));

        RangeStyle = rangeStyle;
        ClientManager.RangeEnd(rangeStyle);
    }

    /// <summary>
    /// Yields one frame after spawning the hero, waits through the prepare countdown and quits
    /// early if no battle panel exists. The 3-second wave pause yields without touching
    /// surplusTime, so the break does not use round time.
    /// </summary>
    System.Collections.IEnumerator Connection()
    {
        // Born My Hero
        BornHero();

        yield return 0;

        // Prepare
        ClientManager.RangePrepare(EndToQuit);
        yield return new WaitForSeconds(2.5f);

        if (BattlePanel.Instance == null)
        {
            yield break;
        }
        BattlePanel.Instance.GameStart();

        yield return new WaitForSeconds(0.5f);

        // Start
        ClientManager.RangeStart(Duration);
        surplusTime = Duration;

        // Each wave lasts 10 seconds of round time, while its emitters run for wave.riseTime.
        float waveTime = 10;
        WaveMission(wave.riseTime);

        while (!Timeout)
        {
            surplusTime -= Time.deltaTime;
            waveTime -= Time.deltaTime;

            if (surplusTime <= 0)
            {
                Timeout = true;
                break;
            }

            // The field is cleared directly, so the setter's music and timer reset are skipped;
            // the next Crazy = true restores crazyTime.
            if (crazy)
            {
                crazyTime -= Time.deltaTime;
                if (crazyTime < 0)
                {
                    crazy = false;
                    ClientManager.MyEnergy(0);
                }
            }

            if (waveTime <= 0)
            {
                // Adding 0.5 before the cast rounds to the nearest second, so 79.7 seconds left is
                // shown as 80.
                EventManager.Dispatch(BattleEvent.CountDown_Round, new client.CountDown((int)(surplusTime+0.5f), CountDownMode.Run));

                Away();
                Callboard.Show(1106, Color.red, ++waveIndex);
                EventManager.Dispatch(BattleEvent.CountDown_Round, new client.CountDown(3, CountDownMode.PauseAndRun));

                yield return new WaitForSeconds(3);

                // Emitters still running from the previous wave read the wave field on every step,
                // so they switch to this wave's ids and gaps.
                wave = RangeConfigs.Instance.GetNextWave(wave.id);
                waveTime = 10;
                WaveMission(wave.riseTime);
            }

            yield return 0;
        }

        if (Timeout)
        {
            NotifyRangeEnd(RangeStyle.NoTime);
        }
    }

    void BornHero()
    {
        // hero
        ClientManager.BornRangeHero();
    }

    void Away()
    {
        AwayActant(nearHarrows);
        AwayActant(middleHarrows);
        AwayActant(farHarrows);
        AwayActant(boxs);
    }

    void AwayActant(Dictionary<int, AActant> actants)
    {
        foreach (AActant actant in actants.Values)
        {
            if (actant && actant.gameObject && actant.alive)
            {
                actant.Away();
            }
        }
    }

    /// <summary>
    /// A gap of 1000 or more turns that stream off; up to six emitters can start, three zone harrow
    /// streams, a normal box stream and random harrow and box streams.
    /// </summary>
    void WaveMission(float time)
    {
        if (wave.HarrowNearGap(Crazy) < 1000)
        {
            StartCoroutine(HarrowEmission(HarrowMode.Near, time));
        }

        if (wave.HarrowMiddleGap(Crazy) < 1000)
        {
            StartCoroutine(HarrowEmission(HarrowMode.Middle, time));
        }

        if (wave.HarrowFarGap(Crazy) < 1000)
        {
            StartCoroutine(HarrowEmission(HarrowMode.Far, time));
        }

        if (wave.BoxGap(Crazy) < 1000)
        {
            StartCoroutine(BoxEmission(BoxMode.Normal, time));
        }

        if (wave.harrowRandGap < 1000)
        {
            StartCoroutine(HarrowEmission(HarrowMode.Rand, time));
        }

        if (wave.boxRandGap < 1000)
        {
            StartCoroutine(BoxEmission(BoxMode.Rand, time));
        }
    }

    /// <summary>
    /// The first delay counts against the time budget. With time 10 and a gap of 2, spawns happen
    /// at 0.5, 2.5, 4.5, 6.5 and 8.5 seconds, and the budget drops to -0.5 after the fifth.
    /// </summary>
    System.Collections.IEnumerator HarrowEmission(HarrowMode mode, float time, float delay = 0.5f)
    {
        yield return new WaitForSeconds(delay);
        time -= delay;

        while (!Timeout && time > 0)
        {
            HarrowEmit(mode);

            float gap = HarrowGap(mode);
            yield return new WaitForSeconds(gap);
            time -= gap;
        }
    }

    void HarrowEmit(HarrowMode mode)
    {
        int randHarrowId = 0;

        bool random = mode == HarrowMode.Rand;
        if (random)
        {
            // Random.Range with int arguments excludes the upper bound, so Rand picks Near, Middle
            // or Far, and the harrow then uses that zone's points, map and score rate.
            mode = (HarrowMode)UnityEngine.Random.Range(0, (int)HarrowMode.Rand);
            randHarrowId = wave.RandHarrow();
        }

        if (mode == HarrowMode.Near)
        {
            HarrowEmit(random ? randHarrowId : wave.NextNearHarrow(Crazy), Level.Instance.NearPoints, NearUsedPoints, nearHarrows, NearRate);
        }
        else if (mode == HarrowMode.Middle)
        {
            HarrowEmit(random ? randHarrowId : wave.NextMiddleHarrow(Crazy), Level.Instance.MiddlePoints, MiddleUsedPoints, middleHarrows, MiddlearRate);
        }
        else if (mode == HarrowMode.Far)
        {
            HarrowEmit(random ? randHarrowId : wave.NextFarHarrow(Crazy), Level.Instance.FarPoints, FarUsedPoints, farHarrows, FarRate);
        }
    }

    /// <summary>
    /// An id of 0 or a zone without points spawns nothing. The clamp keeps whatever
    /// Util.RandomIndex returns inside the array, and posid records the point so the used-points
    /// list can exclude it next time.
    /// </summary>
    void HarrowEmit(int harrowid, Transform[] transforms, List<int> excepts, Dictionary<int, AActant> harrows, float scoreRate)
    {
        if (harrowid == 0 || transforms.Length <= 0) return;

        int index = Util.RandomIndex(transforms.Length, excepts);
        index = Mathf.Clamp(index, 0, transforms.Length - 1);
        Transform trans = transforms[index];

        Harrow harrowData = RangeConfigs.Instance.GetHarrow(harrowid);
        UnityEngine.Object target = TargetHolder.Instance.GetTarget(harrowData.resource);
        GameObject go = (GameObject)Instantiate(target, trans.position, Quaternion.identity);
        AHarrow actant = go.AddComponent<AHarrow>();
        actant.data = harrowData;
        actant.scoreRate = scoreRate;
        actant.posid = index;
        // Pre-increment makes the first id 1; the same counter is shared with boxes.
        actant.Init(++instanceId);
        actant.Startup();
        harrows.Add(instanceId, actant);
    }

    float HarrowGap(HarrowMode mode)
    {
        switch (mode)
        {
            case HarrowMode.Near:
                return wave.HarrowNearGap(Crazy);
            case HarrowMode.Middle:
                return wave.HarrowMiddleGap(Crazy);
            case HarrowMode.Far:
                return wave.HarrowFarGap(Crazy);
        }

        // Rand, the only mode not matched above, uses the random-stream gap.
        return wave.harrowRandGap;
    }

    System.Collections.IEnumerator BoxEmission(BoxMode mode, float time, float delay = 0.5f)
    {
        yield return new WaitForSeconds(delay);
        time -= delay;

        while (!Timeout && time > 0)
        {
            BoxEmit(mode == BoxMode.Rand ? wave.RandBox() : wave.NextBox(Crazy));

            float gap = BoxGap(mode);
            yield return new WaitForSeconds(gap);
            time -= gap;
        }
    }

    /// <summary>
    /// Each box is spawned at a random spot on the outer path with a random rotation and given a
    /// track from there to a point inside the inner area, with the outer path's height as its
    /// bottom.
    /// </summary>
    void BoxEmit(int boxid)
    {
        if (boxid == 0) return;

        Vector3 oute = GetOuter(Level.Instance.BoxOuters);
        Vector3 inne = GetInner(Level.Instance.BoxInners);
        float bottom = GetBottom(Level.Instance.BoxOuters);

        Box boxData = RangeConfigs.Instance.GetBox(boxid);
        UnityEngine.Object target = TargetHolder.Instance.GetBox(boxData.resource);
        GameObject go = (GameObject)Instantiate(target, oute, Util.RandomQuaternion());
        ABox actant = go.AddComponent<ABox>();
        actant.data = boxData;
        actant.SetTrack(oute, inne, bottom);
        actant.Init(++instanceId);
        actant.Startup();
        boxs.Add(instanceId, actant);
    }

    float BoxGap(BoxMode mode)
    {
        switch (mode)
        {
            case BoxMode.Normal:
                return wave.BoxGap(Crazy);
            case BoxMode.Rand:
                return wave.boxRandGap;
        }

        return wave.boxRandGap;
    }

    /// <summary>
    /// The int overload excludes the maximum, so index runs from 0 to Length - 2 and index + 1
    /// stays valid; the array needs at least two points. The result is a random point on one
    /// segment of the path, with z moved by a whole number from -2 to 1.
    /// </summary>
    Vector3 GetOuter(Transform[] outers)
    {

        int index = Random.Range(0, outers.Length - 1);
        Vector3 pos = Vector3.Lerp(outers[index].position, outers[index + 1].position, Random.Range(0f, 1f));
        pos.z += Random.Range(-2, 2);
        return pos;
    }

    /// <summary>
    /// Picks a point inside an ellipse centred on the inners' parent, with half-widths taken from
    /// inners[0].x and inners[1].y. For x = 4, y = 2 and px = 2, maxy = sqrt(12 * 4 / 16) ≈ 1.73,
    /// so the vertical spread narrows toward the edges.
    /// </summary>
    Vector3 GetInner(Transform[] inners)
    {
        Vector3 pos = inners[0].parent.position;
        float x = Mathf.Abs(inners[0].localPosition.x);
        float y = Mathf.Abs(inners[1].localPosition.y);
        float px = Random.Range(-x, x);
        pos.x += px;
        float maxy = Mathf.Sqrt((x * x - px * px) * (y * y) / (x * x));
        pos.y += Random.Range(-maxy, maxy);
        pos.z += Random.Range(-2, 2);

        return pos;
    }

    float GetBottom(Transform[] outers)
    {
        return outers[0].position.y;
    }
}
