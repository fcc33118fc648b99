/*
 * Runs item-mode prop effects through static state. Two tables map prop types to buff or refill
 * handlers and to skill handlers, a two-slot queue holds collected skills, and curBuf records the
 * current buff of the isUserDeed role. ProcessPropEffect routes a picked-up prop: types 7 to 11
 * are queued as skills, and other registered types run their handler. UseSkill takes a skill and
 * its handler sends a request to the room server, while the Do methods apply incoming results as
 * teleports, pushes, explosions and rockets. Buffs are PassiveBuff tasks that run a coroutine on
 * the warrior until their end time and then release themselves.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

using client;
using client.data;
using com.syvanex.data;
using com.syvanex.gclient;
using Vec3 = com.syvanex.gclient.Vec3;

public class ItemModeLogic
{
    public const int TypeInvicible = 1;
    public const int TypeSpeedup = 2;
    public const int TypeRage = 3;
    public const int TypeInvisible = 4;
    /// <summary>
    /// Prop types below this value count as buffs that replace the role's current buff; since it
    /// equals TypeReFillAmmo, ammo refill and all higher types run without replacing or showing a
    /// buff.
    /// </summary>
    public const int TypeBufBounds = 5;
    public const int TypeReFillAmmo = 5;
    public const int TypeReFillHP = 6;
    public const int TypeTelesport = 7;
    public const int TypeShockWave = 8;
    public const int TypeNuclearExplore = 9;
    public const int TypeFlashExplore = 10;
    public const int TypeDirectionalRocket = 11;
    public const int TypeAddHP = 15;


    /// <summary>
    /// Buff and refill handlers keyed by prop type; a type outside 7 to 11 with no entry here makes
    /// ProcessPropEffect return false.
    /// </summary>
    static readonly Dictionary<int, BuffHandler> buffHandler = new Dictionary<int, BuffHandler>();
    static readonly Dictionary<int, System.Action<int>> skillHandlers = new Dictionary<int, System.Action<int>>();

    /// <summary>
    /// Collected skills in pickup order: slot 0 holds the older one, and a null slot is empty.
    /// </summary>
    public static readonly Prop[] skills = new Prop[2];
    public static Prop curBuf;
    /// <summary>
    /// Absolute Time.time at which the current buff ends, set together with curBuf.
    /// </summary>
    public static float curBuffDestTime;
    
    static ItemModeLogic()
    {
        buffHandler.Add(TypeInvicible, HandleInvicible);
        buffHandler.Add(TypeSpeedup, HandleSpeedup);
        buffHandler.Add(TypeRage, HandleRage);
        buffHandler.Add(TypeInvisible, HandleInvisable);
        buffHandler.Add(TypeReFillAmmo, HandleRefillAmmo);
        buffHandler.Add(TypeReFillHP, HandleRefillHP);
        buffHandler.Add(TypeAddHP, HandleAddHP);

        skillHandlers.Add(TypeDirectionalRocket, OnDirectionalRocket);
        skillHandlers.Add(TypeShockWave, OnShockWave);
        skillHandlers.Add(TypeNuclearExplore, OnNuclearExplore);
        skillHandlers.Add(TypeFlashExplore, OnFlashExplore);
        skillHandlers.Add(TypeTelesport, OnTelesport);
    }

    /// <summary>
    /// Extends an invincibility task the role already has, or creates, starts and registers a new
    /// one; either way it becomes the role's passiveBuff. The speed, rage and invisibility handlers
    /// below follow the same pattern.
    /// </summary>
    private static void HandleInvicible(int roleId, Warrior role, int leftTime)
    {
        InvicibleTask task = role.GetTask<InvicibleTask>();
        if (task != null)
        {
            task.Extend(leftTime);
        }
        else
        {
            task = new InvicibleTask(roleId, role);
            task.Start(leftTime);
            role.AddTask(task);
        }

        role.passiveBuff = task;
    }

    private static void HandleSpeedup(int roleId, Warrior role, int leftTime)
    {
        SuperSpeedTask task = role.GetTask<SuperSpeedTask>();
        if (task != null)
        {
            task.Extend(leftTime);
        }
        else
        {
            task = new SuperSpeedTask(roleId, role);
            task.Start(leftTime);
            role.AddTask(task);
        }

        role.passiveBuff = task;
    }

    private static void HandleRage(int roleId, Warrior role, int leftTime)
    {
        RageTask task = role.GetTask<RageTask>();
        if (task != null)
        {
            task.Extend(leftTime);
        }
        else
        {
            task = new RageTask(roleId, role);
            task.Start(leftTime);
            role.AddTask(task);
        }

        role.passiveBuff = task;
    }

    private static void HandleInvisable(int roleId, Warrior role, int leftTime)
    {
        InvisableTask task = role.GetTask<InvisableTask>();
        if (task != null)
        {
            task.Extend(leftTime);
        }
        else
        {
            task = new InvisableTask(roleId, role);
            task.Start(leftTime);
            role.AddTask(task);
        }

        role.passiveBuff = task;
    }

    /// <summary>
    /// Refills act at once and ignore leftTime.
    /// </summary>
    public static void HandleRefillAmmo(int roleId, Warrior role, int leftTime)
    {
        ClientManager.FillBullet(roleId);
    }

    /// <summary>
    /// Fills HP, then shows the heal effect without the on-screen notice that a plain HP add gets.
    /// </summary>
    public static void HandleRefillHP(int roleId, Warrior role, int leftTime)
    {
        ClientManager.FillHP(roleId);
        HandleAddHP(roleId, role, leftTime, false);
    }
    
    public static void HandleAddHP(int roleId, Warrior role, int leftTime)
    {
        HandleAddHP(roleId, role, leftTime, true);
    }
    
    /// <summary>
    /// Sound and notice play only for the user's own role; every role gets the recovery effect
    /// attached to its transform.
    /// </summary>
    static void HandleAddHP(int roleId, Warrior role, int leftTime, bool notify)
    {
	    if(role.isUser)
	    {
            var clip = AudioTools.FromSource("Sound/Prop/Heal", true);
            if (clip != null) AudioManager.PlayAudio(clip, Vector3.zero, 0.5f, false, false);
            if (notify) Callboard.Show(9013);
	    }
	    
	    var player = ClientManager.GetPlayer(roleId);
        Level.Instance.AddSkillEffect(player.trans, "Zombie_Recovery", 5, true);
    }

    /// <summary>
    /// Returns true only when a buff or refill handler ran; skill props return false even after
    /// being queued. A negative leftTime means the prop's configured time. Example: a type 2 prop
    /// with time 10 and leftTime -1 releases the current buff and starts a 10 s SuperSpeedTask. For
    /// an isUserDeed role it also shows the buff and sets curBuffDestTime to now + 10.
    /// </summary>
    public static bool ProcessPropEffect(int roleId, int propId, int leftTime = -1)
    {
        var propData = GameData.instance.GetProp(propId);
        bool isBuf = propData.type < TypeBufBounds;
        var role = ClientManager.GetPlayer(roleId);
        if (role == null) return false;

        // Types 7 to 11 are teleport, shock wave, nuclear, flash and directional rocket; only an
        // isUserDeed role queues them.
        if (propData.type >= TypeTelesport && propData.type <= TypeDirectionalRocket)
        {
            if (role.isUserDeed)
                AddSkill(propData);
        }
        else
        {
            BuffHandler handler;
            if (buffHandler.TryGetValue(propData.type, out handler))
            {
                //干掉已存在的增益效果
                if (isBuf && role.passiveBuff != null)
                {
                    role.passiveBuff.Release();
                }
                leftTime = leftTime < 0 ? propData.time : leftTime;
                handler(roleId, role, leftTime);
                if (role.isUserDeed && isBuf)
                {
                    ItemModePanel.Instance.AddBuf(propData, leftTime);
                    curBuf = propData;
                    curBuffDestTime = Time.time + leftTime;
                }

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// The destination is chosen on this client and sent with the prop id in a teleport request.
    /// </summary>
    private static void OnTelesport(int propId)
    {
        var dest = GetTelesportPoint();
        RoomServer.Instance.Send(new CsTelesport(propId, dest.toBean()));
    }

    /// <summary>
    /// Casts a 0.3-radius sphere horizontally from the screen centre, 0.4 below the camera ray, up
    /// to maxLength. A hit stops 0.5 out along the surface normal; a miss takes the point at
    /// maxLength. The point is then dropped onto ground found within 10 units below, or lowered by
    /// 1 if none is found. Example: a wall 8 units ahead gives a point 0.5 in front of it.
    /// </summary>
    private static Vector3 GetTelesportPoint(int maxLength = 20)
    {
        var ray = Lod.LodCamera.ScreenPointToRay(Consts.ScreenCenter);
        ray.origin += Vector3.down * 0.4f;
        var direction = ray.direction;
        direction.y = 0;
        ray.direction = direction;
        RaycastHit hit;
        Vector3 bulletDest;
        if (Physics.SphereCast(ray, 0.3f, out hit, maxLength, 5242885))
        {
            bulletDest = hit.point + hit.normal * 0.5f;	// 移动一个单位，避免停在墙里面
        }
        else
        {
            bulletDest = ray.GetPoint(maxLength);
        }
			
        // 子弹终点在地形下，修正
        if (Physics.Raycast(bulletDest, Vector3.down, out hit, 10, 1048581))
        {
            bulletDest = hit.point;
        }
        else
        {
            bulletDest.y -= 1;
        }

        return bulletDest;
    }

    /// <summary>
    /// Each collider within 30 units of a point 1.7 above the user that passes the checks below
    /// gets a push destination, and all destinations go out in one message; the screen effect plays
    /// locally first.
    /// </summary>
    private static void OnShockWave(int propId)
    {
        ACacheEffects.Add("P_ShockWaveScreen", 1);

        var user = ClientManager.GetUser();
        var offset = Vector3.up * 1.7f;
        var center = user.trans.position + offset;
        var hitColliders = Physics.OverlapSphere(center, 30, 65536);
        var msg = new CsShockWave{skillid=propId, shockerpos=center.toBean()};
        foreach (var playerCollider in hitColliders)
        {
            var playerTrans = playerCollider.transform;
            var player = NGUITools.GetRoot(playerTrans).GetComponent<Warrior>();
            RaycastHit hit;
            var direction = playerTrans.position - center;
            direction.y = 0;
            // Only targets whose flattened direction gives a dot product above 0.7 with the camera
            // forward (roughly within 45 degrees) are pushed; a collider straight below the centre
            // gives a zero direction, dot 0, and is skipped.
            var dot = Vector3.Dot(Lod.cacheCameraTrans.forward, direction.normalized);
            if (dot <= 0.7f) continue;
			
            // A blocked line from the centre to the target's chest height skips that target.
            if (Physics.Linecast(center, playerTrans.position + offset, 1048577))
                continue;
            var ray = new Ray(playerTrans.position, direction);
            Vector3 trialPos;
            // The push goes up to 7 units along the direction, stopping 0.5 short of any obstacle,
            // then snaps to ground within 10 units below a point 1 unit above; with no ground the
            // unsnapped point is kept.
            if (Physics.SphereCast(ray, 0.5f, out hit, 7, 1048577))
            {
                trialPos = hit.point - ray.direction * 0.5f;		// 移动一个单位，避免停在墙里面
            }
            else
            {
                trialPos = ray.GetPoint(7);
            }

            if (Physics.Raycast(trialPos + Vector3.up, Vector3.down, out hit, 10, 1048581))
            {
                trialPos = hit.point;
            }
            msg.roles.Add(player.roleid, trialPos.toBean());
        }
        RoomServer.Instance.Send(msg);
    }

    /// <summary>
    /// The centre is the camera forward times 2, flattened after scaling, so it comes nearer when
    /// looking up or down: at 60 degrees down the offset is 2 × 0.5 = 1 unit.
    /// </summary>
    static void OnNuclearExplore(int propId)
    {
        var user = ClientManager.GetUser();
        var offset = Lod.cacheCameraTrans.forward*2;
        offset.y = 0;
        var center = (user.cachedSynchServer.cachedTrans.position + offset).toBean();
        RoomServer.Instance.Send(new CsNuclearExplorePrepare(propId, center));
    }

    static void OnFlashExplore(int propId)
    {
        var user = ClientManager.GetUser();
        var offset = Lod.cacheCameraTrans.forward*2;
        offset.y = 0;
        var center = (user.cachedSynchServer.cachedTrans.position + offset).toBean();
        RoomServer.Instance.Send(new CsFlashExplore(propId, center));
        ACacheEffects.Add("P_FlashOfLightScreen", 1);
    }

    /// <summary>
    /// Three rockets start 2 units above the synced position: 0.5 to the right, 0.5 to the left and
    /// at the centre. Their velocity is camera forward times prop.val, or 40 when val is 0 or less.
    /// </summary>
    static void OnDirectionalRocket(int propId)
    {
        var prop = GameData.instance.GetProp(propId);
        if(null==prop)  return;

        var user = ClientManager.GetUser();
		var center = user.cachedSynchServer.cachedTrans.position + Vector3.up*2;
        var trans = user.cachedSynchServer.cameraTrans;
        var direction = trans.forward;
        RoomServer.Instance.Send(new CsDirectionalRocket(user.roleid, new List<Vec3>{(center+trans.right*0.5f).toBean(), (center-trans.right*0.5f).toBean(), (center).toBean(),},
            (direction*((prop.val<=0) ? 40 : prop.val)).toBean()));
    }

    /// <summary>
    /// index must be 0 or 1. For hunters the skill stays queued: it fires only when the skill
    /// slider is at about zero, which restarts the slider; otherwise nothing fires. Other roles
    /// spend the skill, e.g. [A, B] using 1 leaves [A, null].
    /// </summary>
    public static void UseSkill(int index)
    {
        var prop = skills[index];
        if(null==prop)  return;

        var role = DataPool.GetPlayerData(UserManager.GetUserId());
        if (null!=role && role.IsHunter)
        {
            if (ItemModePanel.Instance.skillSlider.slider.sliderValue <= 0.001f)
            {
                ItemModePanel.Instance.skillSlider.Setup(0, 3);
            }
            else
            {
                return;
            }
        }
        else
        {
            ItemModePanel.Instance.OnSkillUsed(index, prop);
            // 如果有两个技能，且使用的是前面的，那么后面的技能顶上，否则后面的技能不动。
            if (index == 0 && skills[1] != null)
            {
                skills[0] = skills[1];
                skills[1] = null;
            }
            else
            {
                skills[index] = null;
            }
        }

        // The handler runs after the queue update; a type without a handler does nothing.
        var type = prop.type;
        System.Action<int> handler;
        if (skillHandlers.TryGetValue(type, out handler))
        {
            handler(prop.id);
        }
    }

    /// <summary>
    /// Ignores missing or dead roles. For an isUserDeed role the synced position is forced to dest
    /// for 0.3 s; other roles get a disappear effect and a position sync reset. Either way the role
    /// is paused and tweened to dest over 0.3 s, and the tween's finish handler unpauses it.
    /// </summary>
    public static void DoTelesport(int roleId, Vector3 dest, long servertime, bool showEffect=true)
    {
        var role = ClientManager.GetPlayer(roleId);
        if (role == null || !role.alive)
            return;
        //被传送者
        if (role.isUserDeed)
        {
            if(showEffect)
                ACacheEffects.Add("P_FlashScreen", 1);
            if (role.cachedSynchServer != null)
            {
                // 保证自己传送到目的地
                role.cachedSynchServer.SetReplacePos(dest, Time.time+0.3f);
            }
        }
        //其他玩家
        else
        {
            if(showEffect)
                Level.Instance.LoadDynamicAssets("P_FlashDisappear", (item)=>{
                    var disappearEffect = Spawner.Create(item.getResource<GameObject>(), false);
                    var effectTrans = disappearEffect.transform;
                    //disappear
                    effectTrans.parent = role.trans;
                    effectTrans.localPosition = Vector3.zero;
                    effectTrans.localRotation = Quaternion.identity;
                    effectTrans.localScale = Vector3.one;
                });
            if (role.cachedPosSyncClient != null) 
                role.cachedPosSyncClient.Reset(dest, Time.time+0.3f);
        }

        role.paused = true;

        var tween = TweenPosition.Begin(role.gameObject, 0.3f, dest);
        tween.removeWhenFinished = true;
        tween.onFinished += TweenerOnOnFinished;
    }

    static void TweenerOnOnFinished(UITweener tween)
    {
        // The tween was begun on the role's own GameObject, so the Warrior is looked up there.
        var player = tween.gameObject.GetComponent<Warrior>();
        player.paused = false;
    }

    /// <summary>
    /// When roleId is DataPool.HeroID the pushes apply at once. Otherwise they wait for the shock
    /// wave asset: the effect spawns 2 units ahead of the shocker, parented to it. If the shocker
    /// is gone by then, the pushes are not applied on this client.
    /// </summary>
    public static void DoShockWave(int roleId, Dictionary<int, Vec3> posInfos, long servertime)
    {
        if (roleId == DataPool.HeroID)
        {
            foreach(var posInfo in posInfos)
            {
                DoTelesport(posInfo.Key, posInfo.Value.toVector3(), servertime, false);
            }
        }
        else
        {
            Level.Instance.LoadDynamicAssets("P_ShockWave", (item)=>{
                var player = ClientManager.GetPlayer(roleId);
                if(null==player)    return;

                var effect = item.getResource<GameObject>();
                var offset = player.trans.forward*2;
                offset.y = 0;
                var obj = Spawner.Create(effect, player.trans.position+offset, player.trans.rotation);
                obj.transform.parent = player.trans;

                foreach(var posInfo in posInfos)
                {
                    DoTelesport(posInfo.Key, posInfo.Value.toVector3(), servertime, false);
                }
            });
        }
    }

    /// <summary>
    /// Only when roleId is DataPool.HeroID does this client spawn the preparation effect at pos.
    /// </summary>
    public static void DoNuclerExplorePrepare(int roleId, Vector3 pos)
    {
        if (roleId == DataPool.HeroID)
        {
            Level.Instance.LoadDynamicAssets("P_AtomicBombEarly", (item)=>{
                Level.Instance.Spawn(pos, item.getResource<GameObject>());
            });
        }
    }

    /// <summary>
    /// Damage and the hit tip apply at once; the explosion effect appears only after its asset
    /// loads.
    /// </summary>
    public static void DoNuclerExplore(int roleId, Vector3 pos, List<TargetDamage> targets)
    {
        int outCount;
        ClientManager.DamageTargets(targets, roleId, Vector3.up, out outCount);
        ClientManager.HitTip(outCount);

        Level.Instance.LoadDynamicAssets("P_AtomicBomb", (item)=>{
            var effect = item.getResource<GameObject>();
            Spawner.Create(effect, pos, Quaternion.identity);
        });
    }

    /// <summary>
    /// Does nothing when roleId is DataPool.HeroID. Otherwise the flash effect spawns 1 unit above
    /// pos, and damage, hit tip and blink run only when the caster is not the current user.
    /// </summary>
    public static void DoFlashExplore(int roleId, Vector3 pos, List<TargetDamage> targets)
    {
        if (roleId == DataPool.HeroID) return;

        Level.Instance.LoadDynamicAssets("P_FlashOfLight001", (item)=>{
            var effect = item.getResource<GameObject>();
            Spawner.Create(effect, pos+Vector3.up, Quaternion.identity);
        });

        if (roleId != UserManager.GetUserId())
        {
            int outCount;
            ClientManager.DamageTargets(targets, roleId, Vector3.up, out outCount);
            ClientManager.HitTip(outCount);

            ClientManager.ProcessBlink(6, 20, pos);
        }
    }

    public static void DoDirectionalRocket(int roleId, List<Vec3> rocketPos, Vector3 speed, List<int> serials)
    {
        Level.Instance.StartCoroutine(LaunchDirectionalRocket(roleId, rocketPos, speed, serials));
    }

    /// <summary>
    /// Creates the three rockets in order, each after the previous creation coroutine finishes; the
    /// second passes an extra true flag. rocketPos and serials need at least three entries,
    /// matching the three points OnDirectionalRocket sends.
    /// </summary>
    static IEnumerator LaunchDirectionalRocket(int roleId, List<Vec3> rocketPos, Vector3 speed, List<int> serials)
    {
        var player = ClientManager.GetPlayer(roleId);
		const int rocketId = 741111;
		var item = GameData.instance.getItem(rocketId);
        yield return Level.Instance.StartCoroutine(
            AProjectile.CreateProjectile(item, rocketPos[0].toVector3(), speed, player, serials[0]));
        yield return Level.Instance.StartCoroutine(
            AProjectile.CreateProjectile(item, rocketPos[1].toVector3(), speed, player, serials[1], true));
        yield return Level.Instance.StartCoroutine(
            AProjectile.CreateProjectile(item, rocketPos[2].toVector3(), speed, player, serials[2]));
    }

    /// <summary>
    /// Hides the item panel when one exists and empties both skill slots.
    /// </summary>
    public static void Reset()
    {
        if (ItemModePanel.Instance != null)
            ItemModePanel.Instance.Hide();

        for (int i = 0; i < skills.Length; i++)
        {
            skills[i] = null;
        }
    }

    /// <summary>
    /// Fills the first empty slot; when both are full the oldest is dropped, so [A, B] plus C gives
    /// [B, C]. The panel is told first in every case.
    /// </summary>
    public static void AddSkill(Prop prop)
    {
        ItemModePanel.Instance.AddSkill(prop);

        if (null == skills[0]) skills[0] = prop;
        else if (null == skills[1]) skills[1] = prop;
        else
        {
            skills[0] = skills[1];
            skills[1] = prop;
        }
    }

    public static bool isFull()
    {
        return null != skills[0] && null != skills[1];
    }

    /// <summary>
    /// Timed buff on one warrior. destTime is an absolute Time.time: Start sets it, starts
    /// CheckFinish on the warrior, then runs DoStart. Extend only moves destTime, and the
    /// CheckFinish already running picks up the change.
    /// </summary>
    internal abstract class PassiveBuff : Warrior.LifeTask
    {
        protected int roleId;
        protected Warrior warrior;
        protected float destTime;

        public abstract void DoStart(int leftTime);
        public abstract void DoExtend(int leftTime);

        internal PassiveBuff(int roleId, Warrior warrior)
        {
            this.roleId = roleId;
            this.warrior = warrior;
        }

        public void Start(int leftTime)
        {
            destTime = Time.time + leftTime;
            Coroutine = warrior.StartCoroutine(CheckFinish());
            DoStart(leftTime);
        }

        public void Extend(int extendedTime)
        {
            destTime = Time.time + extendedTime;
            DoExtend(extendedTime);
        }

        /// <summary>
        /// active true also takes the task off the warrior. The panel buff is cleared for
        /// DataPool.HeroID, and passiveBuff is cleared only if it still refers to this task,
        /// compared as plain object references.
        /// </summary>
        public override void Release(bool active = true)
        {
            base.Release(active);
            if (active)
            {
                warrior.RemoveTask(this);
            }
            if (roleId == DataPool.HeroID)
            {
                ItemModePanel.Instance.RemoveCurrentBuf();
            }
            if ((object)warrior.passiveBuff == (object)this)
            {
                warrior.passiveBuff = null;
            }
        }

        /// <summary>
        /// Sleeps until destTime and rechecks after each wait so that extensions count. Example:
        /// started for 10 s at time 0 and extended by 10 at time 6, it wakes at 10, sees 6 left,
        /// and releases at 16. With no time left the loop is skipped and Release runs at once.
        /// </summary>
        protected virtual IEnumerator CheckFinish()
        {
            float diffTime = destTime - Time.time;
            while (diffTime > 0)
            {
                yield return new WaitForSeconds(diffTime);
                diffTime = destTime - Time.time;
            }
            Release(true);
        }
    }

    private class InvisableTask : PassiveBuff
    {
        private InvisableEffect effect;

        public InvisableTask(int roleId, Warrior warrior) : base(roleId, warrior)
        {
        }

        /// <summary>
        /// Reuses the warrior's InvisableEffect or adds one, and initialises it with one pair of
        /// values for the user's role and another for the rest. Roles without isUserDeed get
        /// alphaLerp 0, while the isUserDeed role hears the sound. The effect's end time and the
        /// Invisible flag are then set.
        /// </summary>
        public override void DoStart(int leftTime)
        {
            effect = warrior.GetComponent<InvisableEffect>();
            if (effect == null) effect = warrior.cachedGo.AddComponent<InvisableEffect>();
            if (!warrior.isUser)
            {
                effect.Init(0f, 0.3f);
            }
            else
            {
                effect.Init(0.4f, 0.8f);
            }

            if (!warrior.isUserDeed)
            {
                effect.alphaLerp = 0f;
            }
            else
            {
                var clip = AudioTools.FromSource("Sound/Prop/Prop_Invisible", true);
                if (clip != null) AudioManager.PlayAudio(clip, Vector3.zero, 0.5f, false, false);
            }

            effect.Attach(warrior);
            effect.destTime = Time.time + leftTime;
            warrior.Invisible = true;
        }

        /// <summary>
        /// Moves the effect's end time, or runs DoStart afresh if no effect exists yet.
        /// </summary>
        public override void DoExtend(int extendedTime)
        {
            if (effect != null)
            {
                effect.destTime = Time.time + extendedTime;
            }
            else
            {
                DoStart(extendedTime);
            }
        }

        public override void Release(bool active = true)
        {
            base.Release(active);
            if (effect != null)
            {
                UnityEngine.Object.DestroyImmediate(effect);
            }
            warrior.Invisible = false;
        }
    }

    private class InvicibleTask : PassiveBuff
    {
        public InvicibleTask(int roleId, Warrior warrior) : base(roleId, warrior)
        {
        }

        /// <summary>
        /// Sets invincible in the role's player data when found. An isUserDeed role gets a screen
        /// overlay; others get a shield effect on the warrior lasting leftTime.
        /// </summary>
        public override void DoStart(int leftTime)
        {
            var data = DataPool.GetPlayerData(roleId);
            if (data != null)
            {
                data.invincible = true;
            }

            if (warrior.isUserDeed)
            {
                ACacheEffects.Add("P_ShieldScreen", 0);
            }
            else
            {
                Level.Instance.AddSkillEffect(warrior.trans, "P_Shield", leftTime, true);
            }
        }

        /// <summary>
        /// Only the world effect is re-added; the screen overlay stays until Release removes it.
        /// </summary>
        public override void DoExtend(int extendedTime)
        {
            if (!warrior.isUserDeed)
            {
                Level.Instance.AddSkillEffect(warrior.trans, "P_Shield", extendedTime, true);
            }
        }

        /// <summary>
        /// Undoes DoStart: clears the flag and removes the overlay or the world effect.
        /// </summary>
        public override void Release(bool isActive = true)
        {
            base.Release(isActive);
            var data = DataPool.GetPlayerData(roleId);
            if (data != null)
            {
                data.invincible = false;
            }

            if (warrior.isUserDeed)
            {
                ACacheEffects.Remove("P_ShieldScreen");
            }
            else
            {
                Level.RemoveSkillEffect(warrior.trans, "P_Shield");
            }
        }
    }

    private class RageTask : PassiveBuff
    {
        public RageTask(int roleId, Warrior warrior) : base(roleId, warrior)
        {
        }

        /// <summary>
        /// Same display split as invincibility: a screen overlay for an isUserDeed role, an attack
        /// effect on the warrior for others.
        /// </summary>
        public override void DoStart(int leftTime)
        {
            if (warrior.isUserDeed)
            {
                ACacheEffects.Add("P_AttackScreen", 0);
            }
            else
            {
                Level.Instance.AddSkillEffect(warrior.trans, "P_Attackincrease", leftTime, true);
            }
        }

        public override void DoExtend(int extendedTime)
        {
            if (!warrior.isUserDeed)
            {
                Level.Instance.AddSkillEffect(warrior.trans, "P_Attackincrease", extendedTime, true);
            }
        }

        public override void Release(bool isActive = true)
        {
            base.Release(isActive);
            if (warrior.isUserDeed)
            {
                ACacheEffects.Remove("P_AttackScreen");
            }
            else
            {
                Level.RemoveSkillEffect(warrior.trans, "P_Attackincrease");
            }
        }
    }

    private class SuperSpeedTask : PassiveBuff
    {
        public SuperSpeedTask(int roleId, Warrior warrior) : base(roleId, warrior)
        {
        }

        /// <summary>
        /// Sets skillSpeedPlus to 2. For an isUserDeed role it adds a screen overlay and, unless
        /// sighting, tweens the main and friend-mark cameras to 95 FOV over 0.5 s; others get a
        /// speed effect on the warrior.
        /// </summary>
        public override void DoStart(int leftTime)
        {
            warrior.skillSpeedPlus = 2f;
            if (warrior.isUserDeed)
            {
                ACacheEffects.Add("P_SpeedScreen", 0);
                if (!DataPool.isSighting)
                {
                    TweenFOV.Begin(Lod.LodCamera.gameObject, 0.5f, 95f);
                    if (Warrior.FriendMarkCamera != null)
                    {
                        TweenFOV.Begin(Warrior.FriendMarkCamera.gameObject, 0.5f, 95f);
                    }
                }
            }
            else
            {
                Level.Instance.AddSkillEffect(warrior.trans, "P_Speed", leftTime, true);
            }
        }

        public override void DoExtend(int extendedTime)
        {
            if (!warrior.isUserDeed)
            {
                Level.Instance.AddSkillEffect(warrior.trans, "P_Speed", extendedTime, true);
            }
        }

        /// <summary>
        /// Resets skillSpeedPlus to 0 and tweens FOV to a fixed 45 over 0.3 s rather than to the
        /// value before the buff; cameras are left alone while sighting.
        /// </summary>
        public override void Release(bool isActive = true)
        {
            base.Release(isActive);
            warrior.skillSpeedPlus = 0f;
            if (warrior.isUserDeed)
            {
                ACacheEffects.Remove("P_SpeedScreen");
                if (!DataPool.isSighting)
                {
                    TweenFOV.Begin(Lod.LodCamera.gameObject, 0.3f, 45f);
                    if (Warrior.FriendMarkCamera != null)
                    {
                        TweenFOV.Begin(Warrior.FriendMarkCamera.gameObject, 0.3f, 45f);
                    }
                }
            }
            else
            {
                Level.RemoveSkillEffect(warrior.trans, "P_Speed");
            }
        }
    }

    /// <summary>
    /// Signature shared by the buff and refill handlers; leftTime is in seconds, as
    /// PassiveBuff.Start adds it to Time.time.
    /// </summary>
    private delegate void BuffHandler(int roleId, Warrior role, int leftTime);
}
