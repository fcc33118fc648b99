/*
 * Moves a remote character toward its server-reported state. Snapshots arrive through
 * HandleRoleStateSync or a Reset overload and are stored in roleStatus. Each FixedUpdate then runs
 * interpretedLocaltion, which extrapolates the reported position by the reported speed and eases
 * the transform, facing and pitch toward it. It moves the character through the NavMeshAgent when
 * that agent is enabled, and otherwise sets Warrior.Destination. The initialized flag gates
 * interpolation: clearing it makes the next snapshot snap the transform into place.
 */
using UnityEngine;


using com.syvanex.gclient;

public class PosSyncClient : MonoBehaviour
{
    /// <summary>
    /// The latest server snapshot, with timestamp converted to local time.
    /// </summary>
    private class SyncStatus
    {
        public Vector3 Pos;

        public Quaternion Rot;

        public Vector3 Speed;

        public float timestamp;
    }

    NavMeshAgent character;

    private bool initialized;

    private Quaternion lastRotation;

    private float lastStateSyncTime;

    private Warrior warrior;

    private AnimationAct animAct;

    private SyncStatus roleStatus;
    private Transform cachedTrans;

    public void Awake()
    {
        roleStatus = new SyncStatus();

        character = GetComponent<NavMeshAgent>();

        warrior = GetComponent<Warrior>();

        animAct = GetComponent<AnimationAct>();

        cachedTrans = transform;
    }
    /// <summary>
    /// 开始游戏/等待登陆
    /// </summary>
    public void Reset(SRoleSync roleSyncStatus, long serverTime)
    {
        // Stores the snapshot and places the transform on it immediately instead of interpolating.
        roleStatus.Pos = roleSyncStatus.state.pos.toVector3();
        roleStatus.Rot = roleSyncStatus.state.quat.toQuatenion();
        roleStatus.Speed = roleSyncStatus.state.speed.toVector3();
        roleStatus.timestamp = client.DataPool.getLocalTime(roleSyncStatus.timestamp);

        lastRotation = cachedTrans.rotation;

        lastStateSyncTime = Time.time;

        initialized = true;

        cachedTrans.position = roleStatus.Pos;
        cachedTrans.rotation = roleStatus.Rot;
    }

    /// <summary>
    /// Seeds a position with zero speed. lastStateSyncTime takes the given time, and both
    /// HandleRoleStateSync and FixedUpdate do nothing until Time.time reaches it.
    /// </summary>
    public void Reset(Vector3 pos, float serverTime)
    {
        roleStatus.Pos = pos;

        roleStatus.Speed = Vector3.zero;

        roleStatus.timestamp = serverTime;

        lastRotation = cachedTrans.rotation;

        lastStateSyncTime = roleStatus.timestamp;

        initialized = true;

        lerpRotation = lastRotation;
    }

    public void Reset()
    {
        initialized = false;
    }

    /// <summary>
    /// Stores each snapshot while the warrior is alive. A dead warrior clears initialized so the
    /// first snapshot after revival snaps into place.
    /// </summary>
    public void HandleRoleStateSync(SRoleSync roleSyncStatus, long serverTime)
    {
        if (!warrior.alive)
        {
            initialized = false;

            return;
        }
        if (lastStateSyncTime > Time.time)
            return;

        roleStatus.Pos = roleSyncStatus.state.pos.toVector3();
        roleStatus.Rot = roleSyncStatus.state.quat.toQuatenion();
        roleStatus.Speed = roleSyncStatus.state.speed.toVector3();
        roleStatus.timestamp = client.DataPool.getLocalTime(roleSyncStatus.timestamp);

        lastRotation = cachedTrans.rotation;

        lastStateSyncTime = Time.time;

        // Once initialized, a new snapshot only updates the target; interpolation moves toward it.
        if (initialized)
        {
            return;
        }

        initialized = true;

        lerpRotation = lastRotation;

        cachedTrans.position = roleStatus.Pos;
        cachedTrans.rotation = roleStatus.Rot;
    }

    public void OnEnable() { initialized = false; }

    /// <summary>
    /// Eases the transform toward the latest snapshot.
    /// </summary>
    private void interpretedLocaltion()
    {
        if (!initialized)
        {
            return;
        }

        float now = Time.time;
        // Uses half the snapshot's age as the extrapolation time.
        float timeDiff = (now - roleStatus.timestamp) / 2f;
        // When the snapshot is older than the sync interval, the reported speed decays toward zero
        // so extrapolation stops drifting.
        if (timeDiff > Config.syncInterval)
        {
            roleStatus.Speed = Vector3.Lerp(roleStatus.Speed, Vector3.zero, Time.deltaTime * 3f);
        }
        // t is the fraction of one sync interval elapsed since the last snapshot, capped at 1.
        float t = (Time.time - lastStateSyncTime) / Config.syncInterval;
        if (t > 1f)
        {
            t = 1f;
        }
        lerpRotation = Quaternion.Lerp(lerpRotation, roleStatus.Rot, t);
        Vector3 euler = lerpRotation.eulerAngles;

        warrior.SetRotation(euler);

        // Pitch is mapped to (-180, 180] so that looking up gives a negative value.
        if (animAct != null)
            animAct.Pitch = Mathf.Lerp(animAct.pitch, (roleStatus.Rot.eulerAngles.x < 180f) ? roleStatus.Rot.eulerAngles.x : (roleStatus.Rot.eulerAngles.x - 360f), t);

        // For example, a position of (0, 0, 0) with speed (2, 0, 0) and a snapshot age of 0.4 s
        // gives timeDiff 0.2 and a destination of (0.4, 0, 0).
        Vector3 destination = roleStatus.Pos + roleStatus.Speed * timeDiff;
        // Covers deltaTime × 2 of the remaining gap per step, for example 0.04 of it at a 0.02 s
        // step.
        Vector3 novoPos = Vector3.Lerp(cachedTrans.position, destination, Time.deltaTime * 2f);


        if (character != null && character.enabled)
        {
            Vector3 _motion = novoPos - cachedTrans.position;
            // NavMeshAgent.Move applies a relative offset, so only the step's motion is passed in.
            character.Move(_motion);
        }
        else
        {
            warrior.Destination = destination;
        }
    }

    /// <summary>
    /// Also waits while lastStateSyncTime lies in the future.
    /// </summary>
    public void FixedUpdate()
    {
        if (warrior.alive && Time.time > lastStateSyncTime)
        {
            interpretedLocaltion();
        }
    }

    private Quaternion lerpRotation;
}
