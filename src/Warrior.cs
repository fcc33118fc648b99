/*
 * Runs one character in a Unity scene: the local player, a robot, or a remote player moved toward
 * synced destinations, shown either as a full character or as a disguised prop. Init reads player
 * data to choose these roles and to set heights, speeds, weapons and attached parts. Update then
 * moves the character each frame. The local player moves through the CharacterController with its
 * own gravity, sliding, landing and layer checks, while the others are moved by writing the
 * transform directly. Crouching, jumping, knockback, camera dip and skills run as coroutines, each
 * holding an index token so a newer run silently replaces an older one. Reset and Die clear this
 * shared state and stop registered life tasks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using client.data;
using client;
using com.syvanex.equip;
using com.syvanex.data;
using com.syvanex.gclient;

/// <summary>
/// StepAudio and FallAudio play through the `audio` source, and this attribute makes Unity add that
/// component when it is missing.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class Warrior : Antiknock
{
    #region 接收操作
    /// <summary>
    /// ChangeMove and ChangePose raise these two only when the action or pose actually changes, or
    /// when the call is forced.
    /// </summary>
    public event Action<EAction> MoveChangeEvent;
    public event Action<EPose> PoseChangeEvent;
    /// <summary>
    /// Arguments are the shooter id, the horizontal direction from this character toward the hit
    /// source, and the damage. OnHurt raises it before spawning effects or starting knockback.
    /// </summary>
    public event Action<int, Vector3, TargetDamage> HurtEvent;
    public event Action<int, int> DeadEvent;
    /// <summary>
    /// Raised inside Reset after colliders, knockback and skills are cleared, but before registered
    /// life tasks are stopped.
    /// </summary>
    public event Action<Warrior> OnReset;
    public Transform ViewBody { get; private set; }
    public AudioArg stepAudio { get; set; }
    public NavMeshAgent navMeshAgent { get; private set; }
    /// <summary>
    /// EyeHeight follows the current eye height, which doUpDown lowers while crouching. EyeStand is
    /// the standing eye height that Traits stores.
    /// </summary>
    public float EyeHeight { get { return viewHeight; } }
    public float EyeStand { get { return ViewHeight; } }
    public SeekProp seekProp { get; private set; }
    public AArsenal arsenal { get; private set; }
    public BaseBehaviour behaviour { get; set; }
    /// <summary>
    /// With no arsenal attached, weapon gives null and PreWeapon gives -1, so callers must check
    /// before use.
    /// </summary>
    public AWeapon weapon { get { return arsenal ? arsenal.weapon : null; } }
    public int PreWeapon { get { return arsenal ? arsenal.WeaponID : -1; } }
    /// <summary>
    /// AimedPosition stays one metre above the feet in every pose. BodyPosition follows the current
    /// body height: 0.85 m when standing at 1.7 m, 0.57 m when crouched at 1.14 m.
    /// </summary>
    public Vector3 AimedPosition { get { return trans.position + Vector3.up * 1.0f; } }
    public Vector3 ViewPosition { get { return trans.position + Vector3.up * viewHeight; } }
    public Vector3 BodyPosition { get { return trans.position + Vector3.up * bodyHeight * 0.5f; } }
    public float HalfHeight { get { return bodyHeight * 0.5f; } }
    public bool IsVisible { get; set; }
    public bool running { get { return action == EAction.Run; } }
    public EAction action { get; private set; }
    /// <summary>
    /// Pose lives in the low three bits of curPosIdx. The setter clears those bits, adds 8 to the
    /// upper counter and stores the value. Starting from 1, setting pose 2 gives 0 + 8 + 2 = 10,
    /// and the getter returns 10 - 8 = 2. This works only while enum values stay below 8.
    /// </summary>
    public EPose pose
    {
        get { return (EPose)(curPosIdx - (curPosIdx >> 3 << 3)); }
        private set { curPosIdx = (curPosIdx >> 3 << 3) + 8 + (int)value; }
    }
    public bool isBioHero { get { return playerData.IsHunter; } }
    public bool isUser { get; private set; }
    public bool isRobot { get { return _isRobot; } }
    /// <summary>
    /// Each camp test reads _role, which Init or EnableViewing must have set first. Prop characters
    /// get a fresh Role, so these tests depend on that role's default camp.
    /// </summary>
    public bool isZombie { get { return _role.camp == 3; } }
    public bool isMonster { get { return _role.camp == 4; } }
    public bool isSlaughter { get { return _role.camp == 5; } }
    /// <summary>
    /// A character kept only for viewing counts as alive whatever its player data says.
    /// </summary>
    public override bool alive { get { return viewing || playerData.Alive; } }
    public override int side { get { return _side; } }
    /// <summary>
    /// Shoot, SkillFire, Sight and similar commands pass through only while this is true, so it
    /// blocks actions from dead characters and whenever Status disallows them.
    /// </summary>
    public bool Active { get { return alive && Status.HasActive; } }
    public int gender { get { return _role.gender; } }
    public int language { get { return _role.language; } }
    public Role RoleInfo { get { return _role; } }
    public AudioProperty Property { get { return AudioProperty.From(gender, language); } }
    public bool Invisible { get; set; }
    /// <summary>
    /// True for the local player and for observed characters. These use the first-person path: look
    /// pivot, arsenal in children, UI skill effects.
    /// </summary>
    public bool isUserDeed { get { return isUser || observe; } }
    public PosSyncherServer cachedSynchServer { get; private set; }
    public PosSyncClient cachedPosSyncClient { get; set; }
    public Collider[] colliders { get; private set; }
    public Renderer[] renders { get; private set; }
    public bool HitBeforeDie { get; set; }
    public static Camera FriendMarkCamera { get; private set; }
    public float LastAttackTime { get { return lastAttackTime; } }
    #endregion
    #region life management

    /// <summary>
    /// Dips and restores the look height after a hard landing. wave =
    /// -CrickSwing·(1-lerp)·sin(2π·lerp), so at lerp 0.25 the eye is 0.05·0.75 = 0.0375 m lower.
    /// The sine is negative over the second half, so the eye rises above normal there and the dip
    /// damps out. A later call bumps crickIndex and ends this run.
    /// </summary>
    private IEnumerator CrickCamera()
    {
        var tmpIndex = ++crickIndex;
        crickElapse = 0;
        while (alive && cricking && tmpIndex == crickIndex)
        {
            if (crickElapse >= CrickTime) { RepositionLook(viewHeight); yield break; }
            var lerp = crickElapse / CrickTime;
            var wave = -CrickSwing * (1 - lerp) * Mathf.Sin(2 * Mathf.PI * lerp);
            RepositionLook(viewHeight + wave);

            yield return 0;
            crickElapse += Time.deltaTime;
        }
        // This runs only when the loop stopped early, through death or cricking being cleared. It
        // sets elapse to CrickTime so VelocityRatio's sine term is sin(π) = 0 and the speed ratio
        // goes back to 1.
        if (tmpIndex == crickIndex)
        {
            crickIndex = 0;
            crickElapse = CrickTime;
        }
    }

    /// <summary>
    /// Base type for timed effects held in lifeTasks. Reset stops each task's Coroutine and calls
    /// Release(false).
    /// </summary>
    internal class LifeTask
    {
        public Coroutine Coroutine { get; internal set; }

        public virtual void Release(bool active = true) { }
    }

    /// <summary>
    /// Keyed by the concrete task type, so at most one task of each type is registered at a time.
    /// </summary>
    internal readonly Dictionary<Type, LifeTask> lifeTasks = new Dictionary<Type, LifeTask>();

    /// <summary>
    /// Returns null when no task of that type is registered, because TryGetValue leaves the out
    /// value at default.
    /// </summary>
    internal T GetTask<T>() where T : LifeTask
    {
        LifeTask task;
        lifeTasks.TryGetValue(typeof(T), out task);
        return (T)task;
    }

    /// <summary>
    /// Dictionary.Add throws if a task of the same type is already present, so callers must remove
    /// or check first.
    /// </summary>
    internal void AddTask(LifeTask lifeTask)
    {
        lifeTasks.Add(lifeTask.GetType(), lifeTask);
    }

    /// <summary>
    /// Stops the coroutine before unregistering, so a removed task cannot keep running. Release is
    /// not called here, unlike Reset.
    /// </summary>
    internal void RemoveTask(LifeTask lifeTask)
    {
        if (lifeTask.Coroutine != null)
        {
            StopCoroutine(lifeTask.Coroutine);
            lifeTask.Coroutine = null;
        }
        lifeTasks.Remove(lifeTask.GetType());
    }
    #endregion
    #region Implement
    /// <summary>
    /// The camera dip lasts CrickTime seconds. During it, movement speed is cut by up to CrickRate
    /// (35%), and the eye swings by up to CrickSwing metres.
    /// </summary>
    protected const float CrickTime = 0.25f;
    /// <summary>
    /// Besides its name, this value is reused as the drop of ViewBody below eye height and as the
    /// friend-mark offset.
    /// </summary>
    protected const float LowTime = 0.15f;
    protected const float CrickRate = 0.35f;
    protected const float CrickVelocity = 3f;
    protected const float CrickSwing = 0.05f;
    protected const float radius = 0.35f;
    /// <summary>
    /// Layer masks for ground probes. The literals in isGrounded and isForceGrounded repeat the
    /// first two of these values.
    /// </summary>
    private const int GroundMaskLayer = -2302725;
    public const int ForceGroundMaskLayer = 1048581;
    private const int PropGroundMaskLayer = 1048837;
    private const float LandTime = 0.2f;
    private const float RiseTime = 0.27f;

    public Transform namecard;
    public Renderer armor;
    /// <summary>
    /// When set, a non-local character takes the user-side visual path (see isUserDeed) and, as a
    /// prop, loads its prop model like the local player does.
    /// </summary>
    public bool observe;
    internal Transform Head;
    private CharacterController controller;
    private CapsuleCollider capsuleCollider;
    /// <summary>
    /// Update does nothing while true. Init clears it.
    /// </summary>
    public bool paused;

    /// <summary>
    /// Time at which the current camera dip should end. Update clears cricking once Time.time
    /// reaches it.
    /// </summary>
    protected float groundTime = 0;
    protected bool cricking = false;
    protected float crickElapse = 0;
    /// <summary>
    /// True while the local player was not grounded on the previous Update. A change from true to
    /// grounded counts as a landing.
    /// </summary>
    protected bool hovering;
    protected float recedeTime = 0;
    protected Vector3 recedeDir = Vector3.zero;
    protected Vector3 recedeSpeed = Vector3.zero;
    /// <summary>
    /// int.MinValue places the timestamp far in the past until the first skill sets it.
    /// </summary>
    protected float skillActiveTime = int.MinValue;
    protected float skillRecedeRate = 1f;
    protected float behitTime = int.MinValue;
    protected float healWait = int.MaxValue;

    internal int rageIndex = 0;
    internal float skillSpeedPlus = 0;

    private int steelIndex = 0;

    private int fogIndex = 0;

    internal BioSkill skillInfo = null;

    /// <summary>
    /// Base gravity. FogSkillTask scales Gravity from it and restores it afterwards.
    /// </summary>
    protected float GravityInit = 10.0f;

    /// <summary>
    /// Parity counter behind the jumping property. Every real change adds one, so odd means
    /// airborne.
    /// </summary>
    private int jumpingInt = 0;
    /// <summary>
    /// Tokens for the pose, jump, step and dip coroutines. Each run pre-increments one and acts
    /// only while its copy still matches.
    /// </summary>
    private int poseIndex = 0;
    private int jumpIndex = 0;
    private int stepIndex = 0;
    private int crickIndex = 0;
    private int recedeIndex = 0;

    private AnimationAct animactionAct;

    /// <summary>
    /// parts holds actor parts found by Recursive, and owns holds free parts found by
    /// RecursiveFreeSubjoin. Both map part names to scene objects that stay hidden until a subjoin
    /// enables them.
    /// </summary>
    protected readonly Dictionary<string, GameObject> parts = new Dictionary<string, GameObject>();
    protected readonly Dictionary<string, GameObject> owns = new Dictionary<string, GameObject>();

    protected float healSpeed = 0;

    internal ItemModeLogic.PassiveBuff passiveBuff = null;

    /// <summary>
    /// Standing heights written by Traits. doUpDown reads them as crouch targets, and hasStandSpace
    /// and ResizeCapsuleCollider use them.
    /// </summary>
    float BodyHeight = 1.7f;
    float ViewHeight = 1.5236f;
    float NameHeight = 1.8f;

    /// <summary>
    /// Current heights, animated while crouching and jumping. TraitHeights pushes them into
    /// colliders, look pivot and name card.
    /// </summary>
    float bodyHeight = 1.7f;
    float viewHeight = 1.5236f;
    float nameHeight = 1.8f;

    /// <summary>
    /// Starts with pose bits 1 and counter 0. See the pose property.
    /// </summary>
    int curPosIdx = 1;

    private float lastAttackTime = 0;

    protected float velocityY = 0;
    /// <summary>
    /// Update swaps in the stricter forced ground probe at most once per second, using this time.
    /// </summary>
    private float lastForceGroundCheckTime = 0;

    protected GameObject propItemObj;
    protected Transform cachedPropTrans;
    protected Transform propChild;

    /// <summary>
    /// Most upward ground normal from the previous Move. Update uses it to decide sliding and layer
    /// counting.
    /// </summary>
    [HideInInspector]
    public Vector3 lastGroundNormal = Vector3.up;
    protected Vector3 touchVelocity = Vector3.zero;
    [HideInInspector]
    public Vector3 destination;
    [HideInInspector]
    public Vector3 groundNormal;
    /// <summary>
    /// Layer of the surface that supplied groundNormal in the last Move. Update resets it to 0
    /// after reading it.
    /// </summary>
    private int lastUnderneethLayer;
    /// <summary>
    /// Counts Updates spent standing on layers 2 or 20. Landings on static objects of those layers
    /// add 20 more, and OnEnable clears it.
    /// </summary>
    private int hackLayerCounts;
    /// <summary>
    /// One-shot request, consumed by the next FixedUpdate, to snap a newly spawned local prop onto
    /// the NavMesh.
    /// </summary>
    protected bool tryPropHit;
    [HideInInspector]
    public GameObject cachedGo;

    /// <summary>
    /// Set only for prop characters. FixedUpdate checks height against its rangeY, then clears it
    /// after a fall out of range.
    /// </summary>
    protected Map curMap;

    //读取BioProperty表中变量
    private BioProperty bioProperty;
    private ChallengeMonster challengeMonster;

    /// <summary>
    /// Stored velocity. For the local player the Speed getter derives the real movement from it and
    /// touchVelocity, and it carries velocityY in y.
    /// </summary>
    public Vector3 _speed;
    /// <summary>
    /// armorSpeedDown slows running. speedAcc is a bonus in m/s built from talent, buff and subjoin
    /// percentages of VelocityRun.
    /// </summary>
    float armorSpeedDown = 0f;
    float speedAcc = 0f;
    Role _role = null;
    int _side = 0;
    bool _isRobot = false;
    private Transform lookat = null;
    /// <summary>
    /// Set once the first scan of actor parts or free parts has run, so later calls only re-hide
    /// the cached objects.
    /// </summary>
    bool recursive = false;
    bool recursivedFree = false;

    PlayerData playerData;
    #endregion

    /// <summary>
    /// Slows movement during the camera dip. For example, halfway (crickElapse 0.125) gives 1 -
    /// sin(π/2)·0.35 = 0.65, and at either end the ratio is 1.
    /// </summary>
    private float VelocityRatio
    {
        get
        {
            if (cricking) return 1f - Mathf.Sin(Mathf.PI * crickElapse / CrickTime) * CrickRate;
            return 1f;
        }
    }

    /// <summary>
    /// Re-enabling the component restarts the layer count from zero.
    /// </summary>
    public void OnEnable()
    {
        hackLayerCounts = 0;
    }

    /// <summary>
    /// Called by the CharacterController during Move. It keeps only downward-moving contacts on
    /// upward-facing surfaces, and among them the one with the largest normal y, because Update
    /// resets groundNormal to zero before each Move.
    /// </summary>
    public void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (hit.normal.y > 0)
        {
            if (hit.moveDirection.y < 0)
            {
                if (hit.normal.y > groundNormal.y)
                {
                    groundNormal = hit.normal;
                    lastUnderneethLayer = hit.collider.gameObject.layer;
                }
            }
        }
    }

    /// <summary>
    /// If a sphere cast from eye height toward the target hits something and the NavMesh path has
    /// more than two corners, the character runs toward the second corner. Otherwise Speed =
    /// Lerp(0, ray/dt, 2·dt), which equals 2·ray while dt ≤ 0.5, so a 0.5 m gap gives 1 m/s.
    /// </summary>
    public Vector3 Destination
    {
        set
        {
            if (!alive) return;

            destination = value;
            var ray = destination - trans.position;
            // The path object is the shared static one, so each call overwrites the result of the
            // last.
            if (Physics.SphereCast(new Ray(ViewPosition, ray), 0.5f, ray.magnitude, 1048577)
                && NavMesh.CalculatePath(trans.position, destination, -1, path)
                && path.corners.Length > 2)
            {
                Speed = VelocityRun * (path.corners[1] - trans.position).normalized;
            }
            else
            {
                var dt = Time.deltaTime;
                Speed = Vector3.Lerp(Vector3.zero, ray / dt, 2 * dt);
            }
        }
        get
        {
            return destination;
        }
    }

    /// <summary>
    /// Only yaw turns the body. Pitch goes to the look pivot, and only for observed characters that
    /// have one.
    /// </summary>
    public void SetRotation(Vector3 angles)
    {
        trans.rotation = Quaternion.Euler(0, angles.y, 0);
        if (observe && lookat != null) lookat.localRotation = Quaternion.Euler(angles.x, 0, 0);
    }

    /// <summary>
    /// For the local player, knockback overrides everything and also writes _speed and action
    /// without raising MoveChangeEvent. Otherwise running subtracts SpeedDown, airborne keeps
    /// stored momentum, and grounded uses the latest input, all scaled by VelocityRatio. Without
    /// move permission only the vertical part is kept, so falling continues.
    /// </summary>
    public Vector3 Speed
    {
        get
        {
            if (isUser)
            {
                if (recedeTime > 0)
                {
                    _speed = -recedeSpeed;
                    action = EAction.Walk;
                    return -recedeSpeed;
                }

                var vel = (running ? _speed - SpeedDown : hovering ? _speed : touchVelocity) * VelocityRatio;
                return Status.HasMove ? vel : Vector3.up * vel.y;
            }
            return _speed;
        }
        // For the local player the raw input is kept in touchVelocity, and the stored speed only
        // blends toward it in the air: by dt per frame while jumping and 2·dt while falling. The
        // action is then classified from the raw value, and events and step audio fire only when
        // it changes.
        set
        {
            var speed = value;
            if (isUser)
            {
                touchVelocity = value;
                if (jumping) speed = Vector3.Lerp(_speed, touchVelocity, Time.deltaTime);
                else if (!controller.isGrounded) speed = Vector3.Lerp(_speed, touchVelocity, Time.deltaTime * 2);
            }
            _speed = speed;

            var acts = Consts.Convert(this, value, isUser);
            if (acts == action) return;

            ChangeMove(acts);
            PlayStepAudio(running && EPose.Stand == pose);
            // A remote non-robot that starts running while crouched is stood up here.
            if (running && crouching)
            {
                if (!isUser) if (!isRobot) Stand();
            }
        }
    }

    /// <summary>
    /// Returns the amount to subtract from running speed. v = armor + weapon slowdown - speedAcc -
    /// skillSpeedPlus. If v reaches the current speed, the full speed is returned and running
    /// stops. Armor 0.5, weapon 0.3, bonus 0.2 gives 0.6 m/s taken off the horizontal direction,
    /// and a negative v speeds the character up.
    /// </summary>
    Vector3 SpeedDown
    {
        get
        {
            if (running)
            {
                var v = armorSpeedDown;
                if (weapon != null) v += weapon.SpeedDown;

                v -= speedAcc;
                v -= skillSpeedPlus;

                if (v >= _speed.magnitude) return _speed;

                // The hide-and-seek bonus is subtracted only after the stop check above, and only
                // for non-prop characters.
                if (!(seekProp != null)) v -= HideSeek.SpeedAcc * VelocityRun;

                var dir = _speed;
                dir.y = 0;
                return dir.normalized * v;
            }
            return Vector3.zero;
        }
    }

    /// <summary>
    /// Maps the current weapon's equip position to an action type: 11 and unknown give 1, 12 gives
    /// 0, 50 gives 2, 41 and 42 give 3.
    /// </summary>
    public int ActType
    {
        get
        {
            var i = GameData.instance.getItem(playerData.weaponid);
            if (i.equipPos == 11) return 1;
            if (i.equipPos == 12) return 0;
            if (i.equipPos == 50) return 2;
            if (i.equipPos == 41 || i.equipPos == 42) return 3;
            return 1;
        }
    }
    /// <summary>
    /// Unlike a plain query, a hit from the fallback ray snaps the transform to 0.08 m above the
    /// hit point. The ray starts 1 m up and reaches 1.1 m, so it finds ground up to 0.1 m below the
    /// feet.
    /// </summary>
    private bool isGrounded
    {
        get
        {
            if (controller && controller.isGrounded)
                return true;
            
            Ray ray = new Ray(trans.position + Vector3.up, -Vector3.up);
            RaycastHit hitInfo;
            var b = Physics.Raycast(ray, out hitInfo, 1.1f, -2302725);

            if (b)
            {
                trans.position = hitInfo.point + new Vector3(0f, 0.08f, 0f);
            }

            return b;
        }
    }

    /// <summary>
    /// Uses the forced ground mask and snaps only onto static objects, yet reports any hit as
    /// grounded.
    /// </summary>
    private bool isForceGrounded
    {
        get
        {
            Ray ray = new Ray(trans.position + Vector3.up, -Vector3.up);
            RaycastHit hitInfo;
            var b = Physics.Raycast(ray, out hitInfo, 1.1f, 1048581);

            if (b && hitInfo.transform.gameObject.isStatic)
            {
                trans.position = hitInfo.point + new Vector3(0f, 0.08f, 0f);
            }

            return b;
        }
    }

    /// <summary>
    /// A 0.1 m ray upward from the current body top backs up the controller's Above collision flag.
    /// </summary>
    private bool isCeilinged
    {
        get
        {
            if (controller && (controller.collisionFlags & CollisionFlags.Above) != 0)
                return true;

            Ray ray = new Ray(trans.position + Vector3.up * bodyHeight, Vector3.up);
            return Physics.Raycast(ray, 0.1f, -2097409);
        }
    }

    /// <summary>
    /// Casts a 0.35 m sphere up from the feet to just under the standing height, not the current
    /// one, so a crouched character can stand only if the full standing body fits.
    /// </summary>
    private bool hasStandSpace
    {
        get
        {
            if (controller)
            {
                if ((controller.collisionFlags & CollisionFlags.Above) != 0) return false;
            }
            Ray ray = new Ray(trans.position, Vector3.up);
            return Physics.SphereCast(ray, 0.35f, BodyHeight - 0.1f, -257) == false;
        }
    }

    /// <summary>
    /// Unlike hasStandSpace, this uses the current body height and the controller's radius.
    /// </summary>
    private bool NonJumpSpace
    {
        get
        {
            if (controller)
            {
                if ((controller.collisionFlags & CollisionFlags.Above) != 0)
                {
                    return true;
                }
            }
            Ray ray = new Ray(trans.position, Vector3.up);
            return Physics.SphereCast(ray, controller.radius, bodyHeight, -257) == true;
        }
    }

    /// <summary>
    /// Used for robot jumps. A ceiling cancels upward speed, gravity applies while rising or
    /// unsupported, and speed is zeroed once grounded. The isGrounded probe may snap the position.
    /// </summary>
    private void UpdateVelocityY()
    {
        if (velocityY > 0 && isCeilinged) velocityY = 0;
        if (velocityY > 0 || isGrounded == false) velocityY -= Gravity * Time.deltaTime;
        else velocityY = 0;
        _speed.y = velocityY;
    }

    /// <summary>
    /// One static path shared by every character, reused by the Destination setter.
    /// </summary>
    private static readonly NavMeshPath path = new NavMeshPath();

    /// <summary>
    /// Caches components and fixes controller settings once per object. Init sets up everything
    /// that depends on the player or role and can run again on the same object.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        cachedGo = gameObject;

        if (cachedGo.GetComponent<ShaderFilter>() == null) cachedGo.AddComponent<ShaderFilter>();        
        animactionAct = GetComponent<AnimationAct>();

        cachedSynchServer = GetComponent<PosSyncherServer>();
        cachedPosSyncClient = GetComponent<PosSyncClient>();
        _speed = Vector3.zero;

        hovering = cricking = jumping = crouchChanging = crouching = false;

        navMeshAgent = GetComponent<NavMeshAgent>();
        if (navMeshAgent != null)
        {
            navMeshAgent.speed = 3.5f;
            navMeshAgent.enabled = false;
        }
        var obstacle = GetComponent<NavMeshObstacle>();
        if (obstacle == null)
        {
            gameObject.AddComponent<NavMeshObstacle>();
        }

        controller = GetComponent<CharacterController>();
        if (controller != null)
        {
            controller.detectCollisions = true;
            // A 90° slope limit and zero step offset leave slope handling to Update's slide logic.
            controller.slopeLimit = 90;
            controller.stepOffset = 0;
            controller.radius = 0.35f;
        }

        capsuleCollider = GetComponent<CapsuleCollider>();
        if (capsuleCollider == null)
        {
            var profile = transform.FindChild("Profile");
            if (profile != null)
                capsuleCollider = profile.GetComponent<CapsuleCollider>();
        }

        colliders = GetComponentsInChildren<Collider>();
        renders = GetComponentsInChildren<Renderer>();

        namecard = trans.FindChild("NameCard");
        // FriendMarkCamera is static, so the first character whose hierarchy has this child
        // supplies it for all characters.
        if (FriendMarkCamera == null)
        {
            var tmp = transform.FindChild("LookObject/FriendMarkCamera");
            if (tmp != null)
            {
                FriendMarkCamera = tmp.GetComponent<Camera>();
                FriendMarkCamera.fieldOfView = 45;
            }
        }
        var hero = trans.FindChild("Bip01");
        if (hero != null)
        {
            // The head bone is found by a fixed skeleton path. SetHeadScale does nothing when it
            // is missing.
            Head = hero.Find("Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Neck/Bip01 Head");
            NGUITools.SetLayer(hero.gameObject, 21);
        }
    }

    public void SetHeadScale(float scale)
    {
        if (Head != null)
        {
            Head.localScale = new Vector3(scale, scale, scale);
        }
    }

    /// <summary>
    /// Nothing moves while dead or paused, and the local player also stops while HideSeek is
    /// locked. The three branches are the local player moved by the controller, robots moved only
    /// vertically during jumps, and remote players moved straight in the transform.
    /// </summary>
    public void Update()
    {
        if (!alive) return;
        if (paused) return;

        var t = Time.time;
        var dt = Time.deltaTime;
        if (isUser)
        {
            if (HideSeek.Locked) return;

            bool grounded;
            // Once per second the forced ground probe replaces the normal one, which may snap the
            // player onto static ground.
            if (t - lastForceGroundCheckTime > 1)
            {
                lastForceGroundCheckTime = t;
                grounded = isForceGrounded;
            }
            else
            {
                grounded = isGrounded;
            }
            var v = Speed * dt;

            // This is a landing. A fall faster than 3 m/s starts the camera dip, momentum gives
            // way to current input, and behaviour.Fall gets the fall speed.
            if (grounded && hovering)
            {
                var speedY = Mathf.Abs(velocityY);
                if (speedY > 3)
                {
                    cricking = true;
                    groundTime = t + CrickTime;

                    StartCoroutine(CrickCamera());
                }
                _speed = touchVelocity;
                behaviour.Fall(speedY);
            }
            hovering = !grounded;

            if (cricking && t >= groundTime) cricking = false;

            // Cleared before Move so OnControllerColliderHit can collect this frame's best ground
            // normal.
            groundNormal = Vector3.zero;
            // A grounded player keeps a small downward speed, one frame of gravity, which keeps
            // the controller pressed to the ground. In the air, gravity applies and a ceiling
            // cancels upward speed before and after it.
            if (grounded && !jumping)
            {
                velocityY = -Gravity * dt;
            }
            else
            {
                if (velocityY > 0 && isCeilinged) velocityY = 0;
                velocityY -= Gravity * dt;
                if (velocityY > 0 && isCeilinged) velocityY = 0;
            }
            // A slope steeper than normal y 0.8, or glide ground on layer 8, pushes the player 1
            // m/s horizontally along the normal's horizontal direction. A normal with almost no
            // horizontal part gets random values first so the push has a direction.
            if (lastGroundNormal.y <= 0.8f || (lastUnderneethLayer == 8 && Status.GlideEnabled))
            {
                if ((Mathf.Abs(lastGroundNormal.x) + Mathf.Abs(lastGroundNormal.z)) < 0.01f)
                {
                    lastGroundNormal.x = UnityEngine.Random.value;
                    lastGroundNormal.y = UnityEngine.Random.value;
                }
                v += dt * new Vector3(lastGroundNormal.x, 0, lastGroundNormal.z).normalized;
            }
            // On flat ground of layers 2 or 20, each non-jumping Update adds one. At 300 the game
            // reports and quits through onQuit if a handler exists, otherwise the count restarts.
            if (lastGroundNormal.y > 0.8f)
            {
                if (lastUnderneethLayer == 2 || lastUnderneethLayer == 20)
                {
                    if (!jumping)
                    {
                        hackLayerCounts++;
                        if (hackLayerCounts >= 300)
                        {
                            ClientManager.Report(ReportType.CheatForTest, UserManager.GetUserId(), "In HackLayer");
                            if (GameUIFacade.onQuit != null)
                            {
                                GameUIFacade.onQuit();
                                return;
                            }
                            else
                            {
                                hackLayerCounts = 0;
                            }
                        }
                    }
                }
            }
            // The layer above came from the previous frame's Move. Clearing it lets this frame's
            // Move supply a fresh one.
            lastUnderneethLayer = 0;

            // Caps downward travel at 0.5 m per frame. For example, 40 m/s falling with dt 0.02
            // would be 0.8 m but moves 0.5 m.
            v.y += Mathf.Max(-0.5f, velocityY * dt);
            if (v != Vector3.zero && controller.enabled) controller.Move(v);
            // Normals at or below 0.2 y, walls or no contact, leave the previous ground normal in
            // place.
            if (groundNormal.y > 0.2f) lastGroundNormal = groundNormal;
        }
        else if (isRobot)
        {
            // Robots move horizontally elsewhere, so only jump height is integrated here.
            if (jumping)
            {
                UpdateVelocityY();
                trans.localPosition += velocityY * Vector3.up * dt;
            }
        }
        else
        {
            // A remote jump blends toward the synced destination at 5·dt per frame and simulates
            // its own vertical fall. Once falling faster than 3 m/s, it uses the simulated height
            // but never drops below the destination's height.
            if (jumping)
            {
                velocityY -= Gravity * dt;
                var y = velocityY * dt + trans.localPosition.y;
                var v = Vector3.Lerp(trans.localPosition, destination, 5 * dt);
                if (velocityY < -3 && y >= destination.y) v.y = y;
                else if (velocityY < -3 && y < destination.y) v.y = destination.y;
                trans.localPosition = v;
            }
            else
            {
                // Speed returns the stored speed for non-local characters, so they drift by it
                // between syncs.
                velocityY = 0;
                if (Speed != Vector3.zero) trans.localPosition += Speed * dt;
            }
        }
    }

    /// <summary>
    /// Lowers a prop's visual child toward ground found within 0.09 m below, or raises it back to
    /// zero. It also performs the one-shot NavMesh snap, catches a prop player outside the map's
    /// vertical range, and feeds weapon locating.
    /// </summary>
    public void FixedUpdate()
    {
        if (propChild != null)
        {
            RaycastHit hit;
            if (Physics.Raycast(trans.position, Vector3.down, out hit, 0.09f, PropGroundMaskLayer)
                && hit.distance > 0.01f
                && !hit.collider.gameObject.Equals(gameObject))
            {
                propChild.localPosition = Vector3.Lerp(propChild.localPosition, Vector3.down * hit.distance, 3 * Time.deltaTime);
            }
            else
            {
                propChild.localPosition = Vector3.Lerp(propChild.localPosition, Vector3.zero, 3 * Time.deltaTime);
            }
        }
        if (tryPropHit)
        {
            tryPropHit = false;
            NavMeshHit hit;
            if (NavMesh.SamplePosition(trans.position, out hit, CsGlobalConfig.instance.tryPropHitDis, -1))
            {
                trans.position = hit.position;
            }
        }
        if (isUser && curMap != null)
        {
            // Leaving the band from 3 m below rangeY[0] to rangeY[1] calls Fall(-1) once, because
            // clearing curMap stops further checks.
            if (trans.localPosition.y < (curMap.rangeY[0] - 3) || trans.localPosition.y > curMap.rangeY[1])
            {
                curMap = null;
                behaviour.Fall(-1);
            }
        }
        if (isUser && alive)
        {
            if (weapon != null && Status.Locating)
            {
                ClientManager.Locate(this, Lod.LodCamera.transform.forward, weapon.LocateRange, weapon.LocateAngle);
            }
        }
    }

    /// <summary>
    /// Events are dropped first in every case. Loaded role or prop assets are released only for
    /// characters that are neither the local player nor observed.
    /// </summary>
    public void OnDestroy()
    {
        MoveChangeEvent = null;
        PoseChangeEvent = null;
        if (isUserDeed) return;
        if (Level.Instance != null && Level.Instance.AssetLoader != null)
        {
            if (seekProp != null)
            {
                Level.Instance.AssetLoader.Release(AssetLoader.FindingItem(seekProp.res));
            }
            else if (RoleInfo != null)
            {
                Level.Instance.AssetLoader.Release(RoleInfo, false);
            }
        }
    }
    public bool viewing { get; private set; }
    /// <summary>
    /// Sets up a character only for display. Once viewing is set, it counts as alive, and its parts
    /// are hidden so the view subjoin calls can turn the chosen ones back on.
    /// </summary>
    public void EnableViewing(Role role)
    {
        viewing = true;
        _role = role;
        arsenal = GetComponentInChildren<AArsenal>();
        if (arsenal != null) arsenal.warrior = this;
        Recursive();
    }
    /// <summary>
    /// Hides all known actor parts, then turns on those whose names are listed. Unknown names are
    /// skipped.
    /// </summary>
    public void ViewSpecialSubjoins(LinkedList<string> specials)
    {
        Recursive();
        foreach (var i in specials)
        {
            GameObject activeMe;
            if (parts.TryGetValue(i, out activeMe))
                activeMe.SetActive(true);
        }
    }
    /// <summary>
    /// Free parts for the actor are re-hidden, and then those of every group whose key is not in
    /// mutex are turned on. The overload below turns on all groups.
    /// </summary>
    public void ViewFreeSubjoins(int actorid, HashSet<int> mutex)
    {
        RecursiveFreeSubjoin(actorid);
        var freeSubjoins = GameData.instance.GetFreeSubjoin(actorid);
        if (freeSubjoins != null)
        {
            foreach (var p in freeSubjoins)
            {
                if (!mutex.Contains(p.Key))
                {
                    foreach (var m in p.Value)
                    {
                        if (owns.ContainsKey(m.actorPart)) owns[m.actorPart].SetActive(true);
                    }
                }
            }
        }
    }
    public void ViewFreeSubjoins(int actorid)
    {
        RecursiveFreeSubjoin(actorid);
        var freeSubjoins = GameData.instance.GetFreeSubjoin(actorid);
        if (freeSubjoins != null)
        {
            foreach (var p in freeSubjoins)
            {
                foreach (var m in p.Value)
                {
                    if (owns.ContainsKey(m.actorPart)) owns[m.actorPart].SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Nothing happens for a hero hider. Otherwise, when the standing body would not fit, the
    /// character crouches and the result goes to Operations.
    /// </summary>
    public void TryPose()
    {
        if (client.DataPool.IsHeroHider) return;
        if (hasStandSpace == false) Operations.SetCrouch(Crouch());
    }
    /// <summary>
    /// Configures the character for the role id, in this order: flags and player data, look pivot,
    /// cleanup of earlier props, role-or-prop setup, heights through Traits, a non-dying Reset,
    /// then subjoins and mode effects. Traits must precede Reset because Reset re-forces pose and
    /// colliders with the new sizes.
    /// </summary>
    public override void Init(int rid)
    {
        base.Init(rid);

        paused = false;
        enabled = true;
        // PvE monsters count as robots too, so they take the robot branches of Update, ChangePose
        // and DoJump.
        _isRobot = client.DataPool.IsRobot(roleid) || client.DataPool.IsPvEMonster(roleid);

        playerData = client.DataPool.GetPlayerData(rid);
        viewing = false;

        SetDefaultStep(false);

        isUser = client.DataPool.IsHero(rid);
        _side = playerData.side;
        // Only user-side characters get a look pivot. For others lookat is null, and
        // RepositionLook and SetRotation's pitch do nothing.
        lookat = isUserDeed ? trans.GetChild(0).transform : null;
        SetHeadScale(1);
        DestroyPrevItems();

        var tmp = CsRoleMgr.instance.GetRoleById(playerData.actorid);

        // A role found for the actor id means a full character. Otherwise the player is a prop
        // from the prop table.
        if (tmp != null)//猎人
        {
            bioProperty = GameData.instance.GetBioProperty(tmp.bioProperty);           

            if (bioProperty != null)
            {
                VelocityRun = bioProperty.runSpeed;
                VelocityWalk = bioProperty.walkSpeed;
                VelocityCrouchWalk = bioProperty.crouchSpeed;
                JumpHeight = bioProperty.jumpHeight;

                healWait = bioProperty.healWait;
                healSpeed = bioProperty.healSpeed;
            }

            // A challenge monster entry overrides only run speed, after the bio property values.
            challengeMonster = GameData.instance.GetChallengeMonster(playerData.monsterid);

            if (challengeMonster != null)
            {
                VelocityRun = challengeMonster.runSpeed;
            }

            armorSpeedDown = playerData.ArmorDown;
            // The bonuses are percentages of run speed. A talent of 10 with VelocityRun 5 adds 0.5
            // m/s for the local player, and the PvE buff is added for everyone.
            speedAcc = isUser ? TalentManager.SpeedAcc * 0.01f * VelocityRun : 0;
            speedAcc += BuffCounter.GainPvESpeedBuff(rid) * 0.01f * VelocityRun;

            // The user-side view holds the arsenal in a child, while other characters hold it on
            // this object.
            arsenal = isUserDeed ? GetComponentInChildren<AArsenal>() : GetComponent<AArsenal>();
            if (arsenal != null) arsenal.warrior = this;
            _role = tmp;
            seekProp = null;
            propChild = null;
            if (isUser)
            {
                TouchRotator.rootRotate = false;
                Camera.main.transform.localPosition = Vector3.zero;
            }
        }
        else//隐藏物件
        {
            seekProp = GameData.instance.GetSeekProp(playerData.propid);
            if (seekProp == null)
                Debug.LogError("missing prop " + playerData.propid);
            // Radius and height are floored at 0.1 m and 0.2 m before Traits sizes the colliders
            // from them.
            if (seekProp.radius < 0.1f) seekProp.radius = 0.1f;
            if (seekProp.height < 0.2f) seekProp.height = 0.2f;
            _role = new Role();
            VelocityRun = seekProp.speed;

            JumpHeight = seekProp.jump;
            // The local prop player moves the camera back by the prop's distance, turns on the
            // NavMesh snap and map bounds, and loads the model asynchronously.
            if (isUser)
            {
                HideSeek.CameraDis = seekProp.cameraDis;
                HideSeek.Rotation = seekProp.rotation;
                TouchRotator.rootRotate = !HideSeek.Locked;
                Camera.main.transform.localPosition = Vector3.back * seekProp.cameraDis;

                tryPropHit = true;
                curMap = client.DataPool.CurrentMap;
                StartCoroutine(LoadPropItem(seekProp.rotation));
            }
            else if (observe)
            {
                // An observed prop gets the same camera values and bounds, loaded with zero yaw,
                // but no NavMesh snap.
                HideSeek.CameraDis = seekProp.cameraDis;
                HideSeek.Rotation = seekProp.rotation;

                curMap = client.DataPool.CurrentMap;
                StartCoroutine(LoadPropItem(0));
            }
            else
            {
                // Remote props are expected to have the prop child in their own hierarchy already.
                ModifyChild(transform);
            }
        }
        Traits();
        Reset(false);
        HitBeforeDie = false;
        // Created once per object for non-user characters, 0.15 m below eye height and 0.2 m
        // forward. TraitHeights keeps it following the eye.
        if (!isUserDeed && ViewBody == null)
        {
            ViewBody = new GameObject("ViewBody").transform;
            ViewBody.parent = transform;
            ViewBody.localRotation = Quaternion.identity;
            ViewBody.localPosition = new Vector3(0, viewHeight - LowTime, 0.2f);
        }


        // With a subjoin map, the local player takes only its speed bonus, while others see the
        // attachments. Without one, non-user characters have their parts reset and every free
        // subjoin shown.
        if (tmp != null)//猎人
        {
            SubjoinMap subjoinMap = BuffCounter.GetSubjoinMap(roleid, tmp.id);
            if (subjoinMap != null)
            {
                if (isUser)
                {
                    speedAcc += BuffCounter.GainSubjoinSpeed(subjoinMap);
                }
                else
                {
                    LinkedList<int> normal = new LinkedList<int>();
                    LinkedList<string> specials = new LinkedList<string>();
                    HashSet<int> mutex = new HashSet<int>();
                    foreach (var p in subjoinMap.subjoins)
                    {
                        var tmp1 = GameData.instance.GetSubjoin(p.Value);
                        if (tmp1 == null) continue;

                        if (!string.IsNullOrEmpty(tmp1.actorPart)) specials.AddLast(tmp1.actorPart);
                        else normal.AddLast(tmp1.id);
                        // A subjoin with compatible == 0 adds its key to mutex, which hides the
                        // free subjoin groups under the same key.
                        if (tmp1.compatible == 0) mutex.Add(p.Key);
                    }

                    if (arsenal != null) arsenal.Hook(_role, normal);
                    ViewSpecialSubjoins(specials);
                    ViewFreeSubjoins(tmp.id, mutex);
                }
            }
            else if (!isUserDeed)
            {
                Recursive();
                ViewFreeSubjoins(tmp.id);
            }
        }
        // In this mode every character is marked Invisible. Side 2 also gets a fade effect, which
        // is set up differently when the viewer is not on the hunter side, and has zero alpha lerp
        // for non-user characters.
        if ((CurrentRoom.instance.roomInfo != null)
            && (CurrentRoom.instance.roomInfo.gamemode == (int)GameMode.MODE_GOLD_GET))
        {
            if (playerData.side == 2)
            {
                InvisableEffect invi = cachedGo.AddComponent<InvisableEffect>();
                if (CurrentRoom.instance.selfSide != (int)GoldEnum.GoldHunter)
                {
                    invi.Init(0, 0.6f);
                    if (!isUserDeed)
                    {
                        invi.alphaLerp = 0;
                    }
                }
                invi.Attach(this);
            }
            Invisible = true;
        }
    }

    public Transform PropTrans
    {
        get { return cachedPropTrans; }
    }
    /// <summary>
    /// Coroutine. It drops the weapon, waits for the prop asset to load, then parents the model at
    /// the origin with the given yaw and unit scale. All its colliders, inactive ones included,
    /// become triggers so they do not block the controller.
    /// </summary>
    protected IEnumerator LoadPropItem(float yaw)
    {
        if (arsenal != null) arsenal.Drop(true);

        string respath = string.Format("model/Finding_Item/{0}", seekProp.res);
        yield return Level.Instance.AssetLoader.Load(respath, false);
        GameObject resObj = AssetLoader.getResource<GameObject>(respath);

        propItemObj = (GameObject)Instantiate(resObj);
        cachedPropTrans = propItemObj.transform;
        cachedPropTrans.parent = trans;
        cachedPropTrans.localPosition = Vector3.zero;
        cachedPropTrans.localRotation = Quaternion.Euler(0, yaw, 0);
        cachedPropTrans.localScale = Vector3.one;

        ModifyChild(cachedPropTrans);

        Collider[] tmps = propItemObj.GetComponentsInChildren<Collider>(true);
        if (tmps != null)
        {
            for (int i = 0; i < tmps.Length; i++)
            {
                tmps[i].isTrigger = true;
            }
        }
    }

    /// <summary>
    /// The visual child named after the prop resource is the one FixedUpdate lowers to the ground.
    /// A name card is built at camera height only when none exists, and the transform effect is
    /// spawned there.
    /// </summary>
    protected void ModifyChild(Transform propTrans)
    {
        propChild = propTrans.FindChild(seekProp.res);
        if (propChild != null && Mathf.Abs(seekProp.heightModify) > 0)
            propChild.localPosition = seekProp.heightModify * Vector3.up;
        if (namecard == null)
        {
            namecard = new GameObject("NameCard").transform;
            namecard.parent = trans;
            namecard.localPosition = seekProp.cameraHigh * Vector3.up;
            namecard.localRotation = Quaternion.identity;
            namecard.localScale = Vector3.one;
        }

        var cache_position = trans.position + seekProp.cameraHigh * Vector3.up;
        Level.Instance.AddCacheEffect(cache_position, Vector3.zero, seekProp.transformEffect);
    }

    /// <summary>
    /// Clears prop bounds and the pending snap, and destroys any loaded prop model. Die passes
    /// false to keep the arsenal, which it has already dropped.
    /// </summary>
    public void DestroyPrevItems(bool includingArsenal = true)
    {
        curMap = null;
        tryPropHit = false;
        if (propItemObj != null)
        {
            Destroy(propItemObj);
            propItemObj = null;
            cachedPropTrans = null;
        }
        if (includingArsenal && arsenal != null)
        {
            arsenal.Drop(true);
        }
    }

    /// <summary>
    /// The first call scans the hierarchy for every actor part name and hides and caches the ones
    /// found. Later calls only re-hide the cache, so parts added after the first scan are not
    /// picked up.
    /// </summary>
    private void Recursive()
    {
        if (!recursive)
        {
            recursive = true;
            foreach (var i in GameData.instance.ActorParts)
            {
                var n = Util.FindChildrenRecursive(trans, i);
                if (n != null)
                {
                    n.gameObject.SetActive(false);
                    parts[i] = n.gameObject;
                }
            }
        }
        else
        {
            foreach (var i in parts.Values)
            {
                i.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Same as Recursive but for the actor's free parts. The cache is filled only on the first
    /// call, so later calls with another actor id keep the first actor's parts.
    /// </summary>
    private void RecursiveFreeSubjoin(int actorid)
    {
        if (!recursivedFree)
        {
            recursivedFree = true;
            owns.Clear();
            var freePart = GameData.instance.GetFreePart(actorid);
            if (freePart != null)
            {
                foreach (var i in freePart)
                {
                    var n = Util.FindChildrenRecursive(trans, i);
                    if (n != null)
                    {
                        n.gameObject.SetActive(false);
                        owns[i] = n.gameObject;
                    }
                }
            }
        }
        else
        {
            foreach (var i in owns.Values)
            {
                i.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Props ignore weapon picks, monsters and zombies are reshaped from their role, and the rest
    /// pick the given weapon. The local player reports the weapon id in every case.
    /// </summary>
    public void PickWeapon(int weaponid, int ammoid, int ammoReserve, int ammoInClip)
    {
        if (seekProp != null) { }
        else if (isMonster)
        {
            arsenal.ReshapeMonster(_role);
        }
        else if (isZombie)
        {
            arsenal.ReshapeZombie(_role);
        }
        else
        {
            arsenal.Pick(weaponid, ammoid, ammoReserve, ammoInClip);
        }
        if (isUser) ClientManager.SendWeaponChanged(weaponid);
    }
    public void Skill(int skillid)
    {
        var skill = GameData.instance.GetBioSkill(skillid);
        if (skill == null) return;
        skillInfo = skill;
        // Marks the skill as active until the longer of cooldown and duration. Cooldown 20 with
        // duration 8 gives 20 s.
        skillActiveTime = Time.time + Mathf.Max(skill.cd, skill.duration);
        if (isUserDeed)
        {
            if (weapon != null)
            {
                if(weapon.WeaponAnimator ==null)
                    weapon.GetComponent<AnimationAct>().Skill();
                else
                    weapon.WeaponAnimator.Skill();
                weapon.Prepare(true, false);
            }
            ACacheEffects.Add(skill.uiEffect, skill.duration);
        }
        else
        {
            Level.Instance.AddSkillEffect(trans, skill.modelEffect, skill.duration, true);
        }
        
        // Only one timed effect runs per cast. Rage fields take priority over steel fields, and
        // steel over fog.
        if (skill.rageHpMinus > 0 || Math.Abs(skill.rageSpeedPlus) > 0.01f || skill.rageCrickMinus != 0)
        {
            Level.RemoveSkillEffect(trans, "Zombie_Recovery");
            StartCoroutine(RageSkillTask(skill));
        }
        else if (skill.steelHpRate != 0 || skill.steelAcRate != 0 || skill.steelCrickMinus != 0)
        {
            StartCoroutine(SteelSkillTask(skill));
        }
        else if (skill.fogSpeedMinus != 0 || skill.jumpSpeedRate != 0 || skill.fogDetect != 0)
        {
            StartCoroutine(FogSkillTask(skill));
        }
    }
    /// <summary>
    /// Applies rage speed and knockback reduction for the skill's duration. A newer rage cast or
    /// Reset changes rageIndex, so this run then skips the restore.
    /// </summary>
    private IEnumerator RageSkillTask(BioSkill skill)
    {
        var tmpIndex = ++rageIndex;
        skillSpeedPlus = skill.rageSpeedPlus;
        // Percent to factor: a rageCrickMinus of 40 gives 0.6, so later knockback lasts 0.6 as
        // long at 0.6 the speed.
        skillRecedeRate = (100 - skill.rageCrickMinus) * 0.01f;
        yield return new WaitForSeconds(skill.duration);
        if (tmpIndex == rageIndex)
        {
            skillRecedeRate = 1;
            skillSpeedPlus = 0;
            if (isUserDeed)
            {
                ACacheEffects.Remove(skill.uiEffect);
                if (weapon != null)
                    if (weapon.enabled)
                        weapon.Prepare(false, false);
            }
            skillInfo = null;
        }
    }
    /// <summary>
    /// Same token pattern as RageSkillTask, but only knockback is reduced. The rate field is
    /// shared, so whichever task finishes last restores it.
    /// </summary>
    private IEnumerator SteelSkillTask(BioSkill skill)
    {
        var tmpIndex = ++steelIndex;
        skillRecedeRate = (100 - skill.steelCrickMinus) * 0.01f;
        yield return new WaitForSeconds(skill.duration);
        if (tmpIndex == steelIndex)
        {
            skillRecedeRate = 1;
            if (isUserDeed)
            {
                ACacheEffects.Remove(skill.uiEffect);
                if (weapon != null)
                    weapon.Prepare(false, false);
            }
            skillInfo = null;
        }
    }
    /// <summary>
    /// Slows by fogSpeedMinus, rescales gravity and hides the body from others for the duration.
    /// Renders come back only if the round is still running and the character lives.
    /// </summary>
    private IEnumerator FogSkillTask(BioSkill skill)
    {
        var tmpIndex = ++fogIndex;
        skillSpeedPlus = -skill.fogSpeedMinus;
        // jumpSpeedRate scales gravity in percent. For example, 50 halves gravity; 0 keeps it.
        Gravity = skill.jumpSpeedRate != 0 ? GravityInit * skill.jumpSpeedRate * 0.01f : GravityInit;
        if (!isUserDeed) ShowRenders(false);
        yield return new WaitForSeconds(skill.duration);
        if (tmpIndex == fogIndex)
        {
            skillSpeedPlus = 0;
            Gravity = GravityInit;
            if (isUserDeed)
            {
                ACacheEffects.Remove(skill.uiEffect);
                if (weapon != null)
                    weapon.Prepare(false, false);
            }
            else if (Status.Rounding && alive)
            {
                ShowRenders(true);
            }
            skillInfo = null;
        }
    }
    /// <summary>
    /// Also keeps Invisible in step, and toggles the matrix mark with visibility for matrix roles.
    /// </summary>
    private void ShowRenders(bool enable)
    {
        Invisible = !enable;
        foreach (var i in renders)
        {
            i.enabled = enable;
        }
        if (client.DataPool.IsMatrix(roleid))
        {
            if (enable) AttachMatrixMark();
            else RemoveMatrixMark();
        }
    }
    /// <summary>
    /// Acts only when the request differs from the current state, so repeated calls are cheap.
    /// Weapon and subjoin renderers follow too, when a weapon exists.
    /// </summary>
    public void SetVisible(bool visible)
    {
        if (Invisible != visible) return;
        ShowRenders(visible);
        if (weapon != null)
        {
            var list = weapon.GetComponentsInChildren<Renderer>();
            foreach (var i in list) i.enabled = visible;
            foreach (var i in arsenal.subjoins)
            {
                list = i.subjoin.GetComponentsInChildren<Renderer>();
                foreach (var j in list) j.enabled = visible;
            }
        }
    }
    public void ShootPrepare(int weaponid)
    {
        if (Active) behaviour.ShootPrepare(weaponid);
    }
    /// <summary>
    /// Records the attack time only for commands that pass the Active gate.
    /// </summary>
    public void Shoot(Vector3 from, Vector3 dir, List<TargetHit> targets, int specialAtkType = 0)
    {
        if (!Active) return;
        lastAttackTime = Time.time;
        behaviour.Shoot(from, dir, targets, specialAtkType);
    }
    public void MultiShoot(List<ShootHit> shoots)
    {
        if (!Active) return;
        lastAttackTime = Time.time;
        behaviour.MultiShoot(shoots);
    }
    public void ThrowGrenade(Vector3 from, Vector3 speed, int grenadeid)
    {
        if (Active) behaviour.ThrowGrenade(from, speed, grenadeid);
    }
    /// <summary>
    /// No Active check, so grenades already thrown still explode after the thrower dies.
    /// </summary>
    public void ExplodeGrenade(Vector3 from, int grenadeid, int serial)
    {
        behaviour.ExplodeGrenade(from, grenadeid, serial);
    }
    public void FillBullet() { if (Active) behaviour.FillBullet(); }
    /// <summary>
    /// A viewing-only character has no active behaviour, so the weapon is told directly.
    /// </summary>
    public void FillBulletStop(int times)
    {
        if (Active) behaviour.FillBulletStop(times);
        else if (viewing && weapon != null) weapon.FillBulletStop(times);
    }
    public void ChangeWeapon(int weaponpos)
    {
        if (alive) behaviour.ChangeWeapon(roleid, weaponpos);
    }
    public void Thump(int type)
    {
        if (weapon != null) weapon.Attack(type);
    }
    public void Action(int act)
    {
        if (alive) behaviour.Action(act);
    }
    /// <summary>
    /// The vector sent carries vertical speed in y and gravity in both x and z, not horizontal
    /// velocity.
    /// </summary>
    private void JumpNotify()
    {
        var speed = Speed;
        speed.y = velocityY;
        speed.x = speed.z = Gravity;
        if (alive == false) return;
        behaviour.Jump(trans.position, speed);
    }
    public void SkillReady(int skillid, Vector3 from, Vector3 dir)
    {
        if (!Active) return;
        behaviour.SkillReady(skillid, from, dir);
    }
    public void SkillFire(int skillid, Vector3 from, Vector3 dir, List<int> targets, Vector3 dest)
    {
        if (!Active) return;
        behaviour.SkillFire(skillid, from, dir, targets, dest);
    }
    public void Sight(int type)
    {
        if (!Active) return;
        behaviour.Sight(type);
    }

    /// <summary>
    /// The direction is made horizontal and points from this character toward the source. With a
    /// positive gap on an active object the hurt is replayed after the delay, otherwise at once.
    /// </summary>
    public void OnHurt(int shooter, TargetDamage damage, Vector3 from, float gap)
    {
        var hurtdir = from - trans.position;
        hurtdir.y = 0;
        if (gap > 0 && gameObject.activeInHierarchy)
        {
            StartCoroutine(DelayHurt(shooter, damage, hurtdir, gap));
        }
        else
        {
            OnHurt(shooter, damage, hurtdir);
        }
    }

    private IEnumerator DelayHurt(int shooter, TargetDamage damage, Vector3 dir, float delay)
    {
        yield return new WaitForSeconds(delay);
        OnHurt(shooter, damage, dir);
    }

    /// <summary>
    /// Raises HurtEvent, spawns hit effects, and for the local zombie starts knockback from the
    /// shooter's gun values. Nothing happens unless both time and speed are positive.
    /// </summary>
    private void OnHurt(int shooter, TargetDamage damage, Vector3 dir)
    {
        if (HurtEvent != null) HurtEvent(shooter, dir, damage);
        OnHurt(shooter, damage, dir, trans.position);
        if (isZombie && isUser)
        {
            recedeDir = dir;
            recedeDir.Normalize();
            float time = 0;
            float velocity = 0;

            PlayerData shooterPlayer = client.DataPool.GetPlayerData(shooter);
            if (shooterPlayer != null)
            {
                Gun shooterGun = GameData.instance.GetGun(shooterPlayer.weaponid);
                if (shooterGun != null)
                {
                    time = shooterGun.bioHit;
                    velocity = shooterGun.bioHitSpeed;
                }
            }

            if (time > 0 && velocity > 0)
            {
                StartCoroutine(RecedeTask(time, velocity));
            }
        }
        if (isZombie)
        {
            Level.RemoveSkillEffect(trans, "Zombie_Recovery");
        }
    }
    /// <summary>
    /// Pushes away from the source, since Speed returns -recedeSpeed, with quadratic decay. For
    /// time 0.4 and speed 6, at 0.2 s the factor is 1 - 0.25 = 0.75, giving 4.5 m/s. Both values
    /// are scaled by skillRecedeRate when the run starts.
    /// </summary>
    private IEnumerator RecedeTask(float time, float velocity)
    {
        var tmpIndex = ++recedeIndex;
        recedeElapse = 0;
        velocity *= skillRecedeRate;
        recedeTime = time * skillRecedeRate;
        while (alive && tmpIndex == recedeIndex && recedeElapse < recedeTime)
        {
            var rate = recedeElapse / recedeTime;
            recedeSpeed = velocity * (1 - rate * rate) * recedeDir;

            yield return 0;
            recedeElapse += Time.deltaTime;
        }
        if (tmpIndex == recedeIndex) ResetRecede();
    }
    /// <summary>
    /// Starts at int.MaxValue until the first knockback resets it.
    /// </summary>
    protected float recedeElapse = int.MaxValue;

    private void ResetRecede()
    {
        recedeTime = 0;
        recedeElapse = 0;
        recedeSpeed = Vector3.zero;
        recedeDir = Vector3.zero;
    }

    /// <summary>
    /// Zeroing the skill tokens makes any pending skill task see a mismatch and skip its restore.
    /// Gravity is set to a literal 10.
    /// </summary>
    private void ResetSkills()
    {
        skillRecedeRate = 1;
        skillSpeedPlus = 0;
        Gravity = 10f;
        rageIndex = 0;
        steelIndex = 0;
        fogIndex = 0;
        Invisible = false;
        skillInfo = null;
        Level.RemoveSkillEffect(trans, "Zombie_Recovery");
    }

    /// <summary>
    /// Static so that effects can be spawned for any target. Effects and sound are skipped when the
    /// target is the local hero, body hits show 0.75 m above the position, and audio plays only for
    /// positive role ids.
    /// </summary>
    public static void OnHurt(int shooter, TargetDamage damage, Vector3 dir, Vector3 pos)
    {
        var sufferer = client.DataPool.GetPlayerData(damage.targetid);

        if (sufferer != null && client.DataPool.IsHero(sufferer.roleid) == false)
        {
            var loc = pos + damage.hitpos.toVector3();
            if (damage.hitpart == HitPart.Body) loc = pos + Vector3.up * 0.75f;
            var efid = client.TipInjure.GetHitEFX(sufferer, damage.hitpart);

            Level.Instance.AddHitEffect(efid, loc, dir);

            if (sufferer.roleid > 0)
            {
                var audio = client.TipInjure.GetAudio(sufferer, efid);
                AudioTools.PlayAudio(audio, loc, 0.85f);
            }
        }
    }

    /// <summary>
    /// User-side characters stop after the event and the recovery effect. Others also remove hunter
    /// and active skill model effects.
    /// </summary>
    public void OnKilled(int shooter, int killtype)
    {
        
        if (DeadEvent != null) DeadEvent(shooter, killtype);

        Level.RemoveSkillEffect(trans, "Zombie_Recovery");
        if (isUserDeed) return;

        if (arsenal != null)
        {
            Level.RemoveHunterEffect(arsenal.BoneSpine2);
        }

        if (skillInfo != null)
        {
            Level.RemoveSkillEffect(trans, skillInfo.modelEffect);
        }
    }

    /// <summary>
    /// Source priority: prop death sound, then bio property, then challenge monster, then a
    /// gendered voice line.
    /// </summary>
    public void PlayDieAudio()
    {
        if (seekProp != null)
        {
            AudioTools.PlayAudio(seekProp.deathSoundId, false);
        }
        else if (bioProperty != null)
        {
            AudioTools.PlayAudio(bioProperty.deadAudio, false);
        }
        else if (challengeMonster != null)
        {
            AudioTools.PlayAudio(challengeMonster.deadAudio, false);
        }
        else
        {
            AudioEffects.AudioExtra(Property, "Dying_", gameObject);
        }
    }

    /// <summary>
    /// Order matters: the arsenal drops before Reset(true) disables the component, and the later
    /// prop cleanup keeps the arsenal.
    /// </summary>
    public void Die()
    {
        if (arsenal != null) arsenal.Drop(true);
        Speed = Vector3.zero;
        Reset(true);
        HitBeforeDie = false;
        if (!isUser) ClientManager.Remove(roleid);
        if (animactionAct != null)
        {
            animactionAct.Stop();
        }
        DestroyPrevItems(false);
    }

    public void Appear(bool appear)
    {
        ShowRenders(appear);
        ActiveCollider(appear);
        behaviour.EnableComponents(appear);
    }

    /// <summary>
    /// The armor renderer shows for 1.2 s, and only when the object is active, because coroutines
    /// cannot start on inactive objects.
    /// </summary>
    public void CloseArmor()
    {
        animactionAct.PlayAction("ShieldOff");
        if (armor != null && gameObject.activeInHierarchy) StartCoroutine(CloseArmor(1.2f));
    }

    private IEnumerator CloseArmor(float delay)
    {
        armor.enabled = true;
        yield return new WaitForSeconds(delay);
        armor.enabled = false;
    }

    /// <summary>
    /// Restores the state a fresh life needs, and on death removes marks and disables Update.
    /// Registered tasks are stopped and released with false after OnReset runs, then dropped.
    /// </summary>
    public void Reset(bool isDie)
    {
        if (passiveBuff != null)
        {
            StopCoroutine(passiveBuff.Coroutine);
            passiveBuff.Release();
            passiveBuff = null;
        }

        ActiveCollider(!isDie);
        ResetRecede();
        ResetSkills();
        if (isDie)
        {
            RemoveFriendMark();
            RemoveC4Mark();
            RemoveMatrixMark();
            enabled = false;
        }
        if (OnReset != null) OnReset(this);
        foreach (var item in lifeTasks)
        {
            StopCoroutine(item.Value.Coroutine);
            item.Value.Release(false);
        }
        lifeTasks.Clear();
    }

    /// <summary>
    /// Apart from colliders, this clears all motion flags and tokens and forces Stand and Idle
    /// events even if unchanged, which resynchronizes listeners. Enabled remote characters also
    /// restart their animation in idle.
    /// </summary>
    private void ActiveCollider(bool enable)
    {
        foreach (var c in colliders) c.enabled = enable;
        velocityY = 0;
        poseIndex = jumpIndex = 0;
        hovering = cricking = jumping = crouchChanging = crouching = false;

        ChangePose(EPose.Stand, true);
        ChangeMove(EAction.Idle, true);

        if (enable && !isUser && animactionAct != null)
        {
            animactionAct.Stop();
            animactionAct.EnterIdle();
        }
    }

    public void OnRelive()
    {
        SetDefaultStep(true);
        behaviour.OnRelive();
    }
    public void OnFillBullet()
    {
        if (weapon != null) weapon.FillBulletBegin();
    }
    public void OnFillBulletStop(int times)
    {
        if (weapon != null) weapon.FillBulletStop(times);
    }
    /// <summary>
    /// Codes match those doUpDown sends through Action: 2 crouches, 3 stands, 4 reports an empty
    /// clip.
    /// </summary>
    public void OnAction(int act)
    {
        switch (act)
        {
            case 3: Stand(); break;
            case 2: Crouch(); break;
            case 4:
                if (weapon != null) weapon.ClipEmpty();
                break;
        }
    }
    public void OnJump(Vector3 from, Vector3 speed) { Jump(); }
    public bool crouching { get; private set; }
    public bool crouchChanging { get; private set; }
    /// <summary>
    /// The setter adds one to the counter only when the value changes, so its low bit always
    /// reflects the state.
    /// </summary>
    public bool jumping
    {
        get
        {
            return (jumpingInt & 1) != 0;
        }
        private set
        {
            if (((jumpingInt & 1) != 0) == value) return;
            ++jumpingInt;
        }
    }

    public bool Stand() { return ChangePose(false); }
    public bool Crouch() { return ChangePose(true); }

    /// <summary>
    /// Animation-only pose changes for viewing characters. No heights or colliders are resized.
    /// </summary>
    public void StandInView()
    {
        if (crouching)
        {
            crouching = false;
            gameObject.GetComponent<AnimationAct>().PlayCrouchUp();
        }
    }

    public void CrouchInView()
    {
        if (!crouching)
        {
            crouching = true;
            gameObject.GetComponent<AnimationAct>().PlayCrouchDown();
        }
    }

    /// <summary>
    /// The local player cannot stand without room, change pose during the camera dip, or change
    /// while jumping. Robots also wait for a running change to finish. Remote characters always
    /// report success, even when no change is needed.
    /// </summary>
    private bool ChangePose(bool crouch)
    {
        if (isUser)
        {
            if (crouch == false && !hasStandSpace)
            {
                return false;
            }
            if (cricking)
            {
                return false;
            }
            if (crouching != crouch && !jumping)
            {
                StartCoroutine(doUpDown(crouch));
                return true;
            }
        }
        else if (isRobot)
        {
            if (crouching != crouch && !crouchChanging && !jumping)
            {
                StartCoroutine(doUpDown(crouch));
                return true;
            }
        }
        else
        {
            if (crouching != crouch)
            {
                StartCoroutine(doUpDown(crouch));
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// crouching flips first, so the From and To heights follow the new state. Crouching from 1.7
    /// m, the body is 1.42 m halfway through the 0.1 s blend. A newer call stops this one without
    /// finishing it.
    /// </summary>
    private IEnumerator doUpDown(bool crouched)
    {
        var tmpIndex = ++poseIndex;
        crouchChanging = true;
        crouching = crouched;
        Action(crouched ? 2 : 3);

        var time = Time.time;
        var duration = crouched ? 0.1f : 0.1f;

        var lerp = 0f;
        while (tmpIndex == poseIndex && lerp <= 1)
        {
            bodyHeight = Mathf.Lerp(BodyHeightFrom, BodyHeightTo, lerp);
            viewHeight = Mathf.Lerp(ViewHeightFrom, ViewHeightTo, lerp);
            nameHeight = Mathf.Lerp(NameHeightFrom, NameHeightTo, lerp);
            TraitHeights();
            yield return 0;
            lerp = (Time.time - time) / duration;
        }

        if (tmpIndex == poseIndex)
        {
            bodyHeight = BodyHeightTo;
            viewHeight = ViewHeightTo;
            nameHeight = NameHeightTo;
            TraitHeights();
            ChangePose(crouched ? EPose.Crouch : EPose.Stand, false);
        }
        if (tmpIndex == poseIndex) crouchChanging = false;
    }
    /// <summary>
    /// Keeps the controller's base at the feet by centring it at half the height.
    /// </summary>
    private void ResizeController(float h)
    {
        if (controller != null)
        {
            controller.height = h;
            var center = controller.center;
            center.y = h * 0.5f;
            controller.center = center;
        }
    }
    private void ResizeCapsuleCollider(float h)
    {
        if (capsuleCollider != null)
        {
            capsuleCollider.height = h;
            capsuleCollider.center = h * 0.5f * Vector3.up;
            if (isUser) return;
            // Crouched non-local colliders lean forward in proportion to height: 0.1·1.14/1.7 ≈
            // 0.067 m.
            capsuleCollider.center += crouching ? 0.1f * Vector3.forward * h / BodyHeight : Vector3.zero;
        }
    }
    private void RepositionLook(float h)
    {
        if (lookat != null) lookat.localPosition = Vector3.up * h;
    }
    /// <summary>
    /// The name card sits a little forward and to the side, using CrickSwing as its sideways
    /// offset.
    /// </summary>
    private void RepositionName(float h)
    {
        if (namecard != null)
            namecard.localPosition = Vector3.up * h + 0.1f * Vector3.forward + CrickSwing * Vector3.right;
    }
    /// <summary>
    /// Crouched heights are fixed at 1.14 body, 1.0 eye and 1.25 name card, whatever the role's
    /// standing heights.
    /// </summary>
    float BodyHeightFrom { get { return crouching ? BodyHeight : 1.14f; } }
    float BodyHeightTo { get { return crouching ? 1.14f : BodyHeight; } }
    float ViewHeightFrom { get { return crouching ? ViewHeight : 1f; } }
    float ViewHeightTo { get { return crouching ? 1f : ViewHeight; } }
    float NameHeightFrom { get { return crouching ? NameHeight : 1.25f; } }
    float NameHeightTo { get { return crouching ? 1.25f : NameHeight; } }

    /// <summary>
    /// Only the local player is refused while jumping, under a low ceiling, airborne or crouched.
    /// Other characters jump on every call, and a new jump supersedes the old one. It returns true
    /// even when the component is disabled and no jump starts.
    /// </summary>
    public bool Jump()
    {
        if (isUser)
        {
            if (jumping) return false;
            if (NonJumpSpace) return false;
        }

        if (isUser)
        {
            if (hovering || crouching)
            {
                return false;
            }
        }

        if (seekProp != null)
        {
            AudioTools.PlayAudio(seekProp.jumpSoundId, trans.position);
        }
        if (enabled)
            StartCoroutine(DoJump());

        return true;
    }

    /// <summary>
    /// Sets the upward speed and then waits for Update's gravity to bring it to zero at the apex.
    /// It then probes for ground below to time the landing, restores body and nav state, and clears
    /// jumping if still the latest jump.
    /// </summary>
    private IEnumerator DoJump()
    {
        var tmpIndex = ++jumpIndex;
        jumping = true;

        ChangePose(EPose.Jump, false);
        PlayStepAudio(false);

        if (!isUser)
        {
            if (animactionAct != null)
                animactionAct.JumpUp();

            if (isRobot && navMeshAgent != null && navMeshAgent.enabled)
            {
                navMeshAgent.Stop();
                navMeshAgent.enabled = false;
            }
        }
        else
        {
            // The local player's controller shrinks to 1.6 m while airborne and goes back to the
            // pose height after the apex.
            bodyHeight = 1.6f;
            ResizeController(bodyHeight);
        }

        var velocity = Consts.VelocityJump(JumpHeight, Gravity);

        velocityY = velocity;

        JumpNotify();

        while (jumpIndex == tmpIndex && velocityY > 0) yield return 0;

        // The fall time defaults to rise time if the ground probe below finds nothing within its
        // 10 s limit.
        var peakTime = velocity / Gravity;
        var time = Time.time;

        var downTime = peakTime;
        const float LAND_TIME = 0.2f;
        while (jumpIndex == tmpIndex && Time.time < time + 10)
        {
            Ray ray = new Ray(trans.position + 0.36f * Vector3.up, -Vector3.up);
            RaycastHit hitInfo;

            if (Physics.SphereCast(ray, 0.35f, out hitInfo, JumpHeight))
            {
                // The hit distance is padded by LAND_TIME, and the landing animation later starts
                // that much earlier than the computed fall time.
                downTime = Util.FreeFallTime(velocityY, hitInfo.distance + LAND_TIME, Gravity);
                break;
            }

            yield return 0;
        }

        // The local player waits for Update to see ground, which clears hovering. Others wait on
        // timers.
        if (isUser)
        {
            bodyHeight = BodyHeightTo;
            ResizeController(bodyHeight);

            while (hovering) yield return 0;
        }
        else
        {
            if (jumpIndex == tmpIndex)
            {
                yield return new WaitForSeconds(downTime - LAND_TIME);
                if (animactionAct != null)
                    animactionAct.JumpDown();
            }
            if (jumpIndex == tmpIndex)
                yield return new WaitForSeconds(0.25f + 0.22f);
        }

        // On landing, the local player adds 20 to the layer count when standing on a static object
        // of layer 2 or 20. Robots get their NavMesh agent back.
        if (jumpIndex == tmpIndex && alive)
        {
            if (isUser)
            {
                Ray ray = new Ray(trans.position + 0.36f * Vector3.up, -Vector3.up);
                RaycastHit hitInfo;

                if (Physics.SphereCast(ray, 0.35f, out hitInfo, JumpHeight))
                {
                    var go = hitInfo.transform.gameObject;
                    var layer = go.layer;
                    if (go.isStatic)
                    {
                        if (layer == 20 || layer == 2)
                        {
                            hackLayerCounts += 20;
                        }
                    }
                }
            }
            else
            {
                if (animactionAct != null)
                {
                    animactionAct.JumpFinish();
                    animactionAct.EnterIdle();
                }

                if (isRobot && navMeshAgent != null)
                {
                    navMeshAgent.enabled = true;
                    navMeshAgent.Resume();
                }
            }

            // Re-sends the current action to listeners. The later switch to Idle happens silently
            // without an event.
            ChangePose(EPose.Stand);
            ChangeMove(action, true);
            FallAudio();
        }

        if (jumpIndex == tmpIndex)
        {
            jumping = false;
            action = EAction.Idle;
        }
    }

    /// <summary>
    /// Props are silent. Passing false bumps the token, which ends any running step loop.
    /// </summary>
    public void PlayStepAudio(bool playing, float delay = 0)
    {
        if (seekProp != null) return;
        if (playing) StartCoroutine(StepAudio(delay));
        else ++stepIndex;
    }

    void FallAudio()
    {
        if (stepAudio == null) return;
        if (seekProp != null) return;
        AudioManager.ConfigAudio(audio, stepAudio.clip, false, stepAudio.volume, 0.5f);
        audio.Play();
    }
    /// <summary>
    /// Plays the step clip once per gap while running. stepTime is shared, so a restarted loop does
    /// not replay before a gap has passed.
    /// </summary>
    private IEnumerator StepAudio(float delay)
    {
        if (stepAudio == null) yield break;
        if (delay > 0) yield return new WaitForSeconds(delay);

        var index = ++stepIndex;

        AudioManager.ConfigAudio(audio, stepAudio.clip, false, stepAudio.volume, 1f);
        while (index == stepIndex && running)
        {
            if (Time.time > stepTime + stepAudio.gap)
            {
                audio.Play();
                stepTime = Time.time;
            }
            yield return new WaitForSeconds(stepAudio.gap);
        }
    }
    private float stepTime = 0;

    /// <summary>
    /// Keeps an already set step sound unless forced, as on relive, where the current map's sound
    /// is loaded again.
    /// </summary>
    private void SetDefaultStep(bool force)
    {
        if (stepAudio != null && !force) return;
        stepAudio = AudioTools.FromAudio(client.DataPool.CurrentMap.stepAudio);
    }

    public void AttachFriendMark()
    {
        Util.AttachMark(namecard, "FriendMark", LowTime);
    }
    public void RemoveFriendMark()
    {
        Util.RemoveMark(namecard, "FriendMark");
    }
    public void AttachC4Mark()
    {
        Util.AttachMark(namecard, "C4Mark", 0.35f);
    }
    public void RemoveC4Mark()
    {
        Util.RemoveMark(namecard, "C4Mark");
    }
    public void AttachMatrixMark()
    {
        Util.AttachMark(namecard, "Muti_Mark", 0.3f);
    }
    public void RemoveMatrixMark()
    {
        Util.RemoveMark(namecard, "Muti_Mark");
    }
    #region Modes
    /// <summary>
    /// Skips unchanged values unless forced. The event receives the stored value.
    /// </summary>
    private void ChangeMove(EAction a, bool force = false)
    {
        if (action == a && !force) return;
        action = a;
        if (MoveChangeEvent != null) MoveChangeEvent(action);
    }
    private void ChangePose(EPose p, bool force = false)
    {
        if (pose == p && !force) return;
        pose = p;
        if (PoseChangeEvent != null) PoseChangeEvent(pose);
    }
    #endregion
    #region Traits
    /// <summary>
    /// Props take height, eye (clamped to 0.3–2 m) and radius from the prop table, with the name
    /// 0.2 m above. Characters get gender-based standing heights, which also become the standing
    /// base values.
    /// </summary>
    private void Traits()
    {
        if (seekProp != null)
        {
            bodyHeight = seekProp.height;
            viewHeight = Mathf.Clamp(seekProp.cameraHigh, 0.3f, 2f);
            nameHeight = bodyHeight + 0.2f;
            if (controller != null) controller.radius = seekProp.radius;
            if (capsuleCollider != null) capsuleCollider.radius = seekProp.radius;
        }
        else
        {
            if (controller != null) controller.radius = 0.35f;
            if (capsuleCollider != null) capsuleCollider.radius = 0.35f;
            bodyHeight = BodyHeight = gender == 0 ? 1.65f : 1.7f;
            viewHeight = ViewHeight = gender == 0 ? 1.5125f : 1.5236f;
            nameHeight = NameHeight = gender == 0 ? 1.75f : 1.8f;
            // Camp 4 takes its current heights from the capsule: a 2.0 m capsule gives eye 1.8 and
            // name 2.2. The stored standing values stay gender-based, so crouch and stand blends
            // use those.
            if (_role.camp == 4 && capsuleCollider != null)
            {
                bodyHeight = capsuleCollider.height;
                viewHeight = capsuleCollider.height * 0.9f;
                nameHeight = capsuleCollider.height + 0.2f;
            }
        }
        TraitHeights();
    }

    /// <summary>
    /// Applies the current heights to every dependent object, and must run after any height change
    /// to keep colliders, camera and name card in step.
    /// </summary>
    private void TraitHeights()
    {
        ResizeController(bodyHeight);
        ResizeCapsuleCollider(bodyHeight);
        RepositionLook(viewHeight);
        RepositionName(nameHeight);

        if (ViewBody != null) ViewBody.localPosition = new Vector3(0, viewHeight - LowTime, 0.2f);
    }
    #endregion

    public void OnWeaponSwitched()
    {        
        if (animactionAct != null)
        {
            animactionAct.SwitchLocmotionState();
        }
    }
}
