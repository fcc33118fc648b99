/*
 * Turns decoded server battle messages, and the results of offline simulated servers, into client
 * state and scene changes. Most handlers follow the same path: update the role's record in
 * DataPool or the Status flags, then act on the scene Warrior kept in the players dictionary, then
 * dispatch EventManager events or play audio. The static collections (players, robots, monsters,
 * nativemonsters, diePositions) and the bomb fields are shared by every handler. Initialize must
 * run before level-load and offline-mode events are handled. RoundEnd sets isBattleEndReceived so
 * that the next RoundPrepare removes non-hero entities, and Destroy resets everything when the
 * hero leaves.
 */
using com.syvanex.gclient;
using Vec3 = com.syvanex.gclient.Vec3;
using client;
using client.data;
using com.syvanex.generial;
using com.syvanex.data;
using com.syvanex.fight;
using Commons;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 中间层：负责协议数据解析，和游戏逻辑分发
/// </summary>
public static class ClientManager {
    /// <summary>
    /// Slack allowed in TestHit: a target's reported distance may fall up to 5 units short of the
    /// locally computed one. For example, a computed 40 accepts a reported 36 but reports 34.
    /// </summary>
    private const float TolerantSD = 5f;
    /// <summary>
    /// Upper bound on the forward raycast length in TestHit, used even when the last target's
    /// reported distance is larger.
    /// </summary>
    private const float TestDistance = 100f;

    /// <summary>
    /// Set on the first Initialize call, so the EventManager listeners are added only once per
    /// process.
    /// </summary>
    private static bool initialized;

    // 炸弹 -------------------
    private static GameObject explosive;
    /// <summary>
    /// Set by RoundEnd and consumed by RoundPrepare, which then destroys every non-hero entity and
    /// clears the flag. Destroy also clears it.
    /// </summary>
    public static bool isBattleEndReceived;

    /// <summary>
    /// Maps roleid to its spawned scene entity. GetPlayer drops entries whose Unity object has been
    /// destroyed. ClearTPSPlayers keeps only the hero's entity.
    /// </summary>
    private static readonly Dictionary<int, Warrior> players = new Dictionary<int, Warrior>();
    /// <summary>
    /// Filled by BornRobot. OnRoleCreated reads the level to attach a Robot component, and RoleQuit
    /// and Destroy remove entries.
    /// </summary>
    private static readonly Dictionary<int, int> robots = new Dictionary<int, int>(); // <roleid, level>
    /// <summary>
    /// Last position of each killed role, written in Kill. HandleDamage, DamageTargets and
    /// DamageTarget use it to place hit effects when the role's Warrior no longer exists.
    /// </summary>
    private static readonly Dictionary<int, Vector3> diePositions = new Dictionary<int, Vector3>();
    /// <summary>
    /// PvE怪物集合
    /// </summary>
    private static readonly LinkedList<int> monsters = new LinkedList<int>(); // <monsterid>
    /// <summary>
    /// Monster ids whose current target is the hero. It is rebuilt on monster born, target and
    /// appear messages. MonsterPosSync and MonsterSkillStart ignore these ids, and MonsterChase
    /// turns on position upload to the server for them when online.
    /// </summary>
    private static readonly HashSet<int> nativemonsters = new HashSet<int>();
    /// <summary>
    /// Where the dropped or planted bomb object is placed. BombPos snaps it to the ground, and
    /// SetExplosive applies it.
    /// </summary>
    private static Vector3 explosivePos = Vector3.zero;
    /// <summary>
    /// 0 once a bomb is planted (operate 2), otherwise -1. SetExplosive copies it into the picker's
    /// para and tells AExplosive whether it is armed.
    /// </summary>
    private static int explosiveState = -1;
    /// <summary>
    /// Reused buffer for TestHit report text. It is emptied before each report is built.
    /// </summary>
    private static readonly StringBuilder hitsb = new StringBuilder();

    /// <summary>
    /// 存活的怪物ID列表
    /// </summary>
    public static List<int> AliveMonsters {
        // Builds a new list on every read, in the order the monsters were born, and skips ids
        // whose data is missing or no longer alive.
        get {
            List<int> a = new List<int>();
            foreach (int roleid in monsters) {
                PlayerData player = client.DataPool.GetPlayerData(roleid);
                if (player != null && player.Alive) {
                    a.Add(player.roleid);
                }
            }
            return a;
        }
    }

    /// <summary>
    /// The auto-aim target chosen by Locate. Only Locate, UnLocate and SendWeaponChanged write it,
    /// and LocateChanged fires when they change it.
    /// </summary>
    public static Warrior locatable { get; private set; }

    public static event Action IndicatorChanged;
    public static event Action<bool> HunterIn;
    public static event Action HeroHunterIn;
    public static event Action<Warrior> Appear;
    public static event Action<int> MonsterAlive;
    public static event Action<int, int> ScoreChanged;
    public static event Action<int> FreeReliveChanged;
    public static event Action<string> TauntNotify;
    public static event Action LocateChanged;
    public static event Action<bool> FireAutoChanged;
    public static event Action<int> WeaponChanged;
    public static event Action CupTimeeExtra;
    #region LifeCycle
    public static bool IsRobot(int roleid) {
        return robots.ContainsKey(roleid);
    }
    /// <summary>
    /// 用于表现灰狼/炸弹客/普通僵尸的统一，属于充分条件
    /// </summary>
    /// <since>0.12.9</since>
    public static bool IsMonster(int roleid) {
        // LinkedList.Contains is a linear scan over all monsters born this round.
        return monsters.Contains(roleid);
    }
    /// <summary>
    /// 灰狼
    /// </summary>
    /// <since>0.12.9</since>
    public static bool IsNativeMonster(int roleid) {
        return nativemonsters.Contains(roleid);
    }
    public static void Initialize() {
        if (initialized) {
            return;
        }
        initialized = true;

        // The level-load listener drives OnLevelLoaded. The three offline-mode listeners pick a
        // mode and start loading a level.
        EventManager.AddListener(Events.LoadLevelSuccess, OnLevelLoaded);
        EventManager.AddListener(OfflineEvents.RobotMode, OnRobotMode);
        EventManager.AddListener(OfflineEvents.RangeMode, OnRangeMode);
        EventManager.AddListener(OfflineEvents.GreenMode, OnGreenMode);

        EventManager.AddListener(BattleEvent.Battle_Close, OnBattleClose);

        // Runs before DataPool and Status are reset, as the first call after the guard.
        OperationAgent.Initialize();

        DataPool.Reset();
        Status.Reset();
    }
    // 准备开始（准备时间倒记，倒记为0时所有人都做英雄出生）
    public static void Prepare(int remaintime, int side) {
        // A new preparation phase cancels any pending relive countdown from the last round.
        Status.WaitingRelive = false;
        // 英雄设为第一方，初始变量。
        Status.heroSide = side;
        CrosshairPanel.Playing = true;

        // 重置观察状态（敌人正在复活太长时间导致局结束）
        if (Status.FP_Observe) {
            Status.FP_Observe = false;
            int id = Status.ObservedId;

            Warrior warrior = GetPlayer(id);
            if (warrior != null && warrior.alive) {
                Remove(id);
                Level.Instance.Born(id, false, DataPool.GetPlayerData(id), Status.online, false);
            }
            Status.ObservedId = 0;
        }

        // 搜索模式，重置观察和引用参数
        Level.Instance.EnableSeeker();

        if (StatePanel.Instance != null) {
            StatePanel.Instance.ShowInfo(false);
        }

        // The view block shows only in hide-and-seek and only for side 1. RoundStart hides it
        // again.
        ViewBlock.Show(DataPool.IsHideSeek && side == 1);

        PlayerData hero = DataPool.HeroData;
        // A biochem hero who is already a zombie skips the equipment window and only gets the
        // onEnter callback.
        if (DataPool.IsBiochemMode && hero != null && hero.IsZombie) // 生化模式中僵尸
        {
            if (GameUIFacade.onEnter != null) {
                GameUIFacade.onEnter();
            }
        }
        else {
            SetupEquipWindow(remaintime, side);

            TeammateIndicator.Hide();
        }

        // In an online room, a hero whose user id is no longer in the room's member list is made
        // to quit.
        if (Status.online) // 正式房间检查
        {
            int userid = UserManager.GetUserId();
            BattleSidePlayer user = CurrentRoom.instance.getUserInfo(userid);
            if (user == null) {
                Commander.Quit(userid);
            }
        }
    }
    //缓存名称
    private static void PrecacheUserName(string name) {
        // Loads the font resource on every call and adds the name's glyphs, so a joining player's
        // name can be drawn without rebuilding the font later.
        GameObject font = AssetLoader.getResource<GameObject>("MYH");
        UIFont f = font.GetComponent<UIFont>();
        f.PrecacheText(name);
    }
    /// <summary>
    /// 角色出生
    /// </summary>
    /// <param name="data"></param>
    public static void Born(BornData born, int bornIdx = -1) {
        // The name glyphs are cached before any notice that shows the name.
        PrecacheUserName(born.name);
        // The hero's side is taken from the first hero born while heroSide is still -1. Prepare
        // sets heroSide directly.
        if (DataPool.IsHero(born.roleid) && Status.heroSide == -1) {
            Status.heroSide = born.side;
        }

        PlayerData data = DataPool.AddPlayer(born);

        // Building roles get HP-bar UI and no Warrior, so they skip the entity spawn path.
        if (PVE_Building.IsBuild(born.roleid)) {
            data.joined = true;

            PVE_Building.Show();
            BuildingHPBar.Show(data);
        }
        else {
            Born(data, Status.online, bornIdx);
        }

        if (DataPool.IsHero(data.roleid)) {
            Status.Joined = true;
            Status.ObservedId = 0;
            ACacheEffects.Remove("Zombie_Fps_Hero");
        }

        // The public join notice goes out only the first time a named role joins online.
        // data.joined is set right after, so re-births stay silent. In PvE, side 2 roles never
        // trigger it.
        if (Status.online && !data.joined && !string.IsNullOrEmpty(data.name)) {
            if (!DataPool.IsPvEMode || data.side != 2) {
                EventManager.Dispatch(BattleEvent.Notice_Public, new MessageNotice(325, new string[] { data.name }));
            }
        }
        data.joined = true;

        // Indicator listeners, and the monster-alive count for side 2, are refreshed after each
        // birth.
        UpdateSideIndicators(data);
    }
    /// <summary>
    /// 血量发生变化
    /// </summary>
    /// <param name="roleid">玩家ID</param>
    /// <param name="hpadd">算数叠加</param>
    /// <param name="isOnline">是否为线上模式</param>
    public static void AddHP(int roleid, float hpadd, bool isOnline = true) {
        // The heal is passed to DataPool.Damage as negative damage, so a positive hpadd raises hp.
        PlayerData data = DataPool.Damage(roleid, -hpadd, 0, 0);

        if (data != null && data.IsZombie && hpadd > 0f && isOnline) {
            Warrior warrior = GetPlayer(roleid);
            if (warrior != null) {
                // The recovery effect lasts 3 seconds plus the heals still needed to reach full,
                // capped at 10. For example, hpmax 1000, hp 400 and hpadd 100 give 6, so 9
                // seconds. hpadd 10 gives 60, capped to 10, so 13 seconds.
                float sec = 3f + Mathf.Clamp(Mathf.Abs((data.hpmax - data.hp) / hpadd), 0f, 10f);
                Level.Instance.AddSkillEffect(warrior.trans, "Zombie_Recovery", sec, false);
            }
        }
    }
    /// <summary>
    /// 最大血量发生变化
    /// </summary>
    /// <param name="roleid"></param>
    /// <param name="maxhp"></param>
    public static void MaxHP(int roleid, float maxhp) {
        PlayerData data = DataPool.GetPlayerData(roleid);
        // Both values are rounded up before comparing, so 99.2 and 99.9 count as the same maximum
        // and no notification is sent.
        if (data != null && Mathf.CeilToInt(data.hpmax) != Mathf.CeilToInt(maxhp)) {
            data.hpmax = maxhp;
            DataPool.Notify(data, 0f);
        }
    }
    /// <summary>
    /// 托管给机器人
    /// </summary>
    public static void ManageAI(int roleid, int robotid) {
    }
    /// <summary>
    /// 等待复活
    /// </summary>
    public static void WaitRelive(int waittime) {
        Status.WaitRemainTime = waittime;
        // The death UI is shown with the wait time before WaitingRelive is set. Prepare clears the
        // flag at the next phase.
        GameUIFacade.ShowDeath(waittime);
        Status.WaitingRelive = true;

        // 等待复活时开启记分板
        if (StatePanel.Instance != null && !StatePanel.Instance.gameObject.activeSelf) {
            StatePanel.Instance.Show();
            NotifyScoreBoard();
        }
    }
    /// <summary>
    /// 换武器
    /// </summary>
    /// <param name="roleid"></param>
    /// <param name="weaponpos"></param>
    /// <param name="bulletnum"></param>
    public static void WeaponChange(int roleid, int weaponpos, int bulletnum) {
        PlayerData player = DataPool.GetPlayerData(roleid);
        if (player != null && player.Alive) {
            // The weapon data is switched even when no Warrior exists, so the hero's ammo UI stays
            // correct while dead or observing.
            player.PullWeapon(weaponpos);
            #region 公共-枪械武器
            if (DataPool.IsHero(roleid)) {
                DataPool.AmmoState(player);
                EventManager.Dispatch(BattleEvent.Data_User_Equip, DataPool.HeroData);
            }
            //
            Warrior warrior = GetPlayer(roleid);
            // Everything below changes the visible model and needs a live Warrior.
            if (warrior == null || !warrior.alive) {
                return;
            }
            int gunId = player.weaponid;
            // A grenade slot is shown as its launcher with the grenade id as ammo. bulletnum
            // becomes the reserve and the clip count stays at its default.
            if (Judger.IsGrenade(gunId)) {
                ChangeWeapon(roleid, Judger.GetLauncher(gunId), gunId, bulletnum, -1);
                return;
            }
            // Unrelated roles, driven from server messages, only need the model and ammo type, not
            // counts.
            if (DataPool.IsUnrelated(roleid)) {
                ChangeWeapon(roleid, gunId, player.AmmoID);
                return;
            }

            int currentInClip = player.GetAmmoInClip(weaponpos);
            // bulletnum is treated as the total, and the clip part is subtracted to get the
            // reserve. For example, 120 total with 30 in the clip gives reserve 90 and clip 30.
            ChangeWeapon(roleid, gunId, player.AmmoID, bulletnum - currentInClip, currentInClip);
            #endregion
        }
    }
    public static void RoleStatusSync(ScRoleStatusSync statusSync) {
        // Packets older than the last applied server time are dropped, so a late packet cannot
        // move entities backwards.
        if (statusSync.servertime < DataPool.lastSyncServerTime) {
            return;
        }

        // Positions apply only during a round, in hide-and-seek, or while observing. Otherwise the
        // whole packet is ignored, including the timestamp update.
        if (!Status.Rounding && !DataPool.IsHideSeek && !DataPool.IsObserver) {
            return;
        }

        foreach (KeyValuePair<int, SRoleSync> pair in statusSync.rolestatuses) {
            int roleid = pair.Key;
            // Related roles are skipped because their positions come from local input.
            if (!DataPool.IsRelated(roleid)) {
                SRoleSync other = pair.Value;
                Warrior warrior;
                if (players.TryGetValue(roleid, out warrior) && warrior != null) {
                    Transform transform = warrior.trans;
                    Vector3 otherpos = BeanConverter.toVector3(other.state.pos);
                    PosSyncClient syncClient = warrior.cachedPosSyncClient;

                    // A squared gap above 64 means more than 8 units apart. The sync client is
                    // reset to the new state instead of blending toward it.
                    if ((transform.position - otherpos).sqrMagnitude > 64) { // 位置偏差过大（传送）
                        syncClient.Reset(other, statusSync.servertime);
                    }
                    else {
                        syncClient.HandleRoleStateSync(other, statusSync.servertime);
                    }
                }
            }
        }

        // The timestamps are recorded after all roles are applied. The servertime stored here is
        // the value the next packet is compared against.
        DataPool.RefreshRTTI(statusSync.servertime);
        DataPool.lastSyncNativeTime = Time.time;
        DataPool.lastSyncServerTime = statusSync.servertime;
    }
    /// <summary>
    /// 角色退出
    /// </summary>
    /// <param name="roleid"></param>
    public static void RoleQuit(int roleid) {
        // The role is dropped from the robot and monster sets first, so later lookups no longer
        // treat its id as an AI.
        robots.Remove(roleid);
        monsters.Remove(roleid);
        nativemonsters.Remove(roleid);
        PlayerData quit = DataPool.RemovePlayer(roleid);
        LieDown.Remove(roleid);

        if (DataPool.IsHero(roleid)) {
            // If the hero's quit comes from a vote, only the vote is torn down and the battle is
            // not closed.
            if (VoteManager.VoteRole(roleid)) {
                VoteManager.Destroy();
                return;
            }
            // The room is reset unless this is an online PvE game.
            if (!CurrentRoom.isInOnlineGame || !CurrentRoom.instance.IsPvE) {
                CurrentRoom.Reset(); // 返回大厅后切模式
            }

            // Full teardown for the hero: battle quit, spawner release, then Destroy for all local
            // state.
            BattleManager.Quit(true);
            Spawner.Release(true);
            Destroy();
            // An analytics event records whether the hero left a ranked match, a room they belong
            // to, or neither.
            if (RankManager.isRanking()) {
                TalkingDataGA.OnEvent("roleQuit", "rank");
            }
            else if (CurrentRoom.instance.isMember(UserManager.GetUserId())) {
                TalkingDataGA.OnEvent("roleQuit", "room");
            }
            else {
                TalkingDataGA.OnEvent("roleQuit", "robot");
            }
        }
        else {
            // 投票踢人
            bool kickout = VoteManager.IsKickOut(roleid);
            if (kickout) {
                VoteManager.Destroy();
            }
            if (quit != null && !string.IsNullOrEmpty(quit.name)) {
                MessageNotice notice = new MessageNotice(kickout ? 573 : 326, new string[] { quit.name });
                EventManager.Dispatch(BattleEvent.Notice_Public, notice);
            }
            CurrentRoom.instance.RemovePlayer(roleid);

            Remove(roleid);
            // Indicators are refreshed with the quitter's data. A null quit still refreshes the
            // monster count.
            UpdateSideIndicators(quit);
            EventManager.Dispatch(BattleEvent.Player_Dead, null);
        }
    }
    #endregion
    #region Life&Death
    /// <summary>
    /// 管理数据
    /// </summary>
    /// <param name="roleid"></param>
    /// <param name="score"></param>
    /// <param name="killnum"></param>
    /// <param name="deathtimes"></param>
    public static void Score(int roleid, int killnum, int deathtimes, int score) {
        PlayerData player = DataPool.GetPlayerData(roleid);
        if (player != null) {
            // Read before ScoreChange overwrites killnum, so the kills event fires only when the
            // count really changed.
            bool killsChanged = killnum != player.killnum;
            player.ScoreChange(killnum, deathtimes, score);
            if (ScoreChanged != null) ScoreChanged.Invoke(roleid, player.score);
            DataPool.Kills(roleid, killnum);
            if (DataPool.IsHero(roleid)) {
                if (killsChanged)
                    EventManager.Dispatch(BattleEvent.Data_User_Kills, player.killnum);
                // The hero's score event is held back while ScoreRolling is set. MyKill sets that
                // flag.
                if (!Status.ScoreRolling) // PVP
                    EventManager.Dispatch(BattleEvent.Data_User_Score, player.score);
            }
        }
    }
    /// <summary>
    /// 无敌开关
    /// </summary>
    public static void AvoidDamage(int roleid, int remaintime, bool showProgressbar = true) {
        PlayerData player = DataPool.GetPlayerData(roleid);
        if (player != null) {
            // Any positive remaining time means invincible, and 0 or less clears it.
            player.invincible = remaintime > 0;

            Warrior warrior = GetPlayer(roleid);
            if (warrior != null) {
                // The shield visual is skipped only when the room's game mode is 14 and the
                // warrior is on side 2. With no room info it is always drawn.
                if (CurrentRoom.instance.roomInfo == null ||
                    CurrentRoom.instance.roomInfo.gamemode != 14 ||
                    warrior.side != 2) {
                    Shield(warrior.trans, player.invincible);
                }
            }

            // The hero's countdown bar is shown only when invincibility starts, not when it ends.
            if (BattlePanel.Instance != null && 
                DataPool.IsHero(roleid) && remaintime > 0)
                BattlePanel.Instance.Invincible(remaintime);
        }
    }
    /// <summary>
    /// 显示无敌护盾
    /// </summary>
    /// <param name="host"></param>
    /// <param name="invincible"></param>
    private static void Shield(Transform host, bool invincible) {
        // Nothing is drawn once the level is disposed during teardown.
        if (Level.Instance != null && !Level.Instance.disposed) {
            if (invincible) {
                Level.Instance.AddShield(host);
            } else {
                Level.Instance.RemoveShield(host);
            }
        }
    }
    /// <param name="roleid"></param>
    /// <param name="operate">1拆弹，2安放炸弹，3捡起炸弹，4取消拆弹，5完成拆弹</param>
    public static void BombOper(int roleid, int operate) {
        if (operate == 2) {
            // Planting (2) sets the planted flag and a completed defuse (5) clears it. Every other
            // code leaves the flag unchanged.
            Status.BombPlanted = true;
        }
        else if (operate == 5) {
            Status.BombPlanted = false;
        }
        Status.BombOperator = roleid;
        // The in-progress flag is true only for codes 1 and 4.
        Status.BombOpering = operate == 1 || 4 == operate;
        // 拆弹情况
        OperationAgent.BombResponse(roleid, operate);

        // Only a plant arms the bomb object. Every other code, including pick-up, leaves it
        // unarmed.
        explosiveState = operate == 2 ? 0 : -1;
        if (operate == 3) {
            Status.BombPicker = roleid;
        }
        else {
            // The carrier is set to the role for codes 3 and 7, and cleared to -1 for all others.
            Status.BombPicker = operate == 7 ? roleid : -1;
        }
        // A carrier mark is kept only on non-hero teammates on the hero's side who are the current
        // carrier.
        if (!DataPool.IsHero(roleid)) { // 携带者
            Warrior warrior = GetPlayer(roleid);
            if (warrior != null) {
                if (warrior.roleid == Status.BombPicker && warrior.side == DataPool.HeroSide) {
                    warrior.AttachC4Mark();
                }
                else {
                    warrior.RemoveC4Mark();
                }
            }
        }

        switch (operate) {
            case 1:
                // The role holds a fixed weapon and ammo id while this operation runs.
                ChangeWeapon(roleid, 711021, 711011);
                break;
            case 3:
                RestoreWeapon(roleid);
                break;
            case 2:
                EventManager.Dispatch(BattleEvent.Notice_Public, new MessageNotice(1011));
                AudioSystem("Bomb_Plant");
                // When no bomb object exists yet, the level is asked to create one.
                // OnExplosiveCreated stores it and places it.
                if (explosive == null) {
                    Level.Instance.AddExplosive();
                }
                else {
                    SetExplosive(true);
                }
                RestoreWeapon(roleid);
                // The round countdown restarts at the rule's blast time once the bomb is planted.
                EventManager.Dispatch(BattleEvent.CountDown_Round, new CountDown(DataPool.CurrentGameRule.boomBlastTime, CountDownMode.Run));
                break;
            case 4: break;
            case 6: break;
            case 5:
                // 横幅通知
                AudioSystem("Bomb_Defuse");
                EventManager.Dispatch(BattleEvent.Notice_Public, new MessageNotice(1012));
                // 不用报炸弹所在位置，因为死亡消息会处理
                if (explosive != null)
                    explosive.SetActive(false);
                break;
            case 7:
                AudioSystem("Bomb_Pick");
                if (explosive != null)
                    explosive.SetActive(false);
                // The pick-up notice with the picker's name goes only to heroes on side 2.
                if (DataPool.HeroSide == 2) {
                    EventManager.Dispatch(BattleEvent.Notice_Public, new MessageNotice(1015, new string[] { DataPool.GetPlayerName(roleid) }));
                }
                if (DataPool.IsHero(roleid) && BombPanel.Instance != null) {
                    BombPanel.Instance.ShowPortable(true);
                }
                break;
            case 8:
                AudioSystem("Bomb_Drop");
                break;
        }
    }
    /// <summary>
    /// 设置放下的炸弹位置
    /// </summary>
    /// <param name="bombPos"></param>
    public static void BombPos(Vector3 bombPos) {
        // A reported position always means a dropped, unarmed bomb.
        explosiveState = -1;
        explosivePos = bombPos;
        // 射线计算高度
        RaycastHit hitup;
        // A 1-unit ray is cast down from 0.5 above the reported point, and the bomb is placed 0.05
        // above any ground hit. For example, y 10.3 over ground at 10 gives 10.05. With no hit,
        // the raw position is kept.
        if (Physics.Raycast(bombPos + Vector3.up * 0.5f, Vector3.down, out hitup, 1f)) {
            explosivePos = hitup.point + Vector3.up * 0.05f;
        }
        // show explode
        if (explosive == null) {
            Level.Instance.AddExplosive();
        }
        else {
            SetExplosive(true);
        }
        if (NavMap.instance != null) {
            // The raw server position, not the snapped one, goes to the map.
            NavMap.instance.OnC4Created(bombPos);
        }
    }
    /// <summary>
    /// 炸弹爆炸
    /// </summary>
    /// <param name="roleid"></param>
    /// <param name="grenadeid"></param>
    /// <param name="targets"></param>
    public static void BombExplode(int roleid, int grenadeid, List<TargetDamage> targets) {
        Vector3 pos = explosivePos;
        // The live object's position takes priority over the stored one, and the object is hidden
        // before the blast effect spawns.
        if (explosive != null) {
            pos = explosive.transform.position;
            explosive.SetActive(false);
        }
        Level.Instance.AddExplosion(DataPool.CurrentGameRule.blastId, pos);

        int hitvalue;
        // Vector3.up stands in for the shot position. The hit value is not turned into a hit tip
        // for bombs.
        DamageTargets(targets, roleid, Vector3.up, out hitvalue);
        // Camera shake at float.MaxValue gives the strongest shake that AJoggle allows.
        AJoggle.Shake(float.MaxValue);
    }

    private static void SetExplosive(bool visible) {
        if (explosive != null) {
            Transform transform = explosive.transform;
            // Position, picker state and armed state are all applied before the object is shown,
            // so it never appears stale.
            transform.position = explosivePos;
            AItemPicker picker = explosive.GetComponent<AItemPicker>();
            picker.enabled = true;
            picker.para = explosiveState;
            explosive.GetComponent<AExplosive>().Prepare(explosiveState != -1);
            explosive.SetActive(visible);

            // A dropped bomb (state -1) gets an overhead mark for side 2 heroes. In every other
            // case the mark is removed.
            if (explosiveState == -1 && DataPool.HeroSide == 2) {
                Util.AttachMark(transform, "C4Mark", 1.5f);
            }
            else {
                Util.RemoveMark(transform, "C4Mark");
            }
        }
    }

    private static void DisposeExplosive() {
        if (explosive != null) {
            // The field is nulled, so SetExplosive and BombExplode skip the destroyed object.
            GameObject.Destroy(explosive);
            explosive = null;
        }
    }
    /// <summary>
    /// 装弹
    /// </summary>
    /// <param name="roleid"></param>
    /// <param name="weaponpos"></param>
    public static void FillBullet(int roleid, int weaponpos) {
        Warrior warrior = GetPlayer(roleid);
        if (warrior != null) {
            // Only plays the reload on the entity. Ammo counts are not changed here.
            warrior.OnFillBullet();
        }
    }
    /// <summary>
    /// 停止装弹
    /// </summary>
    /// <param name="roleid"></param>
    /// <param name="weaponpos"></param>
    /// <param name="times"></param>
    public static void FillBulletStop(int roleid, int weaponpos, int times) {
        Warrior warrior = GetPlayer(roleid);
        if (warrior != null) {
            warrior.OnFillBulletStop(times);
        }
    }
    /// <summary>
    /// 角色动作（蹲下/站起等）
    /// </summary>
    /// <param name="roleid"></param>
    /// <param name="action"></param>
    public static void Action(int roleid, int action) {
        // Crouch state is recorded for every role, so hit boxes and UI agree. Only codes 2 and 3
        // change it.
        if (action == 2) { // 蹲下
            DataPool.SetCrouchState(roleid, true);
        }
        else if (action == 3) { // 站起
            DataPool.SetCrouchState(roleid, false);
        }
        // Animations are replayed only for unrelated roles, since related roles animate from local
        // input.
        if (DataPool.IsUnrelated(roleid))
            StartAction(roleid, action);
    }

    private static void StartAction(int roleid, int action) {
        Warrior warrior = GetPlayer(roleid);
        if (warrior != null) {
            warrior.OnAction(action);
        }
    }
    /// <summary>
    /// 跳跃
    /// </summary>
    /// <param name="roleid"></param>
    /// <param name="pos"></param>
    /// <param name="speed"></param>
    public static void Jump(int roleid, Vector3 pos, Vector3 speed) {
        // Jumps of related roles are ignored because local physics already applied them.
        if (DataPool.IsUnrelated(roleid)) {
            Warrior warrior = GetPlayer(roleid);
            if (warrior != null) {
                warrior.OnJump(pos, speed);
            }
        }
    }
    #endregion
    #region Shoot
    /// <summary>
    /// 有人被攻击了
    /// </summary>
    /// <param name="damage"></param>
    public static void HandleDamage(TargetDamage damage) {
        int roleid = damage.targetid;

        // Data is updated first so OnHurt and the hero's injury tip see the new hp.
        DataPool.Damage(roleid, damage.hpdamage, damage.acdamage, damage.sapihpdamage);

        Warrior warrior = GetPlayer(roleid);
        if (warrior != null) {
            warrior.OnHurt(roleid, damage, warrior.BodyPosition, 0);
        } else {
            Vector3 pos;
            // A role with no entity but a recorded death spot still gets its hit effect, through
            // the static OnHurt at that spot.
            if (diePositions.TryGetValue(roleid, out pos)) {
                Warrior.OnHurt(roleid, damage, Vector3.forward, pos);
            }
        }
        if (DataPool.IsHero(roleid)) {
            // The injury tip is built from the target's own Warrior, not the attacker's position.
            HeroInjured(warrior, damage.hitpart);
        }
    }
    /// <summary>
    /// 子弹类型改变
    /// </summary>
    public static void BulletChange(int roleid, int bullettype) {
        // Read before BulletChanged. A null here means the record was created by this call, so the
        // name, rank and icon are filled in from the room's user info.
        PlayerData old = DataPool.GetPlayerData(roleid);
        PlayerData data = DataPool.BulletChanged(roleid, bullettype);
        if (data == null) { return; }

        // 不是房间角色，加载子弹头像
        if (old == null) {
            BattleSidePlayer temp = CurrentRoom.instance.getUserInfo(roleid);
            if (null != temp) { data.Figure(temp.playerInfo.prop.name, temp.playerInfo.prop.rank, temp.playerInfo.prop.iconid); }
        }

        Warrior warrior = GetPlayer(roleid);
        if (warrior != null && warrior.weapon != null) {
            // The visible weapon's ammo type is kept in step with the data.
            warrior.weapon.ammoid = data.AmmoID;
        }

        if (DataPool.IsHero(roleid)) {
            // The hero's shop ammo cache and ammo UI are refreshed for the new bullet type.
            ExpenseData.CatchShopAmmo(data);
            DataPool.AmmoState(data);
        }
    }
    /// <summary>
    /// 会员状态变化
    /// </summary>
    /// <param name="vip"></param>
    public static void VIPStatus(int vip) {
        DataPool.VIPStatusChanged(DataPool.HeroID, vip);
    }

    public static void Message(ScMessage msg) {
        EventManager.Dispatch(BattleEvent.Notice_Public, new MessageNotice(msg.textid, msg.args.ToArray()));
        // During a round, text id 62 also plays a single-kill sound. The second argument is parsed
        // as the killer's id, and int.Parse throws if it is not a number.
        if (Status.Rounding && msg.textid == 62) {
            KillAudio(1, int.Parse(msg.args[1]));
        }
    }
    /// <summary>
    /// 悬停阶段使用武器升级
    /// </summary>
    public static void Response(ShootPrepare prepare) {
        Warrior warrior;
        // The pre-shot animation is replayed only for unrelated roles that have an entity. The
        // behaviour is cast to TPSBehaviour, as every third-person behaviour here is assumed to be
        // one.
        if (players.TryGetValue(prepare.roleid, out warrior)
            && DataPool.IsUnrelated(prepare.roleid)) {
            ((TPSBehaviour)warrior.behaviour).ShootPrepareAt(prepare.gunid);
        }
    }
    /// <summary>
    /// 攻击
    /// </summary>
    /// <param name="shooterid"></param>
    /// <param name="shoot"></param>
    /// <param name="atktype">攻击类型</param>
    public static void Shoot(int shooterid, ShootDamage shoot, int atktype) {
        Warrior warrior;
        // The shot is replayed visually only for unrelated shooters. Damage below applies to every
        // shooter.
        if (players.TryGetValue(shooterid, out warrior) 
            && DataPool.IsUnrelated(shooterid)) {
            ((TPSBehaviour)warrior.behaviour).ShootAt(shoot, atktype);
        }

        int hitvalue;
        Vector3 vec = BeanConverter.toVector3(shoot.position);
        List<int> injures = DamageTargets(shoot.targets, shooterid, vec, out hitvalue);

        HitTip(hitvalue);
        // When online, the first injured target being dead now starts TestHit, which checks the
        // shot against local geometry.
        if (Status.online && injures.Count > 0) {
            PlayerData target = DataPool.GetPlayerData(injures[0]);
            if (target != null && !target.Alive) {
                TestHit(shooterid, shoot);
            }
        }

        // Robots on the other side react to the shooter, and each one knows whether it was among
        // the injured.
        ImpactRobot(shooterid, injures);
    }

    /// <summary>
    /// 杀人了
    /// </summary>
    /// <param name="deadid"></param>
    /// <param name="killerid"></param>
    /// <param name="weaponid"></param>
    /// <param name="killtype"></param>
    /// <param name="combokill"></param>
    public static void Kill(int deadid, int killerid, int weaponid, int killtype, int combokill) {
        PlayerData deader = DataPool.GetPlayerData(deadid);
        if (deader == null) {
            return;
        }

        // hp is forced to 0 before any event fires, so listeners see the role as dead.
        deader.hp = 0;

        // A suicide does not clear the no-kill flag, so a later first-blood notice is still
        // possible.
        if (deadid != killerid)
            DataPool.isNoOneKilled = false;

        if (PVE_Building.IsBuild(deadid)) {
            PVE_Building.Burst();
        }

        EventManager.Dispatch(BattleEvent.Player_Dead, deader);

        if (DataPool.IsHero(killerid)) {
            AudioClip audio = AudioTools.FromSource("Sound/Effect/Kill", true);
            AudioManager.PlayAudio(audio, Vector3.zero, 0.5f, false);
            if (GamePadInput.Instance != null)
                GamePadInput.Instance.Reboot();
        }

        Warrior deadWarrior = GetPlayer(deadid);
        if (deadWarrior != null) {
            bool ishero = DataPool.IsHero(deadid);

            // Only non-hero victims killed by a melee weapon play the pre-death hit reaction.
            bool hitBeforeDie = !ishero && Judger.IsMeleeByID(weaponid);
            deadWarrior.HitBeforeDie = hitBeforeDie;
            deadWarrior.OnKilled(killerid, killtype);
            // The death spot is saved, so hits that arrive after the entity is removed still have
            // a place.
            diePositions[deadid] = deadWarrior.trans.position;

            // Hero death closes all combat panels, stops the tick coroutine, clears cached screen
            // effects and drops the auto-aim target.
            if (ishero) {
                if (killerid != deadid) {
                    Status.KillerId = killerid;
                }

                BombPanel.Instance.Hide();
                TriggerPanel.Instance.Hide();
                RockerPanel.Instance.Hide();
                TargetPanel.Instance.Hide();
                Settings.Instance.ResetPanel();

                Operations.Instance.HideAll();
                ItemModeLogic.Reset();

                DataPool.EnergyChanged(0, false);
                BattlePanel.Instance.Blind(-1f, 0f);

                Level.Instance.StopCoroutine("SendTickTask");
                ACacheEffects.Clear();

                UnLocate();
            }
        }

        // PvP shows the kill feed. PvE instead plays a last-words line for human deaths.
        bool pvp = !DataPool.IsPvEMode;
        if (pvp) {
            EventManager.Dispatch(BattleEvent.Notice_Kill, new KillNotice(killerid, deadid, killtype, weaponid));
        }
        else {
            HumanKillAudio(deader); // pve
        }

        if (pvp && combokill > 0 && !DataPool.IsBiochemMode) {
            PlayerData killer = DataPool.GetPlayerData(killerid);
            if (killer != null) {
                // The killer's streak count goes up, and a victim with 5 or more kills in a streak
                // gets an end-of-streak notice.
                killer.combokill++;
                if (deader.combokill >= 5) {
                    // 终结对方连杀
                    EventManager.Dispatch(BattleEvent.Notice_Public, new MessageNotice(70, new string[] { killer.name, deader.name }));
                }
                if (combokill > 1) {
                    // Streaks of 2 to 8 map to text ids 62 + combokill - 1, so a 3-kill streak
                    // uses 64. Longer streaks use one text with the count.
                    if (combokill <= 8) { // 2~8连杀
                        EventManager.Dispatch(BattleEvent.Notice_Public, new MessageNotice(62 + combokill - 1, new string[] { killer.name }));
                    }
                    else {
                        EventManager.Dispatch(BattleEvent.Notice_Public, new MessageNotice(316, new string[] { combokill.ToString(), killer.name }));
                    }
                    if (combokill < 2)
                        combokill = 2;
                    KillAudio(combokill, killerid);
                }
            }
        }

        // The record is marked dead only after all notices have read its name and streak.
        deader.Die();
        UpdateSideIndicators(deader);
    }
    /// <summary>
    /// pve时人类方死亡的语
    /// </summary>
    /// <param name="deader"></param>
    private static void HumanKillAudio(PlayerData deader) {
        // Only side 1 deaths outside observer mode qualify, and only when relive data exists.
        if (deader.side != 1 || DataPool.IsObserver) {
            return;
        }
        ReliveState relive = DataPool.GetReliveState(deader.roleid);
        if (relive == null) {
            return;
        }
        // The line plays only when no relives are left. The hero and other humans get different
        // audio ids.
        if (relive.times < 1) { // 角色临死发表的话
            AudioTools.PlayAudio(DataPool.IsHero(deader.roleid) ? 1206 : 1205, true, false);
        }
    }
    /// <summary>
    /// 角色死亡
    /// </summary>
    /// <param name="roleid"></param>
    public static void Die(int roleid) {
        Warrior warrior = GetPlayer(roleid);
        if (warrior != null) {
            // The entity plays its death before the record and the entity are removed, so no
            // diePosition is saved on this path.
            warrior.Die();
        }
        
        PlayerData data = DataPool.RemovePlayer(roleid);
        Remove(roleid);
        UpdateSideIndicators(data);
    }
    /// <summary>
    /// 辅助客户端显示命中计分
    /// </summary>
    /// <param name="hitvalue">命中数值</param>
    internal static void HitTip(int hitvalue) {
        // -1 (not the hero or observed shooter) and 0 send nothing. Larger values are capped at
        // 100, so 250 shows as 100.
        if (hitvalue > 0) {
            EventManager.Dispatch(BattleEvent.Game_Tip_Hit, Mathf.Clamp(hitvalue, 0, 100));
        }
    }
    /// <summary>
    /// 连续射击
    /// </summary>
    /// <param name="shooterid"></param>
    /// <param name="shoots"></param>
    public static void MultiShoot(int shooterid, List<ShootDamage> shoots) {
        Warrior warrior;
        if (players.TryGetValue(shooterid, out warrior) && DataPool.IsUnrelated(shooterid)) {
            ((TPSBehaviour)warrior.behaviour).MultiShootAt(shoots);
        }

        List<int> injures = new List<int>();

        int hitvalues = 0;
        // Each pellet or burst entry is applied separately, and the positive hit values are summed
        // into one tip. For example, 30, 0 and 45 show 75.
        for (int i = 0; i < shoots.Count; i++) {
            int hitvalue;
            List<int> result = DamageTargets(shoots[i].targets, shooterid, BeanConverter.toVector3(shoots[i].position), out hitvalue);
            injures.AddRange(result);
            if (hitvalue > 0) {
                hitvalues += hitvalue;
            }

            // TestHit runs per shot, on each shot whose first target died.
            if (Status.online && result.Count > 0) {
                PlayerData target = DataPool.GetPlayerData(result[0]);
                if (target != null && !target.Alive) {
                    TestHit(shooterid, shoots[i]);
                }
            }
        }

        HitTip(hitvalues);

        // Robot reaction runs once for the whole burst, with all injured ids combined.
        if (shoots.Count > 0) {
            ImpactRobot(shooterid, injures);
        }
    }

    public static void Response(ScSight sight) {
        // Sighting of related roles is handled locally.
        if (DataPool.IsRelated(sight.roleid)) {
            return;
        }

        Warrior trigger;
        if (players.TryGetValue(sight.roleid, out trigger)) {
            AWeapon weapon = trigger.weapon;
            if (weapon != null) {
                // Sight animations are shown only for weapons with PrepareType 5, or for the role
                // being watched in first person.
                if (weapon.PrepareType != 5
                    && !(Status.FP_Observe && Status.ObservedId == sight.roleid)) {
                    return;
                }

                ((TPSBehaviour)trigger.behaviour).SightAt(sight);
            }
        }
    }

    public static void Response(ScGrenadeBrace brace) {
        if (DataPool.IsRelated(brace.roleid)) {
            return;
        }

        Warrior warrior;
        if (players.TryGetValue(brace.roleid, out warrior)) {
            ((TPSBehaviour)warrior.behaviour).BraceGrenadeAt(brace);
        }
    }

    public static void GrenadeThrow(ScGrenadeThrow grenade) {
        // The hero's own throws are only signed with grenade id and serial, so GrenadeExplode can
        // look up the local projectile.
        if (DataPool.IsRelated(grenade.roleid)) {
            ProjectileLogger.Sign(grenade.grenadeid, grenade.serial);
            return;
        }

        Warrior warrior;
        if (players.TryGetValue(grenade.roleid, out warrior)) {
            ((TPSBehaviour)warrior.behaviour).ThrowGrenadeAt(grenade);
        }
    }

    public static void GrenadeExplode(int roleid, int grenadeid, int serial, Vector3 pos, List<TargetDamage> targets) {
        // Online, the local projectile object found by id and serial is exploded at the server's
        // position.
        if (Status.online) {
            AProjectile p = ProjectileLogger.Get(grenadeid, serial);
            if (p != null) {
                p.Explode(roleid, pos);
            }
        }

        int hitvalue;
        DamageTargets(targets, roleid, Vector3.up, out hitvalue);
        HitTip(hitvalue);

        Grenade grenade = GameData.instance.GetGrenade(grenadeid);
        // Grenades with a blind time also flash every warrior in range.
        if (grenade != null && grenade.blindTime > 0) {
            ProcessBlink(grenade.blindTime, grenade.impactRange, pos);
        }
    }

    internal static void ProcessBlink(float blindTime, float imapactRange, Vector3 pos) {
        foreach (Warrior player in players.Values) {
            Warrior warrior = player;
            if (warrior != null && warrior.alive) {
                // The ray runs from the blast to each warrior's view point with a layer mask, and
                // any hit skips that warrior.
                Vector3 sub = warrior.ViewPosition - pos;
                float mag = sub.magnitude;
                RaycastHit blocked;
                if (Physics.Raycast(pos, sub, out blocked, mag, -6360325)) {
                    continue;
                }
                if (mag < imapactRange) {
                    if (DataPool.IsHero(warrior.roleid)) {
                        // Strength falls linearly to 75% at the edge of the range. For example,
                        // mag 6 and range 10 give 0.85. Within 2 units it is always 1.
                        float ratio = 1f - 0.25f * mag / imapactRange;
                        if (mag < 2f) {
                            ratio = 1f;
                        }
                        Camera camera = Camera.main;
                        if (camera != null) {
                            Transform trans = camera.transform;
                            float angle = Vector3.Angle(pos - trans.position, trans.forward);
                            // Looking away more than 75 degrees scales it by 1 - angle/360. At 90
                            // degrees 0.85 becomes about 0.64.
                            if (angle > 75f) {
                                ratio *= 1.0f - 0.5f * angle / 180f;
                            }
                            PlayerData data = DataPool.GetPlayerData(warrior.roleid);
                            if (data != null) {
                                // The hero's flash defense shortens the blind time before the
                                // ratio scales both duration and strength.
                                blindTime -= data.ComponentsBuff.flashDefense;
                            }
                            Level.Instance.AddBlindEffect(blindTime * ratio, ratio);
                        }
                    }
                    else if (IsRobot(warrior.roleid)) {
                        // Robots faint for the given blind time without the distance or angle
                        // scaling.
                        warrior.GetComponent<Robot>().Faint(blindTime);
                    }
                }
            }
        }
    }

    public static void Response(ScRoundTimeChange change) {
        // The stored remaining time and the HUD countdown are both replaced with the server value.
        Status.RoundRemainTime = change.remaintime;
        EventManager.Dispatch(BattleEvent.CountDown_Round, new CountDown(change.remaintime, CountDownMode.Run));

        // Cup battles fire CupTimeeExtra instead of the added-time board notice. Other battles
        // show the notice only when time was added.
        if (BattleManager.Type == BattleType.CCup) {
            if (CupTimeeExtra != null) {
                CupTimeeExtra();
            }
        } else if (change.addtime > 0) {
            Callboard.Show(805, new object[] { change.addtime });
        }
    }
    #endregion
    #region Round
    /// <summary>
    /// 回合准备
    /// </summary>
    /// <param name="remaintime"></param>
    public static void RoundPrepare(int remaintime) {
        // 倒计时
        if (BattlePanel.Instance != null) {
            BattlePanel.Instance.Countdown(remaintime);
        }
        // 清空场上Items
        ItemLogger.Destroy();
        // 清空倒地者
        LieDown.Clear();

        // Cleanup of leftover entities runs once per round end and is followed by a forced garbage
        // collection.
        if (isBattleEndReceived) {
            // 销毁所有除英雄以外的角色
            ClearTPSPlayers();
            isBattleEndReceived = false;

            System.GC.Collect();
        }

        Level.Instance.PlaySHMusic();
    }

    public static void RoundStart(int remaintime, bool rounding = true) {
        // Reset each round, so MyKill can spot first blood.
        DataPool.isNoOneKilled = true;
        Status.SetRoundState(rounding);

        // 玩家开始游戏时取消视域限制
        ViewBlock.Show(false);

        Level.Instance.PlaySHMusic();
        // nextround keeps the raw incremented count for the game-start banner. The stored count is
        // then capped at the rule's round total. For example, with 5 rounds an extra start packet
        // gives 6, stored as 5.
        int nextround = ++Status.RoundCount;
        if (Status.RoundCount > DataPool.CurrentGameRule.round)  // 存在部分时候会多推送一场回合开始包
        {
            Status.RoundCount = DataPool.CurrentGameRule.round; // 修改为最大值
        }

        bool PvE = DataPool.IsPvEMode;

        // The countdown is set here only in endless mode or outside PvE. Other PvE modes get it
        // from PVERoundStart.
        if (DataPool.IsEndless || !PvE) { // 无尽/老pve时显示60秒倒数，
            // 显示本回合开始的前remaintime秒
            Status.RoundRemainTime = remaintime;
            EventManager.Dispatch(BattleEvent.CountDown_Round, new CountDown(remaintime, CountDownMode.Run));
        }

        if (DataPool.IsHideSeek) {
            if (SeekerWaiting.Instance != null) {
                SeekerWaiting.Instance.RoundStart();
            }
        }
        else if (nextround <= 1 && BattlePanel.Instance != null) {
            BattlePanel.Instance.GameStart();
        }

        // pve下服务器没有换子弹逻辑
        if (!PvE && Status.RoundCount > 1) {
            DataPool.FillAll();
        }

        EventManager.Dispatch(BattleEvent.Player_Born, null);

        if (DataPool.IsBiochemMode) {
            AudioTools.PlayAudio(1110, false, false);
            // The outbreak delay is the remaining time minus the rule's round time. For example,
            // 200 - 180 gives a 20 second notice. 0 or less shows none.
            int outBreakSec = remaintime - DataPool.CurrentGameRule.roundTime;
            if (outBreakSec > 0) {
                BattleEvent.BioNotice(584, outBreakSec); // {0}秒后丧尸病毒爆发
            }
        }
        else if (DataPool.IsHideSeek) {
            AudioTools.PlayAudio(136, false, false);
        }
        else
            AudioSystem("Round_Start");
    }
    /// <summary>
    /// 回合结束
    /// </summary>
    /// <param name="winside">获胜方</param>
    /// <param name="finish">是否完结游戏</param>
    public static void RoundEnd(int winside, bool finish = false) {
        Status.SetRoundState(false);

        // Only one result screen is chosen: hide-and-seek, biochem, or the plain one, and the
        // plain one only at the final round or in modes without relive.
        if (DataPool.IsHideSeek) {
            Level.Instance.StopSHMusic();
            FightResultByHideSeek(winside);
        }
        else if (DataPool.IsBiochemMode) {
            FightResultByBioSide(winside);
        }
        else if (finish || !DataPool.HasRelive) {
            FightResult(winside, finish);
        }

        if (BombPanel.Instance != null) {
            BombPanel.Instance.Hide();
        }
        if (Operations.Instance != null) {
            Operations.Instance.HideAll();
        }
        if (Settings.Instance != null) {
            Settings.Instance.ResetPanel();
        }
        ItemModeLogic.Reset();
        ItemLogger.Destroy();
        ProjectileLogger.Clear();
        // Per-round UI, items, projectiles and flags are reset in order after the result screen is
        // picked.
        Status.ResetRoundEnd();

        // 确保销毁掉已经结束的player，防止通过Resources的泄漏
        isBattleEndReceived = true;

        DataPool.ClearZombieTag();
        DataPool.OnRoundEnd();
        ACacheEffects.Clear();
        ASpecialRegion.Clear();

        if (GamePadInput.Instance != null) {
            GamePadInput.Instance.Reboot();
        }

        // Passing -1 clears any biochem notice still on screen.
        BattleEvent.BioNotice(-1, -1);
    }
    /// <summary>
    /// 回合杀敌计数
    /// </summary>
    public static void RoundKill(int policekill, int terristkill) {
        // Kill totals become the team score only in relive modes other than biochem. RoundWin
        // covers exactly the other cases.
        if (DataPool.HasRelive && !DataPool.IsBiochemMode) {
            Status.PoliceWins = policekill;
            Status.TerristWins = terristkill;
            EventManager.Dispatch(BattleEvent.Data_Score_Both, new ScoreBoth(policekill, terristkill));
        }
    }
    /// <summary>
    /// 回合获胜计数
    /// </summary>
    public static void RoundWin(int policewinround, int terristwinround) {
        if (!DataPool.HasRelive || DataPool.IsBiochemMode) {
            Status.PoliceWins = policewinround;
            Status.TerristWins = terristwinround;
            EventManager.Dispatch(BattleEvent.Data_Score_Both, new ScoreBoth(policewinround, terristwinround));
        }
    }
    /// <summary>
    /// 游戏胜负
    /// </summary>
    /// <param name="winside">结果：1反恐2主控4平局</param>
    public static void FightResult(int winside) {
        // Ignored outside a battle scene and always treated as the final result.
        if (IsNoBattle) {
            return;
        }
        FightResult(winside, true);
    }
    private static void FightResult(int winside, bool finished) { // 普通PvP流程下，没有finished的信号
        // 1 and 2 play the side's victory sound, and any other value plays the draw sound.
        if (winside == 1)
            AudioSystem("Win_Alliance");
        else if (winside == 2)
            AudioSystem("Win_Rebels");
        else
            AudioSystem("Round_Draw");

        if (BattlePanel.Instance != null) {
            switch (winside) {
                case 4: // 平局
                    if (finished) {
                        BattlePanel.Instance.GameDraw();
                    }
                    else {
                        BattlePanel.Instance.RoundDraw();
                    }
                    break;
                case 1:
                case 2:
                    // Observers win or lose along with the side of the role they are watching.
                    // With no observed data it counts as a loss.
                    bool win = (DataPool.HeroSide == winside);
                    if (DataPool.IsObserver) {
                        PlayerData player = DataPool.GetPlayerData(Status.ObservedId);
                        win = player != null && player.side == winside;
                    }
                    if (finished) {
                        if (win) {
                            BattlePanel.Instance.GameWin();
                        }
                        else {
                            BattlePanel.Instance.GameLose();
                        }
                    }
                    else {
                        if (win) {
                            BattlePanel.Instance.RoundWin();
                        }
                        else {
                            BattlePanel.Instance.RoundLose();
                        }
                    }
                    break;
            }
        }
    }
    private static void FightResultByRole(int winrole) {
        // Solo modes decide victory by whether the winning role belongs to this user.
        bool won = UserManager.isOwner(winrole);
        FightResultByWin(won, false, false);
    }
    /// <summary>
    /// 玩家勝負界面
    /// </summary>
    /// <param name="win">玩家方是否勝利</param>
    /// <param name="judge">是否顯示結果。false則顯示“broken”</param>
    private static void FightResultByWin(bool win, bool judge, bool pve = false) {
        if (IsNoBattle) { return; }

        // Win plays the start-game sound and loss plays the game-over sound.
        AudioClip source = AudioTools.FromSource(win ? "Sound/Effect/Game_Start" : "Sound/Effect/Game_Over", true);
        AudioManager.PlayAudio(source, Vector3.zero, 0.5f, false);

        if (BattlePanel.Instance != null) {
            // In PvE, judge false shows a neutral end screen, and otherwise win or loss. Outside
            // PvE, a loss with judge false shows the neutral end.
            if (pve) {
                if (!judge) {
                    BattlePanel.Instance.PVE_End();
                }
                else if (win) {
                    BattlePanel.Instance.PVE_Win();
                }
                else {
                    BattlePanel.Instance.PVE_Lose();
                }
            }
            else if (win) {
                BattlePanel.Instance.GameWin();
            }
            else if (judge) {
                BattlePanel.Instance.GameLose();
            }
            else {
                BattlePanel.Instance.GameEnd();
            }
        }
    }
    /// <summary>
    /// 平局勝負界面
    /// </summary>
    private static void FightResult() {
        // The neutral end screen is used for observers and biochem battles.
        if (IsNoBattle) { return; }

        AudioClip source = AudioTools.FromSource("Sound/Effect/Game_Over", true);
        AudioManager.PlayAudio(source, Vector3.zero, 0.5f, false);
        if (BattlePanel.Instance != null) {
            BattlePanel.Instance.GameEnd();
        }
    }

    private static void FightResultByBioSide(int side) {
        if (IsNoBattle) {
            return;
        }
        // Values other than 1 and 2 show no biochem result.
        switch (side) {
            case 1:
                AudioTools.PlayAudio(10029, false, false);
                if (BattlePanel.Instance != null) BattlePanel.Instance.HumanWin();
                break;
            case 2:
                AudioTools.PlayAudio(10032, false, false);
                if (BattlePanel.Instance != null) BattlePanel.Instance.ZombieWin();
                break;
        }
    }

    private static void FightResultByHideSeek(int side) {
        if (IsNoBattle) {
            return;
        }
        switch (side) {
            case 1:
                if (BattlePanel.Instance != null) BattlePanel.Instance.WinSeeker();
                break;
            case 2:
                if (BattlePanel.Instance != null) BattlePanel.Instance.WinHider();
                break;
        }
    }

    private static bool IsNoBattle {
        get {
            // The main menu and loading scenes mean no battle UI exists, so result screens are
            // skipped there.
            string name = Application.loadedLevelName;
            return name.Equals("MainUI") || name.Equals("LoadingLevel");
        }
    }

    /// <summary>
    /// 处理结算信息
    /// </summary>
    private static void OnBattleClose(GameEvent e) {
        if (DataPool.IsPvEMode) {
            // The result payload type depends on the mode. A payload of the wrong type is ignored.
            // Endless PvE passes judge false and gets the neutral end screen.
            ScPVEFightResult result = e.data as ScPVEFightResult;
            if (result != null) {
                FightResultByWin(result.win > 0, !DataPool.IsEndless, true);
            }
        }
        else if (DataPool.IsHideSeek) {
            ScHideFightResult hideResult = e.data as ScHideFightResult;

            if (hideResult != null && !IsNoBattle) {
                AudioClip source = AudioTools.FromSource("Sound/Effect/Game_Over", true);
                AudioManager.PlayAudio(source, Vector3.zero, 0.5f, false);
                if (BattlePanel.Instance != null) {
                    BattlePanel.Instance.GameEnd();
                }
            }
        }
        else {
            ScFightResult result = e.data as ScFightResult;
            if (result != null) {
                int mode = DataPool.GameMode;
                // Observers and biochem get the neutral end, solo modes decide by winning role,
                // and team modes by winning side.
                if (DataPool.IsObserver || Judger.IsBiochemistry(mode)) {
                    FightResult();
                }
                else if (Judger.IsAlone(mode)) {
                    FightResultByRole(result.winrole);
                }
                else {
                    FightResult(result.winside);
                }

                // 输赢界面不显示结算信息，直接显示房间，故存储房间时故清空
                if (!result.resulttable.ContainsKey(DataPool.HeroID)) {
                    CurrentRoom.instance.Clear(); // 清空进入房间缓存
                }
            }
        }
        // The reward screen is delayed by 3 whatever the mode.
        if (Level.Instance != null && !Level.Instance.disposed) {
            Level.Instance.DelayReward(3);
        }
    }
    #endregion
    #region Score
    public static void MyEnergy(int energy) {
        DataPool.EnergyChanged(energy, true);
    }
    public static void MyKill(int killtype, int combokill, int score, int comboscore, int deadid) {
        if (combokill > 0) {
            // Score events for the hero are held back from this point. Score checks this flag.
            Status.ScoreRolling = true; // 自己击杀后才应该重新计分
            PrivateKillNotice notice = PrivateKillNotice.FromMyKill(killtype, combokill, score, comboscore);
            // The notice type is chosen by mode, in this order. In PvE, headshots and boss kills
            // get PvE types and the notice is sent at once.
            if (DataPool.IsPvEMode) {
                if (notice.killtype == PrivateKillNotice.Type.HeadShot) {
                    notice.killtype = PrivateKillNotice.Type.PVE_HeadShot;
                }
                if (deadid == DataPool.MonsterBossId) {
                    notice.killtype = PrivateKillNotice.Type.PVE_KillBoss;
                }

                EventManager.Dispatch(BattleEvent.Notice_Private, notice);
                return;
            }
            else if (DataPool.IsHeroZombie) {
                notice.killtype = PrivateKillNotice.Type.Infection;
                PlayerData deader = DataPool.GetPlayerData(deadid);
                if (deader.IsHunter) {
                    notice.killtype = PrivateKillNotice.Type.KillHunter;
                }
            }
            else if (combokill == 1 && DataPool.isNoOneKilled && DataPool.IsNoKiller) {
                notice.killtype = PrivateKillNotice.Type.FirstBlood;
            }
            else if (DataPool.IsBiochemMode) {
                PlayerData hero = DataPool.HeroData;
                if (hero != null) {
                    // In biochem, a non-headshot kill shows a notice only for a hunter hero or a
                    // melee weapon. Otherwise nothing is sent.
                    if (notice.killtype != PrivateKillNotice.Type.HeadShot) {
                        if (hero.IsHunter) {
                            notice.killtype = PrivateKillNotice.Type.Hunter;
                        }
                        else if (Judger.IsMelee(hero.weaponpos)) {
                            notice.killtype = PrivateKillNotice.Type.Melee;
                        }
                        else {
                            return;
                        }
                    }
                }
                else {
                    return;
                }
            }
            else if (Status.KillerId > 0 && deadid == Status.KillerId) {
                notice.revenge = true;
                Status.KillerId = -1;
            }

            EventManager.Dispatch(BattleEvent.Notice_Private, notice);
        }
    }
    public static void MyDiamond(int diamond) {
        DataPool.DiamondChanged(diamond);
    }
    public static void MyMoney(int money) {
        DataPool.MoneyChanged(money);
    }
    /// <summary>
    /// 钻石资源掉落
    /// </summary>
    public static void DiamondDrop(int dropid, int diamond, Vector3 pos, int killerid, int killerside, int timeout) {
        Level.Instance.AddDropItem("DropHonor", pos, DropInfo.FromItem(dropid, diamond, killerid, killerside, timeout));
    }
    public static void MoneyDrop(int dropid, int money, Vector3 pos, int killerid, int killerside, int timeout) {
    }
    //玩家拾取道具
    public static void PickupItem(int roleid, int dropid) {
        if (Operations.Instance != null) {
            Operations.Instance.HidePick();
        }

        // Removing from the logger also de-registers the drop. Unknown drop ids do nothing.
        AItemPicker picker = ItemLogger.Remove(dropid);
        if (picker != null) {
            ItemType type = picker.type;
            int itemid = picker.itemid;
            // para is read before SetParams resets the picker, so the prop effect gets the
            // original value.
            int para = picker.para;
            picker.SetParams(new DropInfo());

            switch (picker.type) {
                case ItemType.AmmoBox:
                    PickUpAudio(roleid);
                    FillBullet(roleid);
                    break;
                case ItemType.BiochemBox:
                    PickUpAudio(roleid);
                    FillBioHP(roleid);
                    break;
                case ItemType.Prop:
                    PickUpAudio(roleid);
                    ItemModeLogic.ProcessPropEffect(roleid, para, -1);
                    break;
                default:
                    PickUpAudio(roleid);
                    break;
            }
        }
    }
    private static void PickUpAudio(int roleid) {
        if (DataPool.IsHero(roleid)) {
            AudioClip audio = AudioTools.FromSource("Sound/Effect/Pick_Item", true);
            AudioManager.PlayAudio(audio, Vector3.zero, 0.5f, false);
        }
    }
    public static void GunChange(int roleid, int weaponpos, int gunid, int inclip, int reserve, int reservefull) {
        PlayerData player = DataPool.GetPlayerData(roleid);

        Warrior warrior = GetPlayer(roleid);
        if (player != null && warrior != null) {
            // For the local user, the new gun is applied to UserData before it is equipped.
            if (warrior.isUser) {
                UserData.ApplyWeapon(gunid);
            }

            player.PickWeapon(gunid, weaponpos);
            // Grenades are shown as their launcher and count as one in the clip with no reserve.
            if (Judger.IsGrenade(gunid)) {
                warrior.PickWeapon(Judger.GetLauncher(gunid), gunid, 0, inclip);
                player.ammoInClip = 1;
                player.AmmoReserveFull = 0;
            } else {
                warrior.PickWeapon(gunid, player.AmmoID, reserve, inclip);
            }
            if (DataPool.IsHero(roleid)) {
                EventManager.Dispatch(BattleEvent.Data_User_Equip, DataPool.HeroData);
            }
        }
    }
    #endregion
    #region FPS&TPS

    /// <summary>
    /// 角色出生 FPS+Mobile
    /// </summary> 
    /// <param name="role"></param>
    private static void Born(PlayerData data, bool online, int bornIdx = -1) {
        // A fresh birth removes any downed state for the role.
        LieDown.Remove(data.roleid);

        bool hero = DataPool.IsHero(data.roleid);
        Warrior user = GetUser();
        // A hero whose user entity already exists reuses it in place. Every other case removes the
        // old entity and asks the level to spawn a new one.
        if (user != null && hero) {
            if (Level.Instance != null && !Level.Instance.disposed) {
                Level.Instance.DisableCameraForFP();
            }
            if (online && Level.Instance != null) {
                Level.Instance.TryStartSendTick(bornIdx);
            }
            user.Init(data.roleid);
            user.destination = data.position;

            Transform tran = user.trans;
            tran.position = data.position;
            tran.rotation = Quaternion.identity;
            // In hide-and-seek the view child is tilted 5 degrees down. Otherwise zombies face
            // their initial rotation and others their saved rotation.
            if (DataPool.IsHideSeek) {
                tran.GetChild(0).localRotation = Quaternion.Euler(5, 0, 0);
            } else {
                tran.rotation = Quaternion.identity;
                tran.GetChild(0).rotation = data.IsZombie ? data.initQuat : data.rotation;
            }
            // Relive, pose and weapon setup run after the transform is placed, so effects appear
            // at the spawn point.
            user.OnRelive();
            user.TryPose();
            BornOperations(user, data);
        }
        else {
            Remove(data.roleid);
            if (Level.Instance != null && !Level.Instance.disposed) {
                Level.Instance.Born(data.roleid, hero, data, online, false);
            }
        }
    }
    /// <summary>
    /// 角色已创建 FPS+Mobile
    /// </summary>
    /// 
    /// <param name="go"></param>
    /// <param name="entity"></param>
    /// <param name="bornInfo"></param>
    /// <param name="data"></param>
    public static void OnRoleCreated(GameObject go, Warrior entity, BornInfo bornInfo, PlayerData data, bool online = true) {
        Transform tran = entity.trans;
        tran.position = data.position;
        tran.rotation = data.rotation;
        go.SetActive(true);

        entity.Init(data.roleid);
        entity.destination = data.position;

        // A duplicate id is logged and the existing entry is kept, so the new entity is set up but
        // not registered in players.
        if (players.ContainsKey(data.roleid)) {
            Debug.LogError("duplicate role " + data.roleid + "," + bornInfo.fps + " is borned");
        }
        else {
            players.Add(data.roleid, entity);
        }

        if (bornInfo.fps) {
            if (Level.Instance != null) {
                Level.Instance.DisableCameraForFP();
            }
            entity.cachedSynchServer.enabled = online;
            // In range mode the body takes the initial rotation. Otherwise the body stays upright
            // and the view child turns: to the saved rotation once the guide is done outside
            // biochem, and to the initial one otherwise.
            if (Status.mode == OfflineEvents.RangeMode) {
                tran.rotation = data.initQuat;
                tran.GetChild(0).localRotation = Quaternion.identity;
            } else {
                tran.rotation = Quaternion.identity;
                tran.GetChild(0).localRotation = AGreenGuider.IsDone && !DataPool.IsBiochemMode ? data.rotation : data.initQuat;
            }
            DataPool.DelegateAnnoucer();
            DetectAssistor detect = entity.GetComponent<DetectAssistor>();
            if (detect == null) {
                go.AddComponent<DetectAssistor>();
            }
            // The first-person behaviour is reused if present and added otherwise. The online and
            // offline kinds differ.
            FPSBehaviour behaviour;
            if (online) {
                behaviour = entity.GetComponent<FPSOnlineBehaviour>();
                if (behaviour == null) behaviour = go.AddComponent<FPSOnlineBehaviour>();
            } else {
                behaviour = entity.GetComponent<FPSOfflineBehaviour>();
                if (behaviour == null) behaviour = go.AddComponent<FPSOfflineBehaviour>();
            }
            behaviour.Init();

            entity.TryPose();
        } else {
            AttachObserveCamera(entity, bornInfo);

            bool robot = robots.ContainsKey(data.roleid);
            bool monster = monsters.Contains(data.roleid);

            // An existing third-person behaviour is kept. A new one is chosen in order: monster,
            // then online, then offline.
            if (entity.behaviour == null) {
                if (monster) {
                    entity.behaviour = entity.GetComponent<TPSMonsterBehaviour>();
                    if (entity.behaviour == null) entity.behaviour = go.AddComponent<TPSMonsterBehaviour>();
                } else if (online) {
                    entity.behaviour = entity.GetComponent<TPSOnlineBehaviour>();
                    if (entity.behaviour == null) entity.behaviour = go.AddComponent<TPSOnlineBehaviour>();
                } else {
                    entity.behaviour = entity.GetComponent<TPSOfflineBehaviour>();
                    if (entity.behaviour == null) entity.behaviour = go.AddComponent<TPSOfflineBehaviour>();
                }
            }
            entity.behaviour.EnableComponents(true);
            entity.behaviour.Init();

            // Robot AI is attached with the level saved by BornRobot.
            if (robot) {
                AttachIntelligence(go, robots[data.roleid]);
            }

            // The shield visual follows the saved invincible flag, so a role reborn
            // mid-invincibility still shows it.
            if (data.invincible) {
                Level.Instance.AddShield(entity.trans);
            }
            else {
                Level.Instance.RemoveShield(entity.trans);
            }

            // While observing, every third-person birth reopens the death view with no wait and
            // shows teammate markers.
            if (DataPool.IsObserver) {
                WaitRelive(0);
                TeammateIndicator.Show();
            }
        }

        BornOperations(entity, data);
    }

    /// <summary>
    /// 道具已创建  Down
    /// </summary>
    /// 
    /// <param name="go"></param> 
    /// <param name="bornInfo"></param>
    /// <param name="data"></param>
    public static Warrior OnItemCreated(GameObject go, BornInfo bornInfo, PlayerData data, bool online = true) {
        Transform tran = go.transform;
        tran.position = data.position;
        tran.rotation = data.rotation;

        go.SetActive(true);
        Warrior warrior = go.GetComponent<Warrior>();
        if (warrior == null) {
            warrior = go.AddComponent<Warrior>();
        }
        warrior.Init(data.roleid);
        warrior.destination = data.position;

        // Any earlier entity for the id is removed first, so players.Add cannot meet an existing
        // key.
        Remove(data.roleid);
        players.Add(data.roleid, warrior);

        if (bornInfo.fps) {
            if (Level.Instance != null) {
                Level.Instance.DisableCameraForFP();
            }
            warrior.cachedSynchServer.enabled = online;
            tran.rotation = Quaternion.identity;
            tran.GetChild(0).localRotation = Quaternion.Euler(5, 0, 0);

            FPSBehaviour behaviour;
            if (online) {
                behaviour = warrior.GetComponent<FPSOnlineBehaviour>();
                if (behaviour == null) behaviour = go.AddComponent<FPSOnlineBehaviour>();
            } else {
                behaviour = warrior.GetComponent<FPSOfflineBehaviour>();
                if (behaviour == null) behaviour = go.AddComponent<FPSOfflineBehaviour>();
            }
            behaviour.Init();
            warrior.behaviour = behaviour;

            warrior.TryPose();
        } else {
            AttachObserveCamera(warrior, bornInfo);

            // Third-person items get a position sync client, which RoleStatusSync drives through
            // cachedPosSyncClient, and a seek behaviour.
            warrior.cachedPosSyncClient = go.GetComponent<PosSyncClient>();
            if (warrior.cachedPosSyncClient == null) warrior.cachedPosSyncClient = go.AddComponent<PosSyncClient>();
            warrior.behaviour = warrior.GetComponent<TPSSeekBehaviour>();
            if (warrior.behaviour == null) warrior.behaviour = go.AddComponent<TPSSeekBehaviour>();
            warrior.behaviour.EnableComponents(true);
            warrior.behaviour.Init();
        }

        BornOperations(warrior, data);

        return warrior;
    }

    static void AttachObserveCamera(Warrior warrior, BornInfo bornInfo) {
        // Observer copies lose their behaviour and use the first-person observer camera. Otherwise
        // the currently observed role gets the third-person camera.
        if (warrior.observe) {
            warrior.behaviour = null;
            BaseBehaviour behi = warrior.GetComponent<BaseBehaviour>();
            if (behi != null) {
                BaseBehaviour.DestroyImmediate(behi);
            }
            Level.Instance.EnableFpObCamera(warrior);
        }
        else if (Status.ObservedId == bornInfo.roleid)
            Level.Instance.EnableTpsCamera(warrior.ViewBody);
    }

    static void AttachIntelligence(GameObject go, int level) {
        Robot robot = go.GetComponent<Robot>();
        // Synch runs only when the Robot component is newly added, so an existing Robot keeps its
        // level.
        if (robot == null) {
            robot = go.AddComponent<Robot>();
            robot.Synch(level);
        }
    }
    /// <summary>
    /// 销毁角色
    /// </summary> 
    /// <param name="roleid"></param>
    public static void Remove(int roleid) {
        Warrior warrior;
        // Unknown ids do nothing, including the monster sets. Colliders are disabled before
        // despawn, so no further hits register during destroy.
        if (players.TryGetValue(roleid, out warrior)) {
            if (warrior != null) {
                Collider[] colliders = warrior.colliders;
                foreach (Collider collider in colliders) {
                    collider.enabled = false;
                }
                if (warrior.arsenal != null) {
                    warrior.arsenal.Drop(true);
                    warrior.arsenal.StopAllCoroutines();
                }
                warrior.DestroyPrevItems(false);
                Spawner.Destroy(warrior.cachedGo, false, warrior.observe);
            }
            players.Remove(roleid);
            monsters.Remove(roleid);
            nativemonsters.Remove(roleid);

            if (NavMap.instance != null) {
                NavMap.instance.OnPlayerRemoved(roleid);
            }
        }
    }

    private static void ClearTPSPlayers() {
        // The user entity is kept and registered again under HeroID after the dictionary is
        // cleared.
        Warrior user = GetUser(); // user不被销毁，便于重用。
        Dictionary<int, Warrior>.ValueCollection all = players.Values;
        foreach (Warrior warrior in all) {
            if (warrior != null && (user == null || warrior != user)) {
                // Navigation is stopped and turned off before reset, so a pooled entity does not
                // keep walking.
                if (warrior.navMeshAgent != null && warrior.navMeshAgent.enabled) {
                    warrior.navMeshAgent.Stop();
                    warrior.navMeshAgent.enabled = false;
                }
                if (warrior.arsenal != null) {
                    warrior.arsenal.Drop(true);
                    warrior.arsenal.StopAllCoroutines();
                }
                warrior.DestroyPrevItems(false);
                warrior.Reset(true);
                Spawner.Destroy(warrior.cachedGo, false, warrior.observe);
            }
        }
        players.Clear();
        if (user != null) {
            players.Add(DataPool.HeroID, user);
        }
        monsters.Clear();
        nativemonsters.Clear();
        if (NavMap.instance != null) {
            NavMap.instance.Reset();
        }
    }

    /// <summary>
    /// 伤害detail
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="roleid"></param>
    /// <param name="position"></param>
    /// <param name="hitValue">自己或被观察者射击时为命中数值，否则为-1</param>
    /// <returns>伤害列表</returns>
    internal static List<int> DamageTargets(IEnumerable<TargetDamage> targets, int roleid, Vector3 position, out int hitValue) {
        List<int> injured = new List<int>();
        
        // The hit value is counted only for the hero's or an observable role's shots. Otherwise it
        // stays -1.
        hitValue = DataPool.IsHero(roleid) || Status.IsObservable(roleid) ? 0 : -1;
        float totalDamage = 0f;

        // The smallest hitpart wins. Starting at 4, hits on parts 3 then 1 leave 1.
        int hitpart = 4; // 部位 （若多个，则取优先级最高的部位）

        Warrior warrior = GetPlayer(roleid);
        foreach (TargetDamage item in targets) {
            DataPool.Damage(item.targetid, item.hpdamage, item.acdamage, item.sapihpdamage);

            Warrior target = GetPlayer(item.targetid);
            if (target != null) {
                // The attacker weapon's hit gap is passed to OnHurt, or 0 when there is no shooter
                // weapon.
                float cap = warrior != null && warrior.weapon != null ? warrior.weapon.HitGap : 0f;
                target.OnHurt(roleid, item, position, cap);
            } else {
                Vector3 die_position;
                if (diePositions.TryGetValue(item.targetid, out die_position)) {
                    // Flattened so effects on a removed target come from the horizontal direction
                    // only.
                    Vector3 gap = position - die_position;
                    gap.y = 0f;
                    Warrior.OnHurt(roleid, item, gap, die_position);
                }
            }

            if (hitValue >= 0) {
                hitValue += (int)item.hpdamage;
                // In PvE, hits on non-hero targets float a damage number at target position plus
                // hit offset. Part 1 is shown as a headshot.
                if (!DataPool.IsHero(item.targetid) && Judger.IsPvE(DataPool.GameMode)) {
                    Vector3 other = BeanConverter.toVector3(item.targetpos);
                    Vector3 hit = BeanConverter.toVector3(item.hitpos);
                    AText3D.Show((int)item.hpdamage, other + hit, item.hitpart == 1);
                }
            }

            if (item.hpdamage > 0) {
                // Only damage dealt to the hero or an observable role counts toward the injury
                // tip.
                if (DataPool.IsHero(item.targetid) || Status.IsObservable(item.targetid)) {
                    totalDamage += item.hpdamage;
                    if (hitpart > item.hitpart) {
                        hitpart = item.hitpart;
                    }
                }
            }

            injured.Add(item.targetid);
        }

        if (totalDamage > 0f) {
            // The injury direction is measured from the attacker's entity. In hide-and-seek the
            // screen shakes by the total damage.
            HeroInjured(warrior, hitpart);
            if (DataPool.IsHideSeek) {
                AJoggle.Shake(totalDamage);
            }
        }

        // One injury event is sent for the observed role if it is among the injured, however many
        // hits it took.
        if (injured.IndexOf(Status.ObservedId) != -1) {
            EventManager.Dispatch(BattleEvent.Player_Injure, DataPool.GetPlayerData(Status.ObservedId));
        }

        return injured;
    }

    /// <summary>
    /// Returns false when there is no attacker entity, so DamageTarget can fall back to a saved
    /// death spot.
    /// </summary>
    private static bool HeroInjured(Warrior doer, int hitpart) {
        if (doer != null) {
            HeroInjured(doer.trans.position, hitpart);
            return true;
        }
        return false;
    }

    private static void HeroInjured(Vector3 pos, int hitpart) {
        Warrior cast = GetUser();
        PlayerData data = DataPool.HeroData;
        // With no user entity, the tip is built for the first-person observed role and its data.
        if (cast == null) {
            cast = FPObservable;
            data = DataPool.GetPlayerData(Status.ObservedId);
        }

        if (cast != null && data != null) {
            Vector3 gap = pos - cast.trans.position;

            Camera cachecam = Lod.LodCamera;
            // The hit direction is relative to the camera's forward, and is 0 when there is no
            // camera.
            float direction = cachecam ? Util.GetDirection(cachecam.transform.forward, gap) : 0f;

            TipInjure tip = TipInjure.From(direction, data, hitpart);
            EventManager.Dispatch(BattleEvent.Game_Tip_Injure, tip);

            // Hits of the armor-bump kinds also flash the armor indicator.
            if (tip.hitEFX == TipInjure.Bump_Body || tip.hitEFX == TipInjure.Bump_Head) {
                BattlePanel.Instance.Armor();
            }

            int audio = TipInjure.GetAudio(data, tip.hitEFX);
            AudioTools.PlayAudio(audio, false, false);
        }

        // After any injury, the heal cooldown restarts from the hero's heal wait when a listener
        // exists.
        if (BattleEvent.HealCD != null) {
            BioProperty property = DataPool.HeroData.Property;
            if (property != null) {
                BattleEvent.HealCD(property.healWait);
            }
        }
    }

    private static void ImpactRobot(int shooterid, List<int> injures) {
        Warrior attacker = GetPlayer(shooterid);
        if (attacker != null && attacker.alive) {
            Warrior warrior;
            foreach (int item in robots.Keys) {
                warrior = GetPlayer(item);
                // Every living robot on the other side retargets to a living shooter. The flag
                // says whether it was hit.
                if (warrior != null && warrior.alive && !Util.IsSimilar(attacker.side, warrior.side)) {
                    warrior.GetComponent<Robot>().SetTarget(attacker, injures.IndexOf(warrior.roleid) != -1);
                }
            }
        }
    }
    /// <summary>
    /// drop出现后的处理
    /// </summary>
    public static void OnDropItemCreated(GameObject dropItem, DropInfo info) {
        AItemPicker picker = dropItem.GetComponent<AItemPicker>();
        if (picker != null) {
            picker.enabled = true;
            picker.SetParams(info);
            if (picker.type == ItemType.Honor) {
                ADropHonor honor = dropItem.GetComponent<ADropHonor>();
                if (honor != null) {
                    // An honor drop counts as the user's own when the user or the observed role
                    // caused it, or in team modes when the hero is on the dropper's side.
                    bool own = UserManager.isOwner(info.doid) || Status.ObservedId == info.doid ||
                               (!Judger.IsAlone(DataPool.GameMode) && DataPool.HeroSide == info.doside);
                    honor.Set(info.para, own);
                }
            }
        }
        // Every created drop is registered under its id, so PickupItem can find it.
        ItemLogger.Add(info.dropid, dropItem);
    }
    /// <summary>
    /// 炸弹绘制完成
    /// </summary>
    /// <param name="obj"></param>
    public static void OnExplosiveCreated(GameObject obj) {
        // Any previous bomb object is destroyed first, so only one exists.
        DisposeExplosive();
        explosive = obj;
        SetExplosive(true);
    }
    #endregion

    #region Findmethod

    /// <summary>
    /// 根据ID查找player
    /// </summary>
    /// <param name="id">角色ID</param>
    /// <returns></returns>
    public static Warrior GetPlayer(int id) {
        Warrior warrior;
        if (players.TryGetValue(id, out warrior)) {
            // A Unity-destroyed entity compares equal to null. It is logged and removed, and null
            // is returned.
            if (warrior == null) // 报错，warrior引用Lost
            {
                Debug.LogError("player maybe disposed id=" + id);
                players.Remove(id);
            }
            else {
                return warrior;
            }
        }
        return null;
    }
    /// <summary>
    /// 获取用户
    /// </summary>
    /// <returns></returns>
    public static Warrior GetUser() {
        return GetPlayer(DataPool.HeroID);
    }
    /// <summary>
    /// 观察者实体
    /// </summary>
    public static Warrior FPObservable {
        get {
            // Null unless first-person observing is on.
            return Status.FP_Observe ? GetPlayer(Status.ObservedId) : null;
        }
    }
    /// <summary>
    /// 指定范围内的非同方玩家
    /// </summary>
    /// <param name="center"></param>
    /// <param name="sqrRange"></param>
    /// <returns></returns>
    public static List<Warrior> RangePlayers(Vector3 center, float sqrRange, int side) {
        List<Warrior> results = new List<Warrior>();
        foreach (Warrior warrior in players.Values) {
            if (warrior != null && !Util.IsSimilar(warrior.side, side)) {
                // The range is compared squared. Pass 25 for a 5-unit radius, and the edge counts
                // as inside.
                if ((center - warrior.trans.position).sqrMagnitude <= sqrRange) {
                    results.Add(warrior);
                }
            }
        }
        return results;
    }
    /// <summary>
    /// 滤镜
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="side"></param>
    public static void Filter(Vector3 pos, int side, float range) {
        foreach (Warrior warrior in players.Values) {
            if (warrior != null) {
                // Only living members of the given side are shown or hidden by strict distance
                // from pos.
                if (warrior.side == side && warrior.alive) {
                    warrior.SetVisible(Vector3.Distance(pos, warrior.trans.position) < range);
                }
            }
        }
    }
    /// <summary>
    /// 不应用滤镜
    /// </summary>
    /// <param name="side"></param>
    public static void UnFilter(int side) {
        foreach (Warrior warrior in players.Values) {
            if (warrior != null) {
                if (warrior.side == side && warrior.alive) {
                    warrior.SetVisible(true);
                }
            }
        }
    }
    /// <summary>
    /// 全部玩家
    /// </summary>
    public static Warrior[] AllPlayers {
        get {
            // Returns a snapshot copy, so callers can change players while iterating.
            Warrior[] results = new Warrior[players.Count];
            int i = 0;
            foreach (Warrior warrior in players.Values) {
                results[i++] = warrior;
            }
            return results;
        }
    }
    /// <summary>
    /// 是否被对方瞄准
    /// </summary>
    /// <param name="warrior">瞄准者</param>
    /// <returns>瞄准到的敌人命中信息，没有则为null</returns>
    public static TargetHit IsAlarmEnemy(Warrior warrior, Vector3 dir, float range, float ange, bool world = false) {
        if (warrior == null || !warrior.alive) {
            return null;
        }

        int mySide = warrior.side;
        foreach (Warrior enemy in players.Values) {
            // The first living enemy found inside the cone is returned, in dictionary order, not
            // the nearest one.
            if (enemy == warrior || !enemy.alive || Util.IsSimilar(mySide, enemy.side)) {
                continue;
            }

            const float UNKNOWN_OFFSET = 0.5f;
            Vector3 sub = enemy.trans.position - warrior.trans.position;
            // Distance is to the enemy's edge, using its agent radius or 0.5, with a floor of 0.5.
            // For example, 3 units apart with radius 0.4 gives 2.6.
            float distance = sub.magnitude - (enemy.navMeshAgent != null ? enemy.navMeshAgent.radius : UNKNOWN_OFFSET);
            if (distance < UNKNOWN_OFFSET) {
                distance = UNKNOWN_OFFSET;
            }
            if (distance > range) {
                continue;
            }
            Vector3 player_dir = dir;
            Vector3 target_dir = sub;
            // The cone test uses horizontal directions only. Its limit comes from Consts.InRange.
            target_dir.y = player_dir.y = 0;
            float hit_angle = Vector3.Angle(player_dir, target_dir);
            float max_angle = Consts.InRange(ange, world);
            if (hit_angle < max_angle) {
                TargetHit result = new TargetHit(
                        enemy.roleid,
                        distance,
                        4,
                        BeanConverter.toBean(Vector3.up * UNKNOWN_OFFSET),
                        BeanConverter.toBean(enemy.trans.position)
                    );

                // Height is corrected by the eye-height difference. Within 5 degrees both ways it
                // is a head hit, and body angles under 15 and 25 give parts 2 and 3. Otherwise the
                // default part 4 stays, at 0.5 above the feet.
                Vector3 body = sub + Vector3.up * (enemy.EyeHeight - warrior.EyeHeight);
                float body_angle = Vector3.Angle(dir, body);
                if (hit_angle < 5 && body_angle < 5) {
                    result.hitpart = 1;
                    result.hitpos = BeanConverter.toBean(enemy.ViewPosition - enemy.trans.position);
                } else if (body_angle < 15) {
                    result.hitpart = 2;
                    result.hitpos = BeanConverter.toBean(enemy.BodyPosition - enemy.trans.position + 0.25f * Vector3.up);
                } else if (body_angle < 25) {
                    result.hitpart = 3;
                    result.hitpos = BeanConverter.toBean(enemy.BodyPosition - enemy.trans.position);
                }
                // The hit point is pulled 0.15 back toward the shooter horizontally.
                result.hitpos = BeanConverter.toBean(BeanConverter.toVector3(result.hitpos) - 0.15f * target_dir.normalized);

                return result;
            }
        }

        return null;
    }
    /// <summary>
    /// 锁定AI攻击目标
    /// </summary>
    public static void Locate(Warrior warrior, Vector3 dir, float range, float ange) {
        int mySide = warrior.side;

        Vector3 self = warrior.BodyPosition;
        Warrior target = null;
        float angle = float.MaxValue;

        foreach (Warrior enemy in players.Values) {
            if (enemy == warrior || !enemy.alive || Util.IsSimilar(mySide, enemy.side)) {
                continue;
            }

            Vector3 body = enemy.BodyPosition;
            Vector3 sub = body - self;
            if (sub.magnitude > range) {
                continue;
            }

            float hit_angle = Vector3.Angle(dir, sub);
            // Enemies outside range, outside the cone or blocked by the layer-masked linecast are
            // skipped. Among the rest, the smallest angle wins.
            if (hit_angle > Consts.InRange(ange, false)) {
                continue;
            }

            if (Physics.Linecast(self, body, 1048577)) {
                continue;
            }

            if (hit_angle < angle) {
                target = enemy;
                angle = hit_angle;
            }
        }

        // The event fires only when the chosen target changes, including a change to null.
        if (locatable != target) {
            locatable = target;
            if (LocateChanged != null) LocateChanged();
        }
    }

    public static void UnLocate() {
        if (locatable != null) {
            locatable = null;
            if (LocateChanged != null) LocateChanged();
        }
    }

    /// <summary>
    /// 随机选择攻击目标
    /// </summary>
    /// <param name="side">第几方</param>
    /// <returns></returns>
    public static Warrior RandomTarget(int side) {
        List<Warrior> validtargets = new List<Warrior>();
        foreach (Warrior wr in players.Values) {
            if (wr.alive && wr.side == side) {
                validtargets.Add(wr);
            }
        }
        // Random.Range with int bounds excludes the upper bound, so every index is possible. With
        // no match the result is null.
        return validtargets.Count > 0 ? validtargets[UnityEngine.Random.Range(0, validtargets.Count)] : null;
    }

    public static List<Warrior> GetTargets(int side) {
        List<Warrior> validtargets = new List<Warrior>();
        foreach (Warrior wr in players.Values) {
            if (wr.alive && wr.side == side) {
                validtargets.Add(wr);
            }
        }
        return validtargets;
    }
    #endregion

    #region 房间
    private static void PreloadToomTexts() {
        // Preloads the room's player names and the notice texts used in this class into the font.
        // Ids 58 to 70, 325 and 326 cover the streak, join and quit notices.
        StringBuilder sb = new StringBuilder(TextPool.Get(2022));

        CurrentRoom.instance.CachePlayerNames(ref sb);

        for (int t = 58; t <= 70; t++) {
            TextPool.PreCache(t, ref sb);
        }

        TextPool.PreCache(325, ref sb);
        TextPool.PreCache(326, ref sb);

        GameObject font = AssetLoader.getResource<GameObject>("MYH");
        UIFont f = font.GetComponent<UIFont>();
        f.PrecacheText(sb.ToString());
    }
    #endregion

    #region 离线模式
    private static void PreloadRobotTexts() {
        // Same as the room preload, but with the offline robots' names.
        StringBuilder sb = new StringBuilder(TextPool.Get(2022));

        OfflineData.CacheRobotNames(ref sb);

        for (int t = 58; t <= 70; t++) {
            TextPool.PreCache(t, ref sb);
        }

        TextPool.PreCache(325, ref sb);
        TextPool.PreCache(326, ref sb);

        GameObject font = AssetLoader.getResource<GameObject>("MYH");
        UIFont f = font.GetComponent<UIFont>();
        f.PrecacheText(sb.ToString());
    }

    private static void OnLevelLoaded(GameEvent s) {
        // Only the level set by LoadLevelAsync starts a battle. Other level loads are ignored.
        if ((string)s.data != GlobalLevel.SyncLevel) {
            return;
        }

        Status.InBattle = true;
        Status.UserId = DataPool.HeroID;
        Status.GlideEnabled = !DataPool.IsHideSeek;
        LLayout.Initialize();

        AssetLoader asset = Level.Instance.AssetLoader;
        ICollection<Role> roles = CsRoleMgr.instance.roles.Values;
        // Each role's model and death resources are registered with the level's asset loader
        // before the UI is built.
        foreach (Role role in roles) {
            asset.ManageRole(false, role);
            asset.ManageResource(CsRoleMgr.DeadSource(role));
        }

        // 初始化Battle UI 界面
        GameUIFacade.CreateUI();

        if (Status.online) {
            WindowMgr.HideCurrent(); // 隐藏房间界面
        }

        EventManager.Dispatch(BattleEvent.Battle_Begin, null);
        // Online, the room connection opens and the battle type is chosen by priority: ranked,
        // then cup, then a plain room.
        if (Status.online) {
            RoomServer.Instance.CreateConnection(10);
            PreloadToomTexts();
            if (RankManager.isRanking()) {
                BattleManager.Type = BattleType.Rank;
            } else if (CurrentRoom.instance.IsCCup) {
                BattleManager.Type = BattleType.CCup;
            } else {
                BattleManager.Type = BattleType.Room;
            }
            VirtualServer.InitFakePlayerData();
        }
        else {
            // Offline, the robots from the last session are cleared before a local server
            // component is added for the chosen mode.
            robots.Clear();
            IndexedString MODE = (IndexedString)Status.mode;
            BattleManager.Type = BattleType.Robot;
            if (MODE.Equals(OfflineEvents.RobotMode)) {
                OfflineServer offline = Level.InstanceGo.AddComponent<OfflineServer>();
                offline.Connect(0f);
                PreloadRobotTexts();
            }
            else if (MODE.Equals(OfflineEvents.RangeMode)) {
                Level.InstanceGo.AddComponent<RangeServer>();
                RangeServer.Instance.Connect();
                BattleManager.Type = BattleType.Range;
            }
            else if (MODE.Equals(OfflineEvents.GreenMode)) {
                GreenServer green = Level.InstanceGo.AddComponent<GreenServer>();
                green.Connect(0f);
                PreloadRobotTexts();
                BattleManager.Type = BattleType.Green;
            }
        }
    }
    /// <summary>
    /// 出生
    /// </summary>
    public static BornData BornHero(int posid = -1) {
        
        // Offline heroes are generated locally and go through the same Born path as server births.
        BornData bornData = OfflineAssist.GenerateHero();
        RandomBorn(bornData, posid);
        return bornData;
    }

    public static BornData BornRobot(RobotData robotData, int posid = -1) {
        // A robot born again replaces its stored level.
        if (robots.ContainsKey(robotData.roleid)) {
            robots.Remove(robotData.roleid);
        }
        robots.Add(robotData.roleid, robotData.level);
        BornData bd = OfflineAssist.BornRobot(robotData);
        RandomBorn(bd, posid);
        return bd;
    }

    private static void RandomBorn(BornData bornData, int posid) {
        Transform spawn;
        // After the guide, spawn points come from the level, random for posid -1. During the
        // guide, a fixed guide transform is used.
        if (AGreenGuider.IsDone) {
            spawn = posid == -1 ?
                    Level.Instance.RandomSpawnPoint(bornData.side) :
                    Level.Instance.GetSpawnPoint(bornData.side, posid);
        }
        else {
            spawn = AGreenArgs.Instance.GetTransform(posid);
        }

        bornData.Transform(spawn);
        Born(bornData);
    }

    public static void BornRangeHero() {
        BornData bp = OfflineAssist.GenerateRangeHero();
        // The range hero always uses spawn index 0.
        RandomBorn(bp, 0);
    }
    /// <summary>
    /// 训练模式
    /// </summary>
    private static void OnRobotMode(GameEvent s) {
        Status.mode = OfflineEvents.RobotMode;
        LoadLevelAsync(false);
    }
    /// <summary>
    /// 靶场模式
    /// </summary>
    private static void OnRangeMode(GameEvent s) {
        // Range mode picks a random range map and turns on the movement constraint before loading.
        OfflineData.MapID = CsGameRuleMgr.instance.RandomRangeMap();
        Status.mode = OfflineEvents.RangeMode;
        Status.Constraint = true;
        LoadLevelAsync(false);
    }
    /// <summary>
    /// 新手模式
    /// </summary>
    private static void OnGreenMode(GameEvent s) {
        AGreenGuider.Reset(false);
        OfflineData.MapID = 1;
        Status.mode = OfflineEvents.GreenMode;
        LoadLevelAsync(false);
    }
    #endregion
    /// <summary>异步加载场景（离线模式参数传入false）</summary>
    public static void LoadLevelAsync(bool online = true) {
        // If the target scene is already set, the request is dropped, so duplicate start messages
        // do not load twice.
        if (GlobalLevel.SyncLevel == DataPool.CurrentMap.scene) { // 应对同时返回0x7084000单播和0x7085000广播的情况
            return;
        }
        Status.online = online;
        GlobalLevel.SyncLevel = DataPool.CurrentMap.scene;
        // The guide resets to done for online and non-green modes, and to not done for offline
        // green mode.
        AGreenGuider.Reset((online || OfflineEvents.GreenMode != Status.mode));
        LevelLoader.Instance.LoadLevel(online && CurrentRoom.instance.IsCCup ? "CCupLoading" : "GameLoading");
        ExpenseData.Collect();
    }

    #region 武器
    /// <summary>
    /// 还原成默认武器（客户端武器操作调用）
    /// </summary>
    /// <param name="roleid"></param>
    public static void RestoreWeapon(int roleid) {
        PlayerData data = DataPool.GetPlayerData(roleid);
        if (data != null) {
            int weaponpos = data.weaponpos;
            int reserve = data.GetAmmoNum(weaponpos);
            int inclip = data.GetAmmoInClip(weaponpos);
            // Reserve is total minus clip. For example, 120 total with 30 loaded gives reserve 90
            // and clip 30.
            ChangeWeapon(roleid, data.weaponid, data.AmmoID, reserve - inclip, inclip);
        }
    }
    /// <summary>
    /// 武器改變
    /// </summary>
    /// <param name="roleid"></param>
    /// <param name="weaponid"></param>
    private static void SetupWeapon(int roleid, int weaponid, int ammoid, int reserve, int inclip) {
        // Grenades are equipped as their launcher with the grenade id as ammo.
        if (Judger.IsGrenade(weaponid)) {
            ChangeWeapon(roleid, Judger.GetLauncher(weaponid), weaponid, reserve, inclip);
        }
        else {
            ChangeWeapon(roleid, weaponid, ammoid, reserve, inclip);
        }
    }
    /// <summary>
    /// 给角色换上武器
    /// </summary>
    /// <param name="roleid">角色ID</param>
    /// <param name="weaponid">枪械ID</param>
    /// <param name="ammoid">子弹类型ID</param>
    /// <param name="ammoReserve">预备子弹数</param>
    /// <param name="ammoInClip">弹夹总子弹数</param>
    public static void ChangeWeapon(int roleid, int weaponid, int ammoid = -1, int ammoReserve = -1, int ammoInClip = -1) {
        Warrior warrior = GetPlayer(roleid);
        if (warrior != null) {
            // Any -1 argument is passed through for PickWeapon to handle. Missing entities do
            // nothing.
            warrior.PickWeapon(weaponid, ammoid, ammoReserve, ammoInClip);
        }
    }
    public static void ReplaceGun(int roleid, int gunid, int ammoBuff) {
        PlayerData data = DataPool.GetPlayerData(roleid);
        if (data != null) {
            Gun gun = GameData.instance.GetGun(gunid);
            // The reserve is the buff plus the gun's full ammo minus one clip. For example, buff
            // 30, ammo 120 and clip 30 give 120.
            int ammo = ammoBuff + gun.ammo - gun.clip;
            data.ReplaceWeapon(gunid, ammo);
            ChangeWeapon(roleid, gunid, data.AmmoID, ammo);
            EventManager.Dispatch(BattleEvent.Data_User_Equip, DataPool.HeroData);
        }
    }
    /// <summary>
    /// 获得子弹数（主要用于使用自定义方式获得子弹，比如点击）
    /// </summary>
    public static void AddAmmo(int roleid, int num) {
        PlayerData data = DataPool.GetPlayerData(roleid);
        if (data != null) {
            data.AmmoChange(data.ammoInClip, data.ammoReserve + num);
            Warrior win = GetPlayer(roleid);
            // The Warrior's Unity bool conversion also rejects a destroyed entity.
            if (win && win.weapon != null) {
                win.weapon.ammoReserve = data.ammoReserve;
            }
            EventManager.Dispatch(BattleEvent.Data_User_Ammo, data);
        }
    }
    #endregion

    /// <summary>
    /// 退出游戏
    /// </summary>
    public static void Destroy() {
        // Data, item, projectile and audio state are reset before entities and UI, and the room
        // connection closes before assets are cleaned.
        DataPool.isNoOneKilled = true;
        GWPlugin.stopVoiceChat();
        FightManager.CTalkRoomId = null;
        isBattleEndReceived = false;
        DataPool.Reset();
        ItemLogger.Destroy();
        Status.Reset();
        Callboard.Clear();
        ProjectileLogger.Clear();
        AudioTools.Release();
        ASpecialRegion.Clear();

        players.Clear();
        robots.Clear();
        monsters.Clear();
        nativemonsters.Clear();
        UnLocate();

        DisposeExplosive();

        GameUIFacade.DestroyUI();
        FightManager.ClearWatch();
        OperationAgent.Clear();

        RoomServer.Instance.Close();
        Level level = Level.Instance;
        if (level != null) {
            // The level is marked disposed, so handlers that check disposed stop drawing into it.
            level.disposed = true;
            AssetLoader.Clean();
        }

        Spawner.Release(true);
        AGreenGuider.Done();

        ExpenseData.Reset();
        PVEGuard.Clear();
    }
    private static void SetupEquipWindow(int remaintime, int side) {
        Status.PrepareRemainTime = remaintime;
        // Zombie heroes choose a zombie, and hide-and-seek side 2 gets the item slot machine with
        // the crosshair off. Everyone else gets the normal equipment window.
        if (DataPool.IsHeroZombie) {       // 感染者模式
            GameUIFacade.ShowZombieSelect();
        }
        else if (DataPool.IsHideSeek) {
            if (side == 2) {
                HideSeek.ChooseTime = remaintime; // 躲猫猫选物时间
                CrosshairPanel.Playing = false;
                SeekTigerMachine.Show();
            }
            else {
                SeekEquipWindow.Show();
            }
        }
        else {
            GameUIFacade.ShowEquip();
        }
        if (TargetPanel.Instance != null) {
            TargetPanel.Instance.Hide();
        }
    }
    private static void SetupPlayerWindow() {
        StatePanel.Instance.Show();
        TriggerPanel.Instance.Show();

        GameUIFacade.ShowOperation(); // === 操作面板 ===
        // Crouch is reset, and the control layout follows the hero's role: hider, zombie or
        // common.
        Operations.SetCrouch(false); // 恢复蹲起的状态

        if (DataPool.IsHeroHider) {
            OperationWindow.Show(OperationWindow.Type.Hider);
        }
        else if (DataPool.IsHeroZombie) {
            OperationWindow.Show(OperationWindow.Type.Zombie);
        }
        else {
            OperationWindow.Show(OperationWindow.Type.Common);
        }
        // Range mode has no message bar.
        if (Status.mode != OfflineEvents.RangeMode) { // 靶场模式无消息栏
            RockerPanel.Instance.Show();
        }

        NotifyScoreBoard();
    }

    private static void NotifyScoreBoard() {
        // The timer shows 90 in range mode. Elsewhere it shows the rule's round time, or 900
        // during the guide. During a round the remaining time overrides either value.
        int rd_time = 90;
        if (Status.mode != OfflineEvents.RangeMode) {
            rd_time = AGreenGuider.IsDone ? DataPool.CurrentGameRule.roundTime : 900;
        }
        if (Status.Rounding) {
            rd_time = Status.RoundRemainTime;
        }
        EventManager.Dispatch(BattleEvent.CountDown_Round, new CountDown(rd_time, Status.Rounding ? CountDownMode.Run : CountDownMode.LoadUI));
        EventManager.Dispatch(BattleEvent.Data_User_All, DataPool.HeroData);
    }

    private static void BornOperations(Warrior warrior, PlayerData data) {
        bool hero = DataPool.IsHero(data.roleid);
        // During the guide, the hero's grenade slot 11 is passed to GetEffectiveWeapon.
        int grenade = hero && AGreenGuider.IsUndone ? 11 : -1;
        int validWeapon = data.GetEffectiveWeapon(grenade);

        data.PullWeapon(validWeapon);

        SetupWeapon(data.roleid, data.weaponid, data.AmmoID, data.ammoReserve, data.ammoInClip);
        if (hero) {
            // The hero's weapon list is rebuilt: slot 11 adds the slot-12 item or falls back to
            // slot 50, slot 12 and launchers add slot 50, and then the current weapon is added.
            UserData.Reset();
            if (validWeapon == 11) {
                int lid = data.GetEquipID(12);
                UserData.ApplyWeapon(lid == -1 ? data.GetEquipID(50) : lid);
            }
            else if (validWeapon == 12) {
                UserData.ApplyWeapon(data.GetEquipID(50));
            }
            else if (Judger.IsLauncher(data.weaponid)) {
                // 如果目标武器为发射器，则添加新武器时要考虑当前手榴弹
                UserData.ApplyWeapon(data.GetEquipID(50));
            }
            UserData.ApplyWeapon(data.weaponid);
            Level.Instance.PlayBGMusic();

            SetupPlayerWindow();

            // 拿新枪先检查子弹携带情况
            ExpenseData.CatchShopAmmo(data);
            DataPool.AmmoState(data);
            TeammateIndicator.Show();

            ItemModeLogic.Reset();
            // Biochem heroes in prop mode start with prop 20 as a skill, if that prop exists.
            if (warrior.isBioHero && CurrentRoom.instance.isPropMode) {
                Prop seadSkill = GameData.instance.GetProp(20);
                if (seadSkill != null) {
                    ItemModeLogic.AddSkill(seadSkill);
                }
            }
        }

        if (NavMap.instance != null) {
            if (hero) {
                // The hero is tracked on the map by the camera transform, and other roles by their
                // own transform.
                NavMap.instance.OnPlayerCreated(data.roleid, warrior, Lod.cacheCameraTrans, true);
            }
            else {
                NavMap.instance.OnPlayerCreated(data.roleid, warrior, warrior.trans, false);
            }
        }

        EventManager.Dispatch(BattleEvent.Player_Born, data);

        // Appear fires only for positive role ids.
        if (Appear != null && data.roleid > 0) {
            Appear(warrior);
        }
    }

    public static void OnLoginFailed(ConnectionServer.FailedType t, int code) {
        CloseFight();
    }

    public static void CloseFight() {
        // The quit is sent to the server first, then the hero's RoleQuit runs the full local
        // teardown.
        GsServer.Instance.Send(new CsQuit(CurrentRoom.instance.id, 0));
        RoleQuit(DataPool.HeroID);
    }

    public static bool WatchBattleClose() {
        // Returns true only on the first call in an online battle, since it clears InBattle.
        if (Status.online && Status.InBattle) {
            Status.InBattle = false;
            CurrentRoom.instance.Clear();

            if (BattlePanel.Instance != null) {
                BattlePanel.Instance.GameEnd();
            }
            if (Level.Instance != null && !Level.Instance.disposed) {
                Level.Instance.DelayReward(2);
            }

            return true;
        }
        return false;
    }

    private static void UpdateSideIndicators(PlayerData data) {
        if (IndicatorChanged != null) {
            IndicatorChanged();
        }
        // The monster count is refreshed for side 2 roles or when the role is unknown.
        if (MonsterAlive != null && (data == null || data.side == 2)) {
            int monsters = DataPool.GetAlive(2);
            MonsterAlive(monsters);
        }
    }

    #region Range
    public static void RangePrepare(int remaintime) {
        BattlePanel.Instance.Countdown(remaintime);
    }

    public static void RangeStart(int remaintime) {
        Status.SetRoundState(true);

        EventManager.Dispatch(BattleEvent.CountDown_Round, new CountDown(remaintime, CountDownMode.Run));
        AudioSystem("Round_Start");
    }

    public static void RangeEnd(RangeStyle rangeStyle) {
        Status.SetRoundState(false);

        if (RangePanel.Instance != null) {
            // Any other style leaves the range panel unchanged.
            switch (rangeStyle) {
                case RangeStyle.NoTime:
                    RangePanel.Instance.ShowNoTime();
                    return;
                case RangeStyle.NoAmmo:
                    RangePanel.Instance.ShowNoAmmo();
                    return;
                case RangeStyle.NoHP:
                    RangePanel.Instance.ShowNoHP();
                    return;
            }
        }
    }
    #endregion

    private static void AudioSystem(string name) {
        // Skipped once the level is disposed, so no sound plays during teardown.
        if (Level.Instance != null && !Level.Instance.disposed) {
            client.AudioEffects.AudioSystem(name, Level.InstanceGo, 0, 0);
        }
    }

    private static void KillAudio(int num, int killer = -1) {
        if (Level.Instance != null && !Level.Instance.disposed) {
            client.AudioEffects.KillAudio(killer, num, Level.InstanceGo);
        }
    }

    private static void TestHit(int shooterid, ShootDamage damage) {
        // Shots from zombies, melee weapons or a shooter with no weapon are not checked.
        PlayerData shooter = DataPool.GetPlayerData(shooterid);
        if (shooter == null) {
            return;
        }
        if (shooter.IsZombie || DataPool.IsZombie(shooterid)) {
            return;
        }
        if (Judger.IsMelee(shooter.weaponpos)) { // 武器类型
            return;
        }

        Vector3 from = BeanConverter.toVector3(damage.position);
        Vector3 shootTo = BeanConverter.toVector3(damage.dir);
        int weaponid = shooter.weaponid;
        if (weaponid < 0) {
            return;
        }

        // The forward ray length is the last target's reported distance, capped at 100. A reported
        // distance of 0 or less ends the check.
        float shoottest = Mathf.Min(damage.targets[damage.targets.Count - 1].sd, TestDistance);
        int shooterPenetration = AimAssistor.getPenetration(shooter.weaponid, shooter.AmmoID);
        RaycastHit[] shootHits = Physics.RaycastAll(from, shootTo, shoottest, -6360325);

        if (shoottest <= 0) { // 可能自己在墙内枪口顶着墙
            return;
        }

        foreach (TargetDamage item in damage.targets) {
            // For each target, a ray is cast from the hit point back toward the shooter, to find
            // walls between them.
            Vector3 target = BeanConverter.toVector3(item.targetpos) + BeanConverter.toVector3(item.hitpos);
            float dis = Vector3.Distance(target, from);
            RaycastHit[] hits = Physics.RaycastAll(target, -shootTo, dis, -6360325);

            if (dis <= 0) {
                return;
            }
            float sd = dis;
            if (hits != null) {
                foreach (RaycastHit hit in hits) {
                    // A layer-20 collider on the return path that contains the muzzle position is
                    // reported at once.
                    if (hit.collider.gameObject.layer == 20) {
                        if (hit.collider.bounds.Contains(from)) {
                            shooter.reported = true;
                            hitsb.Remove(0, hitsb.Length);
                            hitsb.Append("In HackLayer,");
                            hitsb.Append("levelid=").Append(DataPool.LevelID);
                            hitsb.Append("src=").Append(from).Append(",");
                            hitsb.Append("dir=").Append(shootTo).Append(",");
                            hitsb.Append("weapon=").Append(shooter.weaponid);
                            Report(1, shooterid, hitsb.ToString());
                            return;
                        }
                    }
                }
                // Colliders hit by both rays count as walls the shot passed through. Ignored
                // layers are skipped. A wall with penetration 0, or at least the weapon's value,
                // is reported.
                for (int i = 0; i < shootHits.Length; i++) {
                    int p = APenetrator.FindHit(hits, shootHits[i]);
                    if (p != -1) {
                        if (AWeapon.IsIgnoreLayer(shootHits[i])) {
                            continue;
                        }
                        int pn = APenetrator.GetPenetration(shootHits[i]);
                        if (pn == 0 || pn >= shooterPenetration) {
                            hitsb.Remove(0, hitsb.Length);
                            hitsb.Append("Can't Penetrate,");
                            hitsb.Append("levelid=").Append(DataPool.LevelID);
                            hitsb.Append("src=").Append(from).Append(",");
                            hitsb.Append("dir=").Append(shootTo).Append(",");
                            hitsb.Append("weapon=").Append(shooter.weaponid).Append(",");
                            hitsb.Append("penetration=").Append(shooterPenetration).Append(",");
                            hitsb.Append("hitspenetration=").Append(pn).Append(",");
                            hitsb.Append("hitscollider=").Append(shootHits[i].collider.name);
                            Report(1, shooterid, hitsb.ToString());
                            return;
                        }
                        float space = Vector3.Distance(shootHits[i].point, hits[p].point);
                        // Each passable wall adds the penetrated length minus its thickness to the
                        // expected distance. For example, 0.5 thick and a Distance of 3 adds 2.5.
                        sd += APenetrator.Distance(space, pn, shooterPenetration) - space;
                    }
                }
            }
            // The reported distance may be up to TolerantSD shorter than the expected one before
            // the shot is reported.
            if (item.sd < sd - TolerantSD) {
                shooter.reported = true;
                hitsb.Remove(0, hitsb.Length);
                hitsb.Append("SD TooSmall,");
                hitsb.Append("levelid=").Append(DataPool.LevelID);
                hitsb.Append("src=").Append(from).Append(",");
                hitsb.Append("dir=").Append(shootTo).Append(",");
                hitsb.Append("des=").Append(target).Append(",");
                hitsb.Append("weapon=").Append(shooter.weaponid).Append(",");
                hitsb.Append("target.sd=").Append(item.sd).Append(",");
                hitsb.Append("calc.sd=").Append(sd);
                Report(1, shooterid, hitsb.ToString());
                return;
            }
        }
    }

    public static void Response(ScGunChecksum check) {
        Item g = GameData.instance.getItem(check.weaponid);
        if (g != null) {
            int roleid = DataPool.HeroID;
            // The checked weapon's texture id and resource must match the local item table. A
            // mismatch or an unknown item reports and quits the hero.
            if (g.tex != check.tex) {
                Report(3, roleid, "tex non-match");
                Commander.Quit(roleid);
            }
            else if (!g.resource.Equals(check.resource)) {
                Report(3, roleid, "res non-match");
                Commander.Quit(roleid);
            }
        }
        else {
            int roleid = DataPool.HeroID;
            Report(3, roleid, "res non-match");
            Commander.Quit(roleid);
        }
    }

    public static void Report(int reason, int criminalid_, string extinfo) {
        // Every report carries the current room id.
        GsServer.Instance.Send(new CsReport(reason, criminalid_, extinfo, CurrentRoom.instance.id));
    }
    #region 生化
    public static void Response(ScBioBoss boss) {
        Infected(boss.roleid, true);
    }

    public static void Response(ScBioInfected infected) {
        Infected(infected.roleid, false);
    }

    public static void Response(ScBioUseSkillBrd skillBrd) {
        Skill(skillBrd.roleid, skillBrd.skillid);
    }

    public static void Skill(int roleid, int skillid) {
        Warrior warriror = GetPlayer(roleid);
        if (warriror != null) {
            // The skill plays on the entity first. Cooldown listeners are then driven from the
            // hero's skill data.
            warriror.Skill(skillid);
        }
        if (DataPool.IsHero(roleid)) {
            BioSkill skill = DataPool.HeroData.Skill;
            if (skill != null) {
                if (BattleEvent.SkillCD != null) {
                    BattleEvent.SkillCD(skill.duration, skill.cd);
                }
                if (BattleEvent.HealCD != null && skill.rageHpMinus > 0) {
                    BattleEvent.HealCD(DataPool.HeroData.Property.healWait);
                }
            }
        }
        // A skill with a restrain range affects every other living role strictly within that
        // range.
        if (warriror != null && warriror.skillInfo != null && warriror.skillInfo.restrainRange > 0) {
            float range = (warriror.skillInfo).restrainRange;
            float time = warriror.skillInfo.duration;
            foreach (Warrior target in players.Values) {
                if (target.roleid == roleid || !target.alive) {
                    continue;
                } else if (Intersect(warriror, target, range)) {
                    // The user is frozen in place: a constraint time, a cached screen effect, zero
                    // speed, and a zero-speed sync sent to the server.
                    if (target.isUser) {
                        Status.ConstraintTime = time;
                        ACacheEffects.Add("Zombie_Fps_Hero", time);
                        target.Speed = Vector3.zero;
                        target.cachedSynchServer.SendSyncPackage(Vector3.zero);
                    }
                    else if (target.observe) {
                        ACacheEffects.Add("Zombie_Fps_Hero", time);
                    } else {
                        Level.Instance.AddSkillEffect(target.trans, "Zombie_Hero", time, true);
                    }
                }
            }
        }
    }
    private static bool Intersect(Warrior w1, Warrior w2, float range) {
        return Vector3.Distance(w1.trans.position, w2.trans.position) < range;
    }
    private static void Constraint(float time, string effect) {
        Status.ConstraintTime = time;
        Warrior user = ClientManager.GetUser();
        if (user != null && user.cachedSynchServer != null) {
            user.Speed = Vector3.zero;
            ACacheEffects.Add(effect, time);
            user.cachedSynchServer.SendSyncPackage(Vector3.zero);
        }
    }
    private static void Restrict(float time) {
        Constraint(time, "Zombie_Fps_shield");
    }
    private static void Faint(float time) {
        Constraint(time, "Zombie_Fps_Hero");
    }
    public static void Response(ScBioBoxDrop drop) {
        Level.Instance.AddDropItem("BioBox_01", BeanConverter.toVector3(drop.pos),
            DropInfo.FromItem(drop.dropid, 0, 0, 0, int.MaxValue));
    }
    public static void Response(ScBioBulletBoxDrop drop) {
        Level.Instance.AddDropItem("AmmoBox_01", BeanConverter.toVector3(drop.pos),
            DropInfo.FromItem(drop.dropid, 0, 0, 0, int.MaxValue));
    }
    public static void Response(ScBioProtectLayer layer) {
        PlayerData data = DataPool.GetPlayerData(layer.roleid);
        if (data != null) {
            bool hero = DataPool.IsHero(layer.roleid);
            int oldProtection = data.protection;
            data.protection = layer.protect;
            // The shield counts as broken when protection goes from positive to below 1. The
            // breaker hears the shield notice, and otherwise the hero is told.
            if (oldProtection > 0 && data.protection < 1) { // 护盾消失，播报
                PlayerData delivery = DataPool.GetPlayerData(layer.attackid);
                if (delivery != null && DataPool.IsHero(delivery.roleid)) {
                    AudioTools.PlayAudio(10019, false, false);
                    EventManager.Dispatch(BattleEvent.Notice_Private, PrivateKillNotice.From(PrivateKillNotice.Type.Shield));
                }
                else if (hero) {
                    BattleEvent.BioNotice(603); // 「“护体”效果消失」
                }
            }
            if (hero && BattleEvent.ProtectionChanged != null) {
                BattleEvent.ProtectionChanged();
            }
        }
    }

    public static void Response(ScBioExp bioExp) {
        PlayerData data = DataPool.GetPlayerData(bioExp.roleid);
        if (data != null) {
            int oldLevel = DataPool.BioLevel(data);
            data.bioExp = bioExp.exp;
            data.star = bioExp.starscore;
            // 修改英雄血量
            bool hero = DataPool.IsHero(bioExp.roleid) || (Status.ObservedId == bioExp.roleid && !DataPool.IsAlive(DataPool.HeroID));
            if (hero && BattleEvent.BioExpChange != null) {
                BattleEvent.BioExpChange();
            }
            int currLevel = DataPool.BioLevel(data);
            // Max hp grows by the level difference times hpPlus. For example, going from level 2
            // to 4 with hpPlus 50 adds 100.
            if (currLevel != oldLevel) { // 级数相同，则基础属性不变
                if (data.Property != null) {
                    data.hpmax += (currLevel - oldLevel) * data.Property.hpPlus;
                }
                if (currLevel > oldLevel) {
                    if (hero) {
                        AudioTools.PlayAudio(data.IsZombie ? 10031 : 10028, false, false);
                        EventManager.Dispatch(BattleEvent.Player_Injure, DataPool.GetPlayerData(Status.ObservedId));
                        BattleEvent.BioNotice(data.IsZombie ? 595 : 596); // 经验升级
                    }
                    Warrior warrior = GetPlayer(bioExp.roleid);
                    if (warrior != null) {
                        Level.Instance.AddLvlUpEffect(warrior.trans, data);
                    }
                }
            }
        }
    }

    public static void Response(ScBioUseSkillRes skillRes) {
        switch (skillRes.result) {
            // Result 2 is acknowledged with no message.
            case 1: // 能量不够，请积攒尸气值再使用
                BattleEvent.BioNotice(591); // “{0}”能量不够
                break;
            case 2: // 技能释放时间没有到
                break;
        }
    }

    public static void Response(ScBioAccDamage damage) {
        if (DataPool.IsHero(damage.roleid)) {
            EventManager.Dispatch(BattleEvent.Notice_Private, PrivateKillNotice.From(PrivateKillNotice.Type.Blow));
        }
    }

    public static void Response(ScBioKnifeKill knifeKill) {
        PlayerData killer = DataPool.GetPlayerData(knifeKill.roleid);
        PlayerData killed = DataPool.GetPlayerData(knifeKill.killedid);
        if (killer != null && killed != null) {
            EventManager.Dispatch(BattleEvent.Notice_Public, new MessageNotice(611, new string[] { killed.name, killer.name }));
            // The notice with the fixed value 20 is shown only to the killed user.
            if (UserManager.isOwner(knifeKill.killedid)) {
                BattleEvent.BioNotice(612, 20); // 「气血变化」
            }
        }
    }

    public static void Infected(int roleid, bool matrix, bool dead = false) {
        // The matrix zombie's id is saved, and others are told except the infected user.
        if (matrix && DataPool.IsBiochemMode) {
            DataPool.MatrixRoleid = roleid;
            AudioTools.PlayAudio(10023, false, false);
            if (!UserManager.isOwner(roleid)) {
                BattleEvent.BioNotice(587); //{0}已被主控病毒感染
            }
        }
        PlayerData data = DataPool.GetPlayerData(roleid);
        // Roles already infected are skipped, apart from the indicator refresh.
        if (data != null && !data.IsZombie) {
            data.side = 2;
            data.IsMatrix = matrix;
            data.bioExp = 0;
            Warrior dead_warrior = GetPlayer(roleid);

            if (DataPool.IsHero(roleid)) {
                ACacheEffects.Add("Zombie_Fps_Morph", 5f);
                if (BattleEvent.ZombieChange != null) {
                    BattleEvent.ZombieChange();
                }
                if (dead_warrior != null) {
                    if (dead) {
                        Transform tran = dead_warrior.trans;
                        // The hero's death animation is placed 1.5 ahead along the camera's
                        // horizontal facing and 1 up. The hero entity dies only for matrix or
                        // death infections.
                        Transform cam = Lod.LodCamera.transform;
                        Vector3 dir = cam.forward;
                        dir.y = 0f;
                        dir.Normalize();
                        dir *= 1.5f;
                        dir.y = 1f;
                        Level.Instance.PlayDeadAnimation(data, tran.position + dir, cam.rotation, true, 1);
                    }
                    if (matrix || dead) {
                        dead_warrior.Die();
                    }
                }
                // After the hero turns, human warriors lose the friend mark. Other non-matrix
                // roles gain it.
                foreach (KeyValuePair<int, Warrior> pair in players) {
                    dead_warrior = pair.Value; // 玩家已经变身为僵尸状态，则为敌人
                    if (dead_warrior.side == 1) { // 敌人为人类玩家
                        dead_warrior.RemoveFriendMark();
                    }
                    else if (!DataPool.IsMatrix(dead_warrior.roleid)) {
                        dead_warrior.AttachFriendMark();
                    }
                }
            }
            else {
                // Other infected roles are despawned. Matrix infection plays a death animation
                // whose bool argument is random, while a deadly infection passes true.
                if (dead_warrior != null && dead_warrior.behaviour != null) {
                    dead_warrior.behaviour.EnableComponents(false);
                }
                Remove(roleid);
                if (dead_warrior != null && Level.Instance != null) {
                    Transform tran = dead_warrior.trans;
                    if (matrix) {
                        Level.Instance.PlayDeadAnimation(data, tran.position, tran.rotation, UnityEngine.Random.Range(0f, 1f) < 0.5f, 1);
                    }
                    else if (dead) {
                        Level.Instance.PlayDeadAnimation(data, tran.position, tran.rotation, true, 1);
                    }
                }
            }
        }
        UpdateSideIndicators(data);
    }

    public static void Response(ScBioHero biohero) {
        bool virus = CurrentRoom.instance.IsBiochemMode;
        // Biochem multiplies hp by 50 and other modes by 4, and hunters get at least 100 times
        // that value. For example, hpmax 100 outside biochem becomes 400, with hp filled to 400.
        int times = virus ? 50 : 4;
        int minHp = times * 100;
        // 可能会改变位置的信息，先记录下来
        DataPool.BioHeros.Clear();
        DataPool.BioHeros.AddRange(biohero.heros);
        if (biohero.heros.Count > 0) {
            Quaternion camQuat = Lod.cacheCameraTrans != null ? Lod.cacheCameraTrans.rotation : Quaternion.identity;
            foreach (int roleid in biohero.heros) {
                PlayerData data = DataPool.GetPlayerData(roleid);
                // Missing, zombie or already-hunter roles are skipped, so repeated messages do not
                // stack.
                if (data == null || data.IsZombie || data.IsHunter) {
                    continue;
                }
                data.IsHunter = true;
                if (data.hpmax < minHp) { // 更改英雄血量
                    data.hp = data.hpmax *= times;
                }
                data.actorid = 1999; //英雄
                // Equipment is replaced with one item at slot 50, and the role is born again at
                // its current place. The user's entity faces the camera.
                data.equips.Clear();
                data.equips[50] = 8001; // 替换武器
                Warrior stone = GetPlayer(roleid);
                if (stone != null) {
                    data.Transform(stone.trans.position, stone.isUser ? camQuat : stone.trans.rotation); // 角色刷新位置
                }
                Born(data, true, -1);
            }
            AudioTools.PlayAudio(10033, false, false);
            if (HunterIn != null) {
                HunterIn(true);
            }
            ACacheEffects.Add("yingxiongchuxian_Text", 5f);
            // The hunter screen effect is turned on for a hero who became a hunter and removed
            // otherwise.
            if (DataPool.BioHeros.IndexOf(DataPool.HeroID) != -1) {
                ACacheEffects.Add("Zombie_Fps_Hero", 0f);
                EventManager.Dispatch(BattleEvent.Data_User_Equip, DataPool.HeroData);
                if (HeroHunterIn != null) {
                    HeroHunterIn();
                }
            }
            else {
                ACacheEffects.Remove("Zombie_Fps_Hero");
            }
        }
    }
    #endregion
    #region PVE
    public static void Response(ScMonsterBorn born) {
        BornMonster(Converter.toBornData(born));
    }
    private static void BornMonster(BornData born) {
        bool observer = DataPool.IsObserver;
        // The first-monster sound plays once in the first rounds, except for observers.
        if (Status.PVE_Round < 2 && DataPool.FirstMonster) {
            DataPool.FirstMonster = false;
            if (!observer) {
                AudioTools.PlayAudio(1204, true, false);
            }
        }
        monsters.AddLast(born.roleid);
        // Native status follows whether the monster's target is the hero.
        nativemonsters.Remove(born.roleid);
        if (DataPool.IsHero(born.targetid)) {
            nativemonsters.Add(born.roleid);
        }

        // A boss sets the boss id. The warning shows only when the hero has an entity or is
        // observing.
        if (born.bosstype > 0) {
            DataPool.MonsterBossId = born.roleid;
            if (observer || GetUser() != null) {
                ACacheEffects.Add("P_Warning", 2f);
                AudioTools.PlayAudio(1201, true, false);
            }
        }
        Born(born);
    }

    public static void Response(ScMonsterTarget res) {
        PlayerData monster = DataPool.GetPlayerData(res.monsterid);
        if (monster != null) {
            monster.targetid = res.targetid;
            monster.attackaim = res.realtargetid; // 实时攻击目标
        }
        // Native status is rebuilt from the new target.
        nativemonsters.Remove(res.monsterid);
        if (DataPool.IsHero(res.targetid)) {
            nativemonsters.Add(res.monsterid);
        }
        MonsterChase(res.monsterid, res.realtargetid, res.pos);
    }

    public static void Response(MonsterPosSync sync) {
        MonsterPosSync(sync.monsterid, BeanConverter.toVector3(sync.pos));
    }

    public static void Response(ScMonsterAttack attack) {
        Vector3 pos = BeanConverter.toVector3(attack.pos);
        MonsterPosSync(attack.monsterid, pos);
        // The target, hp and armor lists are read at the same index.
        for (int i = 0; i < attack.targetid.Count; i++) {
            DamageTarget(attack.monsterid, attack.targetid[i], attack.hpdamage[i], attack.acdamage[i]);
        }
        // A positive attack index is cleared in DataPool after the damage.
        if (attack.attackindex > 0) {
            DataPool.ClearAttackIndex(attack.monsterid, attack.attackindex);
        }
    }

    private static void DamageTarget(int monsterid, int targetid, float hpdamage, int acdamage) {
        PlayerData data = DataPool.Damage(targetid, hpdamage, acdamage, 0);
        EventManager.Dispatch(BattleEvent.Player_Injure, data);

        // A building target below half hp shows its broken state.
        if (PVE_Building.IsBuild(targetid) && data.HpRate < 0.5f) {
            PVE_Building.Broken();
        }

        Warrior warrior = GetPlayer(targetid);
        if (warrior != null) {
            // For the user's own entity, the injury direction comes from the monster entity, or
            // else its death spot with part 3. Other targets get a hit effect 0.2 above the body.
            if (warrior.isUserDeed) {
                if (!HeroInjured(GetPlayer(monsterid), 2)) {
                    Vector3 diepos;
                    if (diePositions.TryGetValue(monsterid, out diepos)) {
                        HeroInjured(diepos, 3);
                    }
                }
            }
            else {
                int hitEffect = TipInjure.GetHitFX(data, 2);
                Level.Instance.AddHitEffect(hitEffect, warrior.BodyPosition + 0.2f * Vector3.up, Vector3.zero);
            }
        }
    }

    private static void MonsterPosSync(int monsterid, Vector3 pos) {
        // Native monsters are moved by local logic, so server positions are ignored.
        if (IsNativeMonster(monsterid)) {
            // 非数据一致性问题
            return;
        }
        Warrior warrior = GetPlayer(monsterid);
        if (warrior != null && warrior.alive) {
            TPSMonsterBehaviour bs = (TPSMonsterBehaviour)warrior.behaviour;
            if (bs != null) {
                bs.monsterState.Sync(pos);
            }
        }
    }

    private static void MonsterChase(int monsterid, int targetid, com.syvanex.gclient.Vec3 pos) {
        Warrior warrior = GetPlayer(monsterid);
        if (warrior != null && warrior.alive) {
            Vector3 target = warrior.trans.position;
            // The sentinel position means keep the current spot. Any other value is the chase
            // target point.
            if (pos.CompareTo(UnReachable) != 0) { 
                target = BeanConverter.toVector3(pos);
            }
            TPSMonsterBehaviour bs = (TPSMonsterBehaviour)warrior.behaviour;
            if (bs != null && bs.enabled) {
                // Position upload runs only online and only for native monsters.
                bs.syncMonsterPosToServer.enabled = Status.online && IsNativeMonster(monsterid);
                Warrior attackee = GetPlayer(targetid);
                // A living target is chased, and otherwise the monster patrols using the target
                // id.
                if (attackee != null && attackee.alive) {
                    bs.monsterState.Chase(attackee, target);
                }
                else {
                    bs.monsterState.Patrol(targetid);
                }
            }
        }
    }
    /// <summary>
    /// Sentinel value that MonsterChase compares against with CompareTo.
    /// </summary>
    private static readonly Vec3 UnReachable = new Vec3((short)-10000, (short)-10000, (short)-10000);


    public static void PVERoundStart(ScPVERoundStart round) {
        // Round 0 is ignored. Endless mode keeps its own remaining time, and the round banner
        // shows from round 2.
        if (round.curr > 0) {
            Status.PVE_Round = round.curr;
            Status.PVE_Round_Max = round.round;
            if (!DataPool.IsEndless) {
                Status.RoundRemainTime = round.remaintime;
            }
            MixAudio.Go(false);
            EventManager.Dispatch(BattleEvent.CountDown_Round, new CountDown(Status.RoundRemainTime, CountDownMode.Run));
            if (round.curr > 1) {
                BattlePanel.Instance.RoundStart(round.curr); // 显示当前关卡
            }
        }
    }

    public static void PVERoundClear(ScPVERondClear clear) {
        // Clearing a round also zeroes the alive-monster count.
        DataPool.PVERoundClear();
        BattlePanel.Instance.RoundClear(clear.round, clear.exscore);
        if (MonsterAlive != null) {
            MonsterAlive(0);
        }
        MixAudio.Go(true);
        PVEGuard.RoundClear();
    }
    /// <summary>
    /// 获取剩余复活次数
    /// </summary>
    public static void Response(ScPVEFreeRelive relive) {
        // The user's free relives are set with a fixed remaining-time constant.
        DataPool.SetFreeRelive(UserManager.GetUserId(), relive.times, 1073741823);
    }
    /// <summary>
    /// 自己角色的复活情况（避免不按节奏等特殊情况）
    /// </summary>
    public static void Response(ScPVEReliveTimes relive) {
        DataPool.SetFreeRelive(relive.roleid, relive.times, relive.remaintime);
        // The user's own role with no free relives waits for the server's remaining time.
        if (UserManager.isOwner(relive.roleid) && relive.times < 1) { // 原生苏醒的时间=服务器推送剩余的时间
            WaitRelive(relive.remaintime);
        }
        if (FreeReliveChanged != null) {
            FreeReliveChanged(relive.roleid);
        }
    }
    /// <summary>
    /// 苏醒次数变化的消息（非自己角色）
    /// </summary>
    public static void Response(ScReliveOthers relive) {
        // A self-relive is ignored. Otherwise the rescuer's hp is set to 0.1 and an injury event
        // goes out.
        if (relive.roleid == relive.reliveid) {
            return; // 自己苏醒
        }
        PlayerData dead = DataPool.GetPlayerData(relive.roleid);
        PlayerData rescuer = DataPool.GetPlayerData(relive.reliveid);
        if (dead != null && rescuer != null) {
            Callboard.Show(TextPool.Get(675, new object[] { dead.name, rescuer.name }));
        }
        if (rescuer != null) {
            rescuer.hp = 0.1f;
            EventManager.Dispatch(BattleEvent.Player_Injure, rescuer);
        }
    }

    public static void Response(ScMonsterHide hide) {
        Warrior warrior = GetPlayer(hide.monsterid);
        if (warrior != null) {
            warrior.Appear(false);
            AudioTools.PlayAudio(1025, warrior.trans.position, 1f, false);
            // A hard cast: the behaviour must be a TPSMonsterBehaviour or be null.
            TPSMonsterBehaviour bs = (TPSMonsterBehaviour)warrior.behaviour;
            if (bs != null) {
                bs.Show(ALinkedEffects.Type.Disappear);
            }
        }
    }

    public static void Response(ScMonsterAppear appear) {
        nativemonsters.Remove(appear.monsterid);
        if (DataPool.IsHero(appear.targetid)) {
            nativemonsters.Add(appear.monsterid);
        }
        Vector3 pos;
        Quaternion quat;
        // The appear spot is one unit ahead of the target, snapped to the nav mesh. Otherwise the
        // level's human center is used.
        if (!TryGetPosition(appear.targetid, out pos, out quat)) {
            pos = Level.Instance.HumanCenterPos;
        }

        AudioTools.PlayAudio(1025, pos, 1f, false);
        PlayerData data = DataPool.GetPlayerData(appear.monsterid);
        Warrior warrior = GetPlayer(appear.monsterid);
        // An existing entity is refreshed and starts chasing. With no entity and no data, the
        // monster is born new. Data without an entity does nothing.
        if (warrior != null) {
            data.hp = appear.hp;
            data.ac = appear.ac;
            data.hpmax = appear.fullhp;
            data.acmax = appear.fullac;
            data.targetid = data.attackaim = appear.targetid;
            warrior.trans.position = pos;
            warrior.Appear(true);
            TPSMonsterBehaviour bs = (TPSMonsterBehaviour)warrior.behaviour;

            if (bs != null) {
                bs.Show(ALinkedEffects.Type.Appear);
                Warrior target = GetPlayer(appear.targetid); 
                if (target != null) {
                    bs.monsterState.Chase(target, pos);
                } else {
                    bs.monsterState.Patrol(appear.targetid);
                }
            }
        }
        else if (data == null) {
            BornData bp = Converter.toBornData(appear);
            bp.pos = pos;
            bp.quat = quat;
            BornMonster(bp);
        }
    }

    private static bool TryGetPosition(int roleid, out Vector3 pos, out Quaternion quat) {
        pos = Vector3.zero;
        quat = Quaternion.identity;
        bool found = false;
        Warrior warrior = GetPlayer(roleid);
        if (warrior != null) {
            found = true;
            // An entity gives one unit ahead of it, and otherwise the saved position one unit to
            // the right.
            pos = warrior.trans.position + warrior.trans.forward;
            quat = warrior.trans.rotation;
        }
        else {
            PlayerData data = DataPool.GetPlayerData(roleid);
            if (data != null) {
                found = true;
                pos = data.position + Vector3.right;
                quat = data.rotation;
            }
        }

        if (found) {
            NavMeshHit navhit;
            // Only a nav mesh point within 2 units counts as found. quat keeps its value even when
            // false is returned.
            if (NavMesh.SamplePosition(pos, out navhit, 2f, -1)) {
                pos = navhit.position;
                return true;
            }
        }
        return false;
    }

    public static void Response(MonsterSkillStart skill) {
        // Native monsters run their skills locally.
        if (IsNativeMonster(skill.monsterid)) {
            return;
        }
        Warrior warrior = GetPlayer(skill.monsterid);
        if (warrior != null && warrior.alive) {
            TPSMonsterBehaviour bs = (TPSMonsterBehaviour)warrior.behaviour;
            bs.monsterState.SkillStart(skill.skillid);
        }
    }
    #endregion
    #region 痛点
    /// <summary>
    /// 补充子弹
    /// </summary>
    /// <param name="roleid"></param>
    public static void FillAmmo(int roleid, int ret) {
        // 0 does nothing, 1 refills and closes the bomb panel for the hero, and 2 cancels the
        // adding state.
        switch (ret) {
            case 0:
                break;
            case 1:
                FillBullet(roleid);
                if (DataPool.IsHero(roleid)) {
                    AudioTools.PlayAudio(10027, false, false);
                    BombPanel.Instance.Hide();
                }
                break;
            case 2:
                BombPanel.Instance.HideOnAddingCancel();
                break;
        }
    }
    /// <summary>
    /// 分数变化
    /// </summary>
    public static void Response(ScScoreOnly score) {
        PlayerData data = DataPool.GetPlayerData(score.roleid);
        if (data != null) {
            // Only the score is replaced. Kill and death counts are left unchanged.
            data.score = score.score;
            if (ScoreChanged != null)
                ScoreChanged(score.roleid, score.score);
        }
    }
    /// <summary>
    /// 进入梦想时刻
    /// </summary>
    public static void Response(ScFinalTime final) {
        HideSeek.Final = true;
        Level.Instance.PlaySHMusic();
    }
    /// <summary>
    /// 躲猫猫新增用户
    /// </summary>
    public static void Response(ScHideCampInfo info) {
        HideSeek.Attach(info.roleid, info.randid);
        PlayerData data = DataPool.GetPlayerData(info.roleid);
        // A role joining the hiders moves to side 2, and its actor id becomes its prop id.
        if (data != null && data.side != 2) {
            data.side = 2;
            data.propid = data.actorid;
            data.actorid = 0; // 隐藏默认枪
        }
    }
    /// <summary>
    /// 新的关卡
    /// </summary>
    public static void Response(ScHideCampPoint point) {
        HideSeek.Point = point.curpoint;
    }
    /// <summary>
    /// 机器开始抽选随机数
    /// </summary>
    public static void Response(ScHideChoose choose) {
    }
    /// <summary>
    /// 重新选择物品
    /// </summary>
    public static void Response(ScReChooseThing rechoose) {
        // A negative time asks the waiting seeker to re-choose for its absolute value. Otherwise
        // the audio plays with that time.
        if (rechoose.choosetime < 0) {
            if (HideSeek.HeroIn && SeekerWaiting.Instance != null) {
                SeekerWaiting.Instance.Rechoose(Mathf.Abs(rechoose.choosetime));
            }
        }
        else {
            Level.Instance.PlayAudio(119, (float)rechoose.choosetime);
        }
    }
    /// <summary>
    /// 获得物品清单
    /// </summary>
    public static void Response(ScRoundWinProp winProp) {
        HideSeek.Win(winProp.props);
    }
    /// <summary>
    /// 送花次数变化
    /// </summary>
    public static void Response(ScAdmire admire) {
        HideSeek.Praise(admire.admireroleid, admire.beadmireroleid, admire.beadmirenum);
        // Only the user who gave the praise sees the notice.
        if (UserManager.isOwner(admire.admireroleid)) {
            PlayerData data = DataPool.GetPlayerData(admire.beadmireroleid);
            if (data != null) {
                Callboard.Show(801, new object[] { data.name });
            }
        }
    }
    /// <summary>
    /// 嘲讽
    /// </summary>
    public static void Response(ScTaunt taunt) {
        Warrior taunter = GetPlayer(taunt.roleid);
        if (taunter != null) {
            AudioTools.PlayAudio(130, taunter.trans.position, 1f, true);
            if (TauntNotify != null) {
                PlayerData data = DataPool.GetPlayerData(taunt.roleid);
                if (data != null) {
                    TauntNotify(data.name);
                }
            }
        }
    }
    /// <summary>
    /// 道具掉落
    /// </summary>
    public static void Response(ScPropDrop drop) {
        Prop prop = GameData.instance.GetProp(drop.propid);
        if (prop != null && Level.Instance != null) {
            Level.Instance.AddDropItem(prop.boxResource, BeanConverter.toVector3(drop.pos), DropInfo.FromProp(drop.dropid, drop.propid, int.MaxValue));
        }
    }
    /// <summary>
    /// 弹药已补充方法
    /// </summary>
    public static void FillBullet(int roleId) {
        PlayerData data = DataPool.GetPlayerData(roleId);
        if (data == null)
            return;

        // Biochem rooms refill in non-normal mode, and that flag goes to both data and weapon.
        bool normal = CurrentRoom.instance == null || !CurrentRoom.instance.IsBiochemMode;
        data.FillAmmoAll(normal);

        Warrior warrior = GetPlayer(roleId);
        if (warrior != null && warrior.weapon != null) {
            warrior.weapon.ReFull(normal);
        }

        if (DataPool.IsHero(roleId)) {
            AudioTools.PlayAudio(10027, false, false);
            Callboard.Show(592); // 592=“弹药已补充”
            EventManager.Dispatch(BattleEvent.Data_User_Ammo, data);
            if (Operations.Instance != null) {
                Operations.Instance.RefreshGrenades(); // 拾取子弹补满弹药后刷新手雷数量
            }
        }
    }
    /// <summary>
    /// 随机气血补充方法
    /// </summary>
    public static void FillBioHP(int roleId) {
        PlayerData data = DataPool.GetPlayerData(roleId);
        if (data == null) {
            return;
        }
        // Negative damage restores hp and armor: -1000 hp and the full armor max.
        data.Damage(-1000f, -data.acmax, 0); // 气血+护盾补充到最大

        if (DataPool.IsHero(roleId)) {
            AudioTools.PlayAudio(10030, false, false);
            Callboard.Show(593); // 气血补充提示
            EventManager.Dispatch(BattleEvent.Data_User_HpAc, data);
        }
    }
    /// <summary>
    /// 随机HP补充方法
    /// </summary>
    /// <param name="roleId"></param>
    public static void FillHP(int roleId) {
        PlayerData data = DataPool.GetPlayerData(roleId);
        if (data != null) {
            data.FillHP();

            if (DataPool.IsHero(roleId)) {
                Callboard.Show(9013); // 显示文本
            }
        }
    }

    public static void Response(ScEquipPosChange equip) {
        PlayerData roler = DataPool.GetPlayerData(equip.roleid);
        if (roler != null) {
            // A weapon id above 0 sets the slot, and 0 or less clears it.
            if (equip.weapon > 0) {
                roler.equips[equip.pos] = equip.weapon;
            } else {
                roler.equips.Remove(equip.pos);
            }
        }
    }
    #endregion

    private static void Dispose(Warrior warrior) {
        // Colliders are disabled and weapons dropped, while the entity stays registered.
        Collider[] cs = warrior.colliders;
        foreach (Collider collider in cs) {
            collider.enabled = false;
        }

        if (warrior.arsenal != null) {
            warrior.arsenal.Drop(true);
            warrior.arsenal.StopAllCoroutines();
        }
    }

    public static void ObserveChanged(PlayerData data) {
        if (Level.Instance == null || Level.Instance.disposed) {
            return;
        }
        Warrior warrior = GetPlayer(data.roleid);
        if (warrior != null) {
            Dispose(warrior);
            // Observation mode is toggled and the same role is respawned as first-person or
            // third-person to match.
            Status.FP_Observe = !Status.FP_Observe;
            Level.Instance.Born(data.roleid, false, data, Status.online, Status.FP_Observe);
        }
    }

    public static void ChangeObserved(int roleid, bool force = false) {
        // force skips both the same-target check and the level check.
        if (!force) {
            if (roleid == Status.ObservedId
                || Level.Instance == null || Level.Instance.disposed) {
                return;
            }
        }

        Warrior warrior = GetPlayer(roleid);
        if (warrior != null && warrior.alive) {
            int last = Status.ObservedId;
            PlayerData data = DataPool.View(roleid);
            if (BattleEvent.ViewChange != null) {
                BattleEvent.ViewChange();
            }
            Status.WatchTakeIn = false;

            // In first-person, the previous target goes back to third-person and the new one is
            // spawned in first-person. Otherwise the camera distance is 2.5, or the seek prop's
            // own distance.
            if (Status.FP_Observe) {
                Warrior last_warrior = GetPlayer(last);
                if (last_warrior != null && last_warrior.alive) {
                    Level.Instance.Born(last, false, DataPool.GetPlayerData(last), Status.online, false);
                }
                // 切换为下一个观察的目标
                Level.Instance.Born(roleid, false, data, Status.online, true);
            }
            else {
                Level.Instance.EnableTpsCamera(warrior.ViewBody);
                ACamera.ViewDistnace = 2.5f;
                if (data != null) {
                    SeekProp sp = GameData.instance.GetSeekProp(data.propid);
                    if (sp != null) {
                        ACamera.ViewDistnace = sp.cameraDis;
                    }
                }
            }
        }

        // The map tracker switches even when the new role has no living entity.
        if (NavMap.instance != null) {
            NavMap.instance.SwitchCurrentTracker(roleid);
        }
    }

    public static void SendWeaponChanged(int weaponid) {
        // Auto-fire is turned off when the new weapon lacks it. Losing the locating ability also
        // drops the aim target.
        bool a = DataPool.HasAutoFire;
        if (!a) Status.FireAuto = false;
        if (FireAutoChanged != null) FireAutoChanged(a);

        if (WeaponChanged != null) WeaponChanged(weaponid);

        Status.UpdateLocating();
        if (!Status.Locating) {
            locatable = null;
            if (LocateChanged != null) LocateChanged();
        }
    }
    /// <summary>
    /// 房间内全员列表
    /// </summary>
    public static void Response(ScRolesInRoom roles) {
        bool isChange = false;
        List<PlayerData> playerList = DataPool.AllPlayers;
        for (int i = 0; i < playerList.Count; i++) {
            // Positive-id players missing from the server list are removed from data, room and
            // scene. Indicators refresh only when something was removed.
            if (playerList[i].roleid > 0 
                && roles.roles.IndexOf(playerList[i].roleid) == -1) {
                isChange = true;
                int roleid = playerList[i].roleid;
                DataPool.RemovePlayer(roleid);
                CurrentRoom.instance.RemovePlayer(roleid);
                Remove(roleid);
            }
        }

        if (isChange && IndicatorChanged != null)
            IndicatorChanged();
    }
}
