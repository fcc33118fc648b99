/*
 * Abstract base for a weapon held by a Warrior. Awake caches the two effect sets, the first child
 * model, and the FX and FX_LOD children; Attach then binds the warrior, light range and ammo and
 * calls ResetWeapon, which clears the busy flags and queue and starts the TakeIn coroutine.
 * Attack(int) requests start a fire coroutine at once when idle or wait in attack_priors for
 * PriorTask to run them in order. Subclasses override the fire, take-in and shot coroutines and
 * most numeric properties, and Hit turns raycast hits into TargetHit records.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using client;
using com.syvanex.gclient;

public abstract class AWeapon : AObject
{
    protected bool operating = false;
    protected bool prepared = false;

    /// <summary>
    /// Each busy flag is stored as a counter whose lowest bit is the current value; the setters add
    /// one only on a real change, so e.g. 0 (false) becomes 1 when set true, stays 1 on a repeated
    /// true, and becomes 2 (false) when set false.
    /// </summary>
    private int takeIningInt = 0;
    private int firingInt = 0;
    private int reloadingInt = 0;

    internal GameObject modelRenderer;

    public MuzzleFlashType muzzleFlashType;

    protected Warrior warrior;
    public AnimationAct WeaponAnimator { get; private set; }
    public int attack_type { get; set; }
    public int  actType = 1;
    public int shootType = 3;
    [HideInInspector]
    protected int _ammoid = -1;
    [HideInInspector]
    public int ammoReserve = -1;
    [HideInInspector]
    public int ammoInClip = -1;
    internal int texId = -1;
    /// <summary>
    /// Pending attack types used while the weapon is busy; PriorTask drains it from the front.
    /// </summary>
    protected readonly LinkedList<Task> attack_priors = new LinkedList<Task>();

    protected Transform cachedTrans;
    private GameObject cachedGo;
    protected object attackParams; 

    [HideInInspector]
    internal AWeaponEffets effets;


    [HideInInspector]
    internal AWeaponEffets effetsL;
    protected AWeapon vice;
    protected GameObject fxLod;

    protected Color crossColor = Color.green;
    protected readonly List<GameObject> fxObjs = new List<GameObject>();
    protected List<TargetHit> cachedTargetHits = new List<TargetHit>(3);

    public virtual void SetFxActive(bool active)
    {
        
    }
    protected struct Task
    {
        public int type;
    }

    public bool TakeIning
    {
        get { return (takeIningInt & 1) != 0; }
        protected set
        {
            var oldVal = (takeIningInt & 1) != 0;
            if (oldVal == value) return;
            ++takeIningInt;
        }
    }

    public bool Firing
    {
        get { return (firingInt & 1) != 0; }
        protected set
        {
            var oldVal = (firingInt & 1) != 0;
            if (oldVal == value) return;
            ++firingInt;
        }
    }

    public bool Reloading
    {
        get { return (reloadingInt & 1) != 0; }
        protected set
        {
            var oldVal = (reloadingInt & 1) != 0;
            if (oldVal == value) return;
            ++reloadingInt;
        }
    }

    public Transform firePoint { get { return effets.firePoint; } }
    public abstract float ShootFreq { get; }
    private GameObject muzzleFlash { get { return effets.muzzleFlash; } }
    #region Operating

    /// <summary>
    /// True when an ammo id is set and differs from 900000; PlayEffects then uses the AmmoCart
    /// color instead of AmmoNormal.
    /// </summary>
    protected bool ShopState
    {
        get
        {
            return (_ammoid != -1 && _ammoid != 900000);
        }
    }

    /// <summary>
    /// SetPlayer assigns warrior before ShotLightRange picks its range from it and before
    /// ResetWeapon reads warrior.isUserDeed; ammo is set before ResetWeapon calls Initialize.
    /// </summary>
    public void Attach(Warrior host,int weaponid, int idammo, int reserve, int inClip)
    {
        Synch(weaponid);
        SetPlayer(host);
        ShotLightRange();
        SetAmmo(idammo, reserve, inClip);
        ResetWeapon();
    }

    /// <summary>
    /// The secondary weapon gets the warrior assigned directly, without SetPlayer, so it binds no
    /// animator and sends no WeaponSwitched message; its effects start stopped.
    /// </summary>
    public void SetVice(AWeapon v, Warrior host, int weaponid, int idammo, int reserve, int inClip)
    {
        vice = v;
        vice.warrior = host;
        vice.Synch(weaponid);
        vice.SetAmmo(idammo, reserve, inClip);
        vice.Initialize();
        vice.StopEffects();
    }

    public virtual void Recover() { }

    public virtual void ClipEmpty() { }

    public virtual void FillBulletBegin() { }

    public virtual void FillBulletStop(int times) { }

    public virtual void ReFull(bool all = true) { }

    /// <summary>
    /// Idle means none of the three busy flags is set; every attack path checks this before
    /// starting a coroutine.
    /// </summary>
    public virtual bool IsIdle()
    {
        return !(Firing || Reloading || TakeIning);
    }

    public virtual bool IsClipFull{get{return true;}}

    public virtual bool IsReserveEmpty { get { return ammoReserve <= 0; } }

    public virtual bool IsClipEmpty { get { return false; } }

    public bool PrepareEnabled
    {
        get;
        protected set;
    }

    public bool Praparing
    {
        get{return operating || prepared;}
    }

    public virtual int PrepareType { get { return -1; } }

    public virtual float Zoom { get { return 1; } }

    public virtual bool HasPrepare { get { return false; } }

    public virtual bool Prepared { get { return prepared; } }

    public virtual void Prepare(bool enable, bool acc = false) { }

    public virtual float ReloadGap { get { return 0; } }

    public virtual float FireTime { get { return fireTime; } }

    public virtual int fireIndex { get; protected set; }

    public virtual bool CanFireViewing { get { return true; } }

    public virtual Color CrossColor { get { return crossColor; } }
    /// <summary>
    /// For the user's warrior a fire coroutine starts whenever idle; other warriors also need a
    /// non-empty clip and pass data on through attackParams to OneShot. Reads warrior, so Attach or
    /// SetVice has to run first.
    /// </summary>
    public override void Attack(object data = null)
    {
        if (warrior.isUser)
        { // 用户自动开火
            if (IsIdle())
            {
                StartCoroutine(FireTask());
            }
        }
        else
        {// 机器周期开火
            if (IsIdle() && !IsClipEmpty)
            {
                attackParams = data;
                StartCoroutine(OneShot());
            }
        }
    }
    // 攻击加入攻击队列
    public virtual void Attack(int type)
    {
        if (IsIdle())
        {

            attack_type = type;
            StartCoroutine(FireTask());
        }
        else
        {
            // Busy: the type is queued unless it equals the last queued type, so repeated requests
            // collapse to one entry; PriorTask is started only when this add made the queue length
            // one.
            if (attack_priors.Count < 1 || attack_priors.Last.Value.type != type)
            {
                attack_priors.AddLast(new Task { type = type });
                if (attack_priors.Count < 2)
                    StartCoroutine(PriorTask());
            }
        }
    }

    public virtual void AttackPrepare(int para) { }

    /// <summary>
    /// Polls every frame until the weapon is idle, then fires the front type and removes it,
    /// pausing 0.1 seconds between queued shots; it stops when the queue empties or when the clip
    /// is empty, the latter leaving the entries queued.
    /// </summary>
    IEnumerator PriorTask()
    {
        while(attack_priors.Count > 0)
        {
            if (IsIdle())
            {
                if (IsClipEmpty)
                    yield break;

                attack_type = attack_priors.First.Value.type;
                StartCoroutine(FireTask());
                attack_priors.RemoveFirst();
                if (attack_priors.Count < 1)
                    yield break;
                yield return new WaitForSeconds(0.1f);
            }
            yield return null;
        }
    }
    protected virtual IEnumerator TakeIn() { yield return null; }

    public virtual IEnumerator FireTask() { yield return null; }

    protected virtual IEnumerator OneShot() { yield return null; }

    protected void SetPlayer(Warrior attachedWarrior)
    {
        // Skips rebinding when the same warrior is attached again and an animator is already
        // known.
        if (warrior == attachedWarrior && WeaponAnimator != null)
            return;
        warrior = attachedWarrior;
        // The weapon's own AnimationAct wins over the warrior's.
        WeaponAnimator = GetComponent<AnimationAct>();
        if (WeaponAnimator == null) WeaponAnimator = warrior.GetComponent<AnimationAct>();
        if (WeaponAnimator != null)
        {
            WeaponAnimator.SetPlayer(warrior);
        }
        // Notifies components on the warrior and its children of the new weapon; receivers are
        // optional.
        warrior.BroadcastMessage("WeaponSwitched", this, SendMessageOptions.DontRequireReceiver);
    }

    protected virtual void SetAmmo(int idammo, int reserve, int inClip)
    {
        ammoid = idammo;
        ammoInClip = inClip;
        ammoReserve = reserve;
        // A negative reserve is stored as 0, while the clip count is kept as given.
        if (ammoReserve < 0) ammoReserve = 0;
    }

    public virtual int ammoid
    {
        get { return _ammoid; }
        set { _ammoid = value; }
    }

    protected virtual void Initialize() { }
    #endregion

    #region Fireing

    /// <summary>
    /// Pairs each FX object with the entry at the same index; extra entries on either side are
    /// ignored.
    /// </summary>
    protected void AttachFX(IList<int> fxtype, Warrior player)
    {
        if (fxtype != null)
        {
            for (int i = 0; i < fxtype.Count && i < fxObjs.Count; ++i)
            {
                AttachFX(fxObjs[i], fxLod,fxtype[i], player);
            }
        }
    }

    protected static void AttachFX(GameObject fx, GameObject fxLod, int fxtype, Warrior player)
    {
        if (fx != null)
        {
            // The object is shown only for a nonzero type, outside dark mode, and not for side-2
            // players in game mode 14.
            bool activeState = (fxtype != 0) && !(DataPool.IsDarkMode || (CurrentRoom.instance.gamemode == 14 && player.side == 2));
            fx.SetActive(activeState);
            if (activeState)
            {
                Transform fxTrans = fx.transform;
                // The type doubles as a count of children to enable; e.g. type 2 with four
                // children turns on children 0 and 1, hands them to the Lod with fxLod, and turns
                // off 2 and 3.
                int fxCount = Mathf.Min(fxtype, fxTrans.childCount);
                int i = 0;
                if (fxCount > 0)
                {
                    Lod lod = fx.GetComponent<Lod>();
                    if (lod == null) lod = fx.AddComponent<Lod>();
                    GameObject[] effects = new GameObject[fxCount];
                    for (; i < fxCount; ++i)
                    {
                        effects[i] = fxTrans.GetChild(i).gameObject;
                        effects[i].SetActive(true);
                    }
                    lod.SetFXMode(effects, fxLod);
                }
                for (; i < fxTrans.childCount; ++i)
                {
                    fxTrans.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
    }
    #endregion


    /// <summary>
    /// Busy flags, prepare state, attack type and queue are cleared before Initialize, and TakeIn
    /// starts last.
    /// </summary>
    protected virtual void ResetWeapon()
    {
        TakeIning = false;
        Reloading = false;
        Firing = false;
        operating = prepared = false;
        PrepareEnabled = false;

        attack_type = 0;
        attack_priors.Clear();
        Initialize();
        // Only the user's own view moves the muzzle renderers to layer 9 and resets the crosshair
        // color.
        if (warrior.isUserDeed)
        {
            effets.SetMuzzleLayer(9);
            effetsL.SetMuzzleLayer(9);
            ACrosshair.OnWeaponReset(CrossColor);
        }
        StopEffects();
        StartCoroutine(TakeIn());
    }

    #region Menbers

    protected float _takeTime = -1;
    /// <summary>
    /// Duration of the TakeIn clip, read once from the animator, cached, and capped at 2 seconds;
    /// -1 marks it unread.
    /// </summary>
    protected float takeTime
    {
        get
        {
            if (_takeTime < 0)
            {
                _takeTime = WeaponAnimator.GetDuration("TakeIn");
                if (_takeTime > 2)
                    _takeTime = 2;
            }
            return _takeTime;
        }
    }

    protected float _fireTime = -1;
    /// <summary>
    /// Same lazy cache for the Fire clip, also capped at 2 seconds.
    /// </summary>
    protected float fireTime
    {
        get
        {
            if (_fireTime < 0)
            {
                _fireTime = WeaponAnimator.GetDuration("Fire");
                if (_fireTime > 2)
                    _fireTime = 2;
            }
            return _fireTime;
        }
    }
    
    #endregion

    protected override void Awake()
    {
        cachedTrans = transform;
        cachedGo = gameObject;
        if (cachedGo.GetComponent<ShaderFilter>() == null)
        {
            cachedGo.AddComponent<ShaderFilter>();
        }

        effets =  AWeaponEffets.From(cachedTrans, "Effets", muzzleFlashType);
        effetsL = AWeaponEffets.From(cachedTrans, "Effets_L", muzzleFlashType);
        // The first direct child with a MeshRenderer is taken as the model; deeper children are
        // not searched.
        for (int i = 0; i < cachedTrans.childCount; ++i)
        {
            Transform child = cachedTrans.GetChild(i);
            MeshRenderer mr = child.GetComponent<MeshRenderer>();

            if (mr != null)
            {
                modelRenderer = mr.gameObject;
                break;
            }
        }
        Transform fxtTrans = Util.FindChildrenRecursive(cachedTrans,"FX", false);
        if(fxtTrans != null){
            fxObjs.Add(fxtTrans.gameObject);
            fxtTrans.gameObject.SetActive(false);
        }
        // FX then FX2 to FX5 are appended only when found, so a missing one shifts later objects
        // down an index and changes which fxtype entry AttachFX pairs them with.
        for (int i = 2; i <= 5; ++i)
        {
            Transform baseFX = Util.FindChildrenRecursive(cachedTrans, new StringBuilder("FX").Append(i).ToString(), false);
            if (baseFX != null)
            {
                fxObjs.Add(baseFX.gameObject);
                baseFX.gameObject.SetActive(false);
            }
        }

        Transform fxlodTrans = Util.FindChildrenRecursive(cachedTrans, "FX_LOD", false);
        if (fxlodTrans != null)
        {
            fxLod = fxlodTrans.gameObject;
            fxLod.SetActive(false);
        }
        isFps = GetComponent<WalkSway>() != null;
    }

    protected virtual void OnEnable()
    {
        effets.GetMuzzleRenderer();
        effetsL.GetMuzzleRenderer();
    }

    protected void ShotLightRange()
    {
        // Shot light range is 10 for the user's own weapon or when no warrior is set, 3 otherwise.
        int pointLightleRange = (warrior == null || warrior.isUserDeed) ? 10 : 3;
        effets.ShotLightRange = pointLightleRange;
        effetsL.ShotLightRange = pointLightleRange;
    }

    /// <summary>
    /// Waits 0.15 seconds after the first frame and then turns both shot lights off.
    /// </summary>
    public IEnumerator Start()
    {
        yield return new WaitForSeconds(0.15f);
        effets.ShotLight = false;
        effetsL.ShotLight = false;
    }

    private bool isFps = false;

    private GameObject _muzzleFlashObj;
    public void AttachMuzzleFlash(GameObject muzzleFlashPrototype)
    {
        // Instantiated only once per weapon, under the muzzle flash node with a zeroed local
        // transform; the vice receives the same prototype.
        if (muzzleFlash != null && _muzzleFlashObj == null)
        {
            _muzzleFlashObj = (GameObject)UnityEngine.Object.Instantiate(muzzleFlashPrototype);
            Transform flashTrans = _muzzleFlashObj.transform;
            flashTrans.parent = muzzleFlash.transform;
            flashTrans.localPosition = Vector3.zero;
            flashTrans.localRotation = Quaternion.identity;
            flashTrans.localScale = Vector3.one;
        }

        if (vice != null) vice.AttachMuzzleFlash(muzzleFlashPrototype);
    }

    protected IEnumerator ShowEffects(float delay)
    {
        PlayEffects();
        yield return new WaitForSeconds(delay);
        StopEffects();
    }
    #region Effect

    protected override void PlayEffects()
    {
        var color = ShopState ? Colors.AmmoCart : Colors.AmmoNormal;
        effets.Play(color);
        // The vice plays only its main effect set, in the same color.
        if (vice != null) vice.effets.Play(color);
    }

    public virtual void OnDisable()
    {
        StopEffects();
    }

    protected override void StopEffects()
    {
        if (effets != null) effets.Stop();
        if (effetsL != null) effetsL.Stop();
        if (vice != null) vice.effets.Stop();
    }

    protected virtual void PlayAudio(AudioArg arg, bool shared = false, float acc = 1)
    {
        // Nothing plays while a clip is still being loaded for this arg.
        if (arg == null || (arg.clip == null && arg.loading)) return;
        // local is true for any warrior other than the user's own view and is passed to both
        // playback paths.
        var local = warrior != null && !warrior.isUserDeed;
        if(arg.clip != null)
        {
            if(shared && audio != null)
            {
                AudioManager.PlayAudio(gameObject, arg.clip, arg.loop, arg.volume, true, local);
            }else if(Level.Instance != null && transform != null)
            {
                Level.Instance.PlayAudio(arg, transform.position, acc, local);
            }
            return;
        }
        if (arg.loading || Level.Instance == null) return;
        // The loading flag keeps later calls from starting a second load of the same arg; the
        // callback stores the clip, registers it with AudioTools and plays it with the same
        // options.
        arg.loading = true;

        Level.Instance.AssetLoader.LoadAudioClip(arg.path, retClip =>
        {
            arg.loading = false;
            arg.clip = retClip;
            AudioTools.AddSource(arg.path, arg.clip);

            if (shared && audio != null)
            {
                AudioManager.PlayAudio(gameObject, arg.clip, arg.loop, arg.volume, true, local);
            }else if(Level.Instance != null && transform != null)
            {
                Level.Instance.PlayAudio(arg, transform.position, acc, local);
            }

        });
    }
    #endregion



    #region InterFace
    public virtual float DistributionMin { get { return 5; } }

    public virtual float DistributionMax { get { return 5; } }

    public virtual float DistributionPlus { get { return 0; } }

    public virtual float DistributionRecovery { get { return 10; } }

    public virtual float SpeedDown { get { return 0.0f; } }

    public virtual float HitGap { get { return 0f; } }

    public virtual float Range { get { return 1000; } }

    public virtual float FanAngle { get { return 0; } }

    public virtual float AssistRange { get { return 0; } }

    public virtual float LocateRange { get { return 0; } }

    public virtual float LocateAngle { get { return 0; } }

    public virtual float RangeFireAuto { get { return 0; } }

    public virtual bool Locked { get { return false; } }

    #endregion

    #region Weapons

    /// <summary>
    /// Returns the research prototype of the item's model type when one exists; otherwise an id
    /// whose last digit is 2 to 9 maps onto the same id ending in 1, e.g. 12345 becomes 12341,
    /// while ids ending in 0 or 1 are returned unchanged.
    /// </summary>
    public static int Prototype(int id)
    {
        var item = GameData.instance.getItem(id);
        if (item != null)
        {
            int t = ResearchData.GetPrototype(item.modelType);
            if (t != -1) return t;
        }
        int k = id % 10;
        if (k > 1 && k != 0)
            id = id / 10 * 10 + 1;
        return id;
    }

    #endregion

    protected bool IsTpsController(RaycastHit hit)
    {
        return warrior.isUser && hit.collider is CharacterController;
    }

    protected bool IsSelfHit(RaycastHit hit)
    {
        return NGUITools.IsChild(hit.collider.transform, cachedTrans);
    }

    public static bool IsIgnoreLayer(RaycastHit hit)
    {
        int mask = hit.collider.gameObject.layer;
        return mask == 16 || mask == 2 ||
    mask == 9 || 13 == mask;
    }

    /// <summary>
    /// Returns null for hits outside the hit layers when forceLayer is set, on the user's
    /// CharacterController, or on this weapon's own hierarchy; otherwise a TargetHit only for a
    /// living Antiknock on the collider's root whose side is not similar to the warrior's.
    /// </summary>
    protected TargetHit Hit(RaycastHit hit, float extra, bool forceLayer = true)
    {
        if (forceLayer && !Config.IsHitLayer(hit.collider.gameObject.layer))
        {
            return null;
        }
        if (IsTpsController(hit)) {
            return null;
        }

        if (IsSelfHit(hit)) return null;

        var go = hit.collider.gameObject;
        var root = NGUITools.GetRoot(go);

        var antiknock = root.GetComponent<Antiknock>();
        if (antiknock && antiknock.alive && !Util.IsSimilar(warrior.side, antiknock.side))
        {
            // extra is added to the ray distance, and the part comes from the collider's object
            // name.
            var dis = hit.distance + extra;
            var part = APenetrator.Part(go.name);

            var trans = antiknock.trans;
            var pos = trans.position;
            // The bullet position is sent relative to the target root, along with the root's world
            // position.
            var bulletPos = hit.point - trans.position;
            return new TargetHit(antiknock.roleid, dis, part, bulletPos.toBean(), pos.toBean());
        }
        return null;
    }

    public virtual void OnDestroy()
    {
        // Releases the weapon's prefab through the asset loader only when a level and warrior
        // exist and the item data is found; FPS weapons, marked by WalkSway in Awake, also pass
        // the warrior's gender.
        if (Level.Instance == null || warrior == null) return;
        var item = GameData.instance.getItem(id);
        if (item == null) return;
        if (isFps)
        {
            Level.Instance.AssetLoader.ReleaseFpsPrefab(item.resource, item.tex, warrior.gender);
        }
        else
        {
            Level.Instance.AssetLoader.ReleaseGunPrefab(item.resource, item.tex);
        }
    }
}
