using System.Collections.Generic;
using UnityEngine;
using com.syvanex.data;
using intelligence;

/// <summary>
/// Computer-controlled fighter. It owns one component per state (idle, patrol, pursue, locate,
/// attack, escape, faint, plus orient, which only turns and runs beside attack); a state calls
/// Leave when it is done and the robot picks the next one on its next frame. It judges how far
/// each enemy is in RangeType terms, moves through the warrior's NavMeshAgent, aims with its AI
/// level's parameters and fires, reloads and draws weapons through its Warrior.
/// </summary>
public class Robot : MonoBehaviour
{
    /// <summary>
    /// Same layers as the warrior's own line-of-sight check for paths: what blocks these blocks
    /// the robot's view.
    /// </summary>
    public const int ObstacleMask = 1048577;

    /// <summary>
    /// Yaw off the target, in degrees, within which the robot counts as aiming, and within which
    /// its shots count as on line (ballistic).
    /// </summary>
    public const float AimingAngle = 30f;
    public const float BallisticAngle = 5f;

    public Warrior soldier { get; private set; }
    public AnimationAct animationAct { get; private set; }

    public NavMeshAgent navMeshAgent
    {
        get { return soldier.navMeshAgent; }
    }

    public Warrior target { get; set; }

    /// <summary>
    /// Where the target stands for this robot; refreshed every seekFreq seconds while it has a
    /// target, and set directly when a state switches targets.
    /// </summary>
    public RangeType Range { get; set; }

    #region AI parameters (from the AI table row of the robot's level)

    public float visionRange { get; private set; }
    public float viewAngle { get; private set; }
    public float hearRange { get; private set; }
    public int dodgeFreq { get; private set; }
    public float dodgeTime { get; private set; }
    public float dodgeWave { get; private set; }
    /// <summary>
    /// 1 means the robot dodges while it reloads.
    /// </summary>
    public int reloadCover { get; private set; }
    /// <summary>
    /// Clip percentage at or below which an idle robot reloads; 0 turns this off.
    /// </summary>
    public int reloadActive { get; private set; }
    public float idleTime { get; private set; }
    public float idleWave { get; private set; }
    public float seekFreq { get; private set; }
    /// <summary>
    /// Shots per burst.
    /// </summary>
    public int firecount { get; private set; }
    /// <summary>
    /// Non-zero lets the robot fire without dodging.
    /// </summary>
    public int fireDodging { get; private set; }
    /// <summary>
    /// Turn speed in degrees per second.
    /// </summary>
    public float veer { get; private set; }
    /// <summary>
    /// Reaction time: the wait before the first shot of a burst and before a chase starts.
    /// </summary>
    public float fireAdjust { get; private set; }
    public float hesitate { get; private set; }

    #endregion

    #region weapon parameters (from the drawn weapon)

    /// <summary>
    /// Gap between the shots of a burst: the weapon's own fire gap.
    /// </summary>
    public float firegap { get; private set; }

    /// <summary>
    /// Distance within which the drawn weapon can hit: a gun's effective range or a melee reach,
    /// never beyond sight.
    /// </summary>
    public float reachableRange { get; private set; }

    #endregion

    /// <summary>
    /// Length of the faint started by the last Faint call.
    /// </summary>
    public float faintTime { get; private set; }

    public Vector3 ViewPosition
    {
        get { return soldier.ViewPosition; }
    }

    /// <summary>
    /// From the eyes to the target's body centre, or the facing direction when there is no target.
    /// </summary>
    public Vector3 ViewTarget
    {
        get { return target != null ? target.BodyPosition - ViewPosition : soldier.trans.forward; }
    }

    /// <summary>
    /// The drawn weapon is free: not firing, reloading or being drawn.
    /// </summary>
    public bool IsIdle
    {
        get
        {
            AWeapon weapon = soldier.weapon;
            return weapon != null && weapon.IsIdle();
        }
    }

    public bool IsClipEmpty
    {
        get
        {
            AWeapon weapon = soldier.weapon;
            return weapon != null && weapon.IsClipEmpty;
        }
    }

    /// <summary>
    /// Only guns run dry; a melee weapon never counts as out of ammo.
    /// </summary>
    public bool IsAmmoEmpty
    {
        get
        {
            client.data.PlayerData data = client.DataPool.GetPlayerData(soldier.roleid);
            return data != null && Judger.IsConventional(data.weaponpos) && data.IsAmmoEmpty;
        }
    }

    private AI ai;
    private readonly Dictionary<StateType, BaseState> states = new Dictionary<StateType, BaseState>();
    private BaseState current;
    private StateType currentType;
    private StateType lastType = StateType.Idle;
    private bool deciding;
    private float nextSense;

    public void Awake()
    {
        soldier = GetComponent<Warrior>();
        animationAct = GetComponent<AnimationAct>();

        AddState<IdleState>(StateType.Idle);
        AddState<PatrolState>(StateType.Patrol);
        AddState<PursueState>(StateType.Pursue);
        AddState<LocateState>(StateType.Locate);
        AddState<OrientState>(StateType.Orient);
        AddState<AttackState>(StateType.Attack);
        AddState<EscapeState>(StateType.Escape);
        AddState<FaintState>(StateType.Faint);

        soldier.DeadEvent += OnDead;
    }

    public void OnDestroy()
    {
        if (soldier != null)
        {
            soldier.DeadEvent -= OnDead;
        }
    }

    public void OnEnable()
    {
        // A pooled robot born again starts over from a fresh decision.
        deciding = ai != null;
    }

    public void OnDisable()
    {
        StopStates();
    }

    /// <summary>
    /// Takes the parameters of the given AI level and starts thinking. Called once, when the
    /// robot is first attached; an unknown level leaves the robot standing.
    /// </summary>
    public void Synch(int level)
    {
        ai = RobotConfigs.Instance.GetAIParams(level);
        if (ai == null)
        {
            Debug.LogError("no AI level " + level);
            return;
        }

        visionRange = ai.visionRange;
        viewAngle = ai.viewAngle;
        hearRange = ai.hearRange;
        dodgeFreq = ai.dodgeFreq;
        dodgeTime = ai.dodgeTime;
        dodgeWave = ai.dodgeWave;
        reloadCover = ai.reloadCover;
        reloadActive = ai.reloadActive;
        idleTime = ai.idleTime;
        idleWave = ai.idleWave;
        seekFreq = ai.seekFreq;
        // A burst has at least one shot, or the attack state would never fire.
        firecount = Mathf.Max(1, ai.fireFreq);
        fireDodging = ai.fireDodging;
        veer = ai.turnSpeed;
        fireAdjust = ai.seekFreq;
        hesitate = ai.seekFreq;

        client.data.PlayerData data = client.DataPool.GetPlayerData(soldier.roleid);
        if (data != null)
        {
            EquipWeapon(data.weaponid);
        }

        deciding = true;
    }

    /// <summary>
    /// Called by the arsenal once a weapon is drawn.
    /// </summary>
    public void EquipWeapon(int weaponid)
    {
        float range = 0;
        float gap = 1;

        Gun gun = GameData.instance.GetGun(weaponid);
        if (gun != null)
        {
            range = gun.effectiveRange;
            gap = gun.shootSpeed;
        }
        else
        {
            Melee melee = GameData.instance.GetMelee(weaponid);
            if (melee != null)
            {
                range = melee.range;
                gap = melee.speed;
            }
        }

        reachableRange = visionRange > 0 ? Mathf.Min(range, visionRange) : range;
        firegap = gap;
    }

    public void Update()
    {
        if (ai == null || !soldier.alive)
        {
            return;
        }

        if (Time.time >= nextSense)
        {
            nextSense = Time.time + seekFreq;
            Sense();
        }

        if (deciding)
        {
            deciding = false;
            Decide();
        }
    }

    #region states

    /// <summary>
    /// Orient starts beside the current state and is not restarted while it runs; any other state
    /// replaces the current one.
    /// </summary>
    public void Enter(StateType type)
    {
        BaseState state;
        if (!states.TryGetValue(type, out state))
        {
            return;
        }

        if (type == StateType.Orient)
        {
            if (!state.enabled)
            {
                state.Enter();
            }
            return;
        }

        StopStates();
        deciding = false;
        current = state;
        currentType = type;
        state.Enter();
    }

    /// <summary>
    /// A state reports it is done. Orient just stops; when the current state ends, the next one
    /// is chosen on the next frame, so a state never restarts itself from inside its own call.
    /// </summary>
    public void Leave(StateType type)
    {
        BaseState state;
        if (!states.TryGetValue(type, out state))
        {
            return;
        }

        if (state.enabled)
        {
            state.Leave();
        }

        if (type != StateType.Orient && state == current)
        {
            StopStates();
            lastType = type;
            deciding = true;
        }
    }

    /// <summary>
    /// Blinded by a flash: spins for time seconds whatever it was doing.
    /// </summary>
    public void Faint(float time)
    {
        if (ai == null || !soldier.alive)
        {
            return;
        }

        faintTime = time;
        Enter(StateType.Faint);
    }

    /// <summary>
    /// Runs to the enemy stop point of the tutorial scene.
    /// </summary>
    public void Escape()
    {
        if (ai == null || !soldier.alive)
        {
            return;
        }

        Enter(StateType.Escape);
    }

    /// <summary>
    /// An enemy fired. The robot reacts when it was hit or heard the shot within hearRange, and
    /// is not already fighting a target within reach: it attacks the shooter when it can reach
    /// it, and otherwise turns toward it.
    /// </summary>
    public void SetTarget(Warrior attacker, bool injured)
    {
        if (ai == null || !soldier.alive || attacker == null || !Status.HasCompete)
        {
            return;
        }

        if (current != null && (currentType == StateType.Faint || currentType == StateType.Escape))
        {
            return;
        }

        bool heard = (attacker.trans.position - soldier.trans.position).sqrMagnitude <= hearRange * hearRange;
        if (!injured && !heard)
        {
            return;
        }

        if (currentType == StateType.Attack && current != null && target != null && Ranger.InReachable(Range))
        {
            return;
        }

        target = attacker;
        Range = Evaluate(attacker);
        Enter(Ranger.InReachable(Range) ? StateType.Attack : StateType.Locate);
    }

    private void AddState<T>(StateType type) where T : BaseState
    {
        T state = GetComponent<T>();
        if (state == null) state = gameObject.AddComponent<T>();
        state.enabled = false;
        states[type] = state;
    }

    private void StopStates()
    {
        foreach (BaseState state in states.Values)
        {
            if (state.enabled)
            {
                state.Leave();
            }
        }
        current = null;
    }

    private void OnDead(int shooter, int killtype)
    {
        StopStates();
        deciding = false;
        target = null;
        Range = RangeType.None;
    }

    /// <summary>
    /// Attacks a target within reach, chases one that is only seen or heard, and otherwise
    /// rests and patrols in turn. Before the fighting starts it only rests.
    /// </summary>
    private void Decide()
    {
        if (Status.HasCompete)
        {
            RangeType range;
            Warrior found = SeekObject(out range);
            if (found != null)
            {
                target = found;
                Range = range;
            }
            else if (target != null && target.alive)
            {
                Range = Evaluate(target);
            }
            else
            {
                target = null;
                Range = RangeType.None;
            }

            if (target != null && Ranger.InReachable(Range))
            {
                Enter(StateType.Attack);
                return;
            }

            if (target != null && (Range == RangeType.Vision || Range == RangeType.Null))
            {
                Enter(StateType.Pursue);
                return;
            }

            if (lastType == StateType.Idle)
            {
                Enter(StateType.Patrol);
                return;
            }
        }

        Enter(StateType.Idle);
    }

    /// <summary>
    /// Refreshes Range for the current target. A target that died ends the chase or attack on it.
    /// </summary>
    private void Sense()
    {
        if (target == null)
        {
            return;
        }

        if (target.alive)
        {
            Range = Evaluate(target);
            return;
        }

        target = null;
        Range = RangeType.None;
        if (current != null && (currentType == StateType.Attack || currentType == StateType.Pursue || currentType == StateType.Locate))
        {
            Leave(currentType);
        }
    }

    #endregion

    #region perception

    /// <summary>
    /// The enemy that stands best for this robot (ballistic, then aiming, reachable, seen, heard),
    /// the nearest among equals; null when no enemy is located.
    /// </summary>
    public Warrior SeekObject(out RangeType range)
    {
        range = RangeType.None;
        Warrior best = null;
        float bestDistance = float.MaxValue;

        Warrior[] players = ClientManager.AllPlayers;
        for (int i = 0; i < players.Length; i++)
        {
            Warrior player = players[i];
            if (player == null || player == soldier || !player.alive || Util.IsSimilar(soldier.side, player.side))
            {
                continue;
            }

            RangeType r = Evaluate(player);
            if (!Ranger.IsLocated(r))
            {
                continue;
            }

            float distance = (player.trans.position - soldier.trans.position).sqrMagnitude;
            int rank = Rank(r);
            int bestRank = Rank(range);
            if (best == null || rank > bestRank || (rank == bestRank && distance < bestDistance))
            {
                best = player;
                range = r;
                bestDistance = distance;
            }
        }

        return best;
    }

    /// <summary>
    /// Beyond sight or outside the view cone an enemy is only heard (Null) within hearRange, else
    /// unknown (None). In the cone but behind an obstacle it is in Cover; in clear view it is
    /// Vision beyond reachableRange, and within it Reachable, Aiming or Ballistic by how far the
    /// robot's facing is off it.
    /// </summary>
    private RangeType Evaluate(Warrior other)
    {
        if (other == null || !other.alive)
        {
            return RangeType.None;
        }

        Vector3 from = ViewPosition;
        Vector3 to = other.BodyPosition;
        Vector3 ray = to - from;
        float distance = ray.magnitude;
        float yaw = Util.CalcYaw(ray, soldier.trans.forward);

        if (distance > visionRange || yaw > viewAngle * 0.5f)
        {
            return distance <= hearRange ? RangeType.Null : RangeType.None;
        }

        if (Physics.Linecast(from, to, ObstacleMask))
        {
            return RangeType.Cover;
        }

        if (distance > reachableRange)
        {
            return RangeType.Vision;
        }

        if (yaw > AimingAngle)
        {
            return RangeType.Reachable;
        }

        return yaw > BallisticAngle ? RangeType.Aiming : RangeType.Ballistic;
    }

    private static int Rank(RangeType range)
    {
        switch (range)
        {
            case RangeType.Ballistic:
                return 5;
            case RangeType.Aiming:
                return 4;
            case RangeType.Reachable:
                return 3;
            case RangeType.Vision:
                return 2;
            case RangeType.Null:
                return 1;
        }
        return 0;
    }

    #endregion

    #region movement

    /// <summary>
    /// Walks, or runs, to position through the NavMeshAgent and stops stoppingDistance short of
    /// it; with stand a crouching robot stands up first. Nothing moves while the agent is off, as
    /// during a jump.
    /// </summary>
    public void Move(Vector3 position, float stoppingDistance = 0, bool run = false, bool stand = false)
    {
        if (stand && soldier.crouching)
        {
            soldier.Stand();
        }

        NavMeshAgent agent = navMeshAgent;
        if (agent == null || !agent.enabled)
        {
            return;
        }

        float speed = GetSpeed(run);
        agent.speed = speed;
        agent.stoppingDistance = stoppingDistance;
        agent.updatePosition = true;
        agent.SetDestination(position);
        agent.Resume();

        // The warrior's speed drives the walk or run animation; the agent does the moving.
        Vector3 dir = position - soldier.trans.position;
        dir.y = 0;
        soldier.Speed = dir.normalized * speed;
    }

    public void Stop()
    {
        NavMeshAgent agent = navMeshAgent;
        if (agent != null && agent.enabled)
        {
            agent.Stop();
            agent.ResetPath();
        }
        soldier.Speed = Vector3.zero;
    }

    public float GetSpeed(bool run)
    {
        if (run)
        {
            return soldier.VelocityRun;
        }
        return soldier.crouching ? soldier.VelocityCrouchWalk : soldier.VelocityWalk;
    }

    /// <summary>
    /// Tilts the aim up or down; positive pitch looks down.
    /// </summary>
    public void Pitch(float pitch)
    {
        if (animationAct != null)
        {
            animationAct.Pitch = pitch;
        }
    }

    #endregion

    #region weapon

    /// <summary>
    /// Fires one shot of the drawn weapon; the weapon asks this robot for the aim.
    /// </summary>
    public void Attack()
    {
        AWeapon weapon = soldier.weapon;
        if (weapon != null)
        {
            weapon.Attack(this);
        }
    }

    public void Reload()
    {
        soldier.FillBullet();
    }

    /// <summary>
    /// The drawn gun is out of ammo: draws the primary or secondary gun if it still has ammo, or
    /// else the melee weapon.
    /// </summary>
    public void TakeIn()
    {
        client.data.PlayerData data = client.DataPool.GetPlayerData(soldier.roleid);
        if (data == null)
        {
            return;
        }

        int pos = GameConst.EquipPos_Melee;
        if (data.weaponpos != GameConst.EquipPos_MainGun && data.equips.ContainsKey(GameConst.EquipPos_MainGun) && data.GetAmmoNum(GameConst.EquipPos_MainGun) > 0)
        {
            pos = GameConst.EquipPos_MainGun;
        }
        else if (data.weaponpos != GameConst.EquipPos_VeriationGun && data.equips.ContainsKey(GameConst.EquipPos_VeriationGun) && data.GetAmmoNum(GameConst.EquipPos_VeriationGun) > 0)
        {
            pos = GameConst.EquipPos_VeriationGun;
        }

        if (pos != data.weaponpos)
        {
            soldier.ChangeWeapon(pos);
        }
    }

    /// <summary>
    /// Direction of a shot at the target, scattered by distribution, which is a spread in screen
    /// pixels like the player's crosshair.
    /// </summary>
    public Vector3 GetShootDirection(float distribution = 0)
    {
        return Scatter(ViewTarget.normalized, distribution);
    }

    /// <summary>
    /// Direction of one pellet of a scattering shot around direction.
    /// </summary>
    public Vector3 ShootDistribution(Vector3 direction, int distribution)
    {
        return Scatter(direction, distribution);
    }

    /// <summary>
    /// Turns pixels into degrees with the camera's vertical field of view over the screen height,
    /// so a robot scatters as much as a player with the same crosshair would.
    /// </summary>
    private static Vector3 Scatter(Vector3 direction, float pixels)
    {
        if (pixels <= 0)
        {
            return direction;
        }

        Camera camera = Camera.main;
        float fov = camera != null ? camera.fieldOfView : 60f;
        float degrees = pixels * fov / Screen.height;
        Vector2 offset = Random.insideUnitCircle * degrees;
        return Quaternion.LookRotation(direction) * Quaternion.Euler(offset.y, offset.x, 0) * Vector3.forward;
    }

    #endregion
}
