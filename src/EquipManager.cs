/*
 * Client-side cache of the player's equipment groups (tabs) and owned characters, kept in step
 * with server messages. Each Response overload applies one server message. ScEquipGroup replaces
 * the whole state, while later messages patch a single slot, tab, actor or repair. The request
 * methods only send messages through GsServer and leave local state to the matching response.
 * mEquipGroups and mEquipScores are parallel lists, so every path that changes a group's slots
 * rescores that index, and most also rerun UpdateWeaponStatus so that the flags read by HasEquip
 * follow the groups.
 */
using System;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.equip;

public static class EquipManager
{
    /// <summary>
    /// Raised with tab, position and the new item id; the removal path of the ScEquipChange handler
    /// passes -1 as the id.
    /// </summary>
    public static event Action<int, int, int> onEquipChanged;
    public static event Action<int> onEquipTabAdded;
    public static event Action<int, int> onEquipRemoved;
    public static event Action<int> onEquipItemRepaired;
    public static event Action<int> onEquipGroupRepaired;
    public static event Action<int> onBuyActor;
    public static event Action<int, int, int> onChooseActor;
    public static event Action<int> ActorExpire;

    public static Role purchasingActor;

    /// <summary>
    /// Index i is tab i; replaced by reference on ScEquipGroup and appended to by ScAddEquipTab.
    /// mEquipScores must keep the same length and order, since getEquipScore(tab) indexes it with
    /// the same tab.
    /// </summary>
    private static List<Equip> mEquipGroups = new List<Equip>();
    private static readonly List<EquipScore> mEquipScores = new List<EquipScore>();


    // 存储用 
    public static int defaultActiveIndex
    {
        get;
        private set;
    }
    public static int defaultTerristactor
    {
        get;
        private set;
    }
    public static int defaultPoliceactor
    {
        get;
        private set;
    }

    public static int defaultBiochemactor
    {
        get;
        private set;
    }

    /// <summary>
    /// Hands out the live biochemactors set, not a copy, so anything a caller adds or removes
    /// changes what Contain and IsOwnedActor report.
    /// </summary>
    public static HashSet<int> Zombies
    {
        get
        {
            return biochemactors;
        }
    }

    public static int currentEquipCount
    {
        get
        {
            return mEquipGroups.Count;
        }
    }

    /// <summary>
    /// Recomputed from all groups by UpdateWeaponStatus and read by HasEquip.
    /// </summary>
    public static bool hasGrenade = false;   // 背包里是否有手雷
    public static bool hasSnipe = false; // 背包里是否有狙击枪
    public static bool hasGunshot = false; // 背包里是否有霰弹枪

    /// <summary>
    /// True when any group holds this exact item id in the slot named by the item's equipPos;
    /// another id in that slot does not count.
    /// </summary>
    public static bool isEquiped(Item itemData)
    {
        foreach (var equipgroup in mEquipGroups)
        {
            int itemid;
            if (equipgroup.equipmap.TryGetValue(itemData.equipPos, out itemid))
            {
                if (itemid == itemData.id)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public static bool isEquiped(int itemId)
    {
        // Same test as the overload above, after looking the item up by id.
        var item = GameData.instance.getItem(itemId);
        foreach (var equipgroup in mEquipGroups)
        {
            int itemid;
            if (equipgroup.equipmap.TryGetValue(item.equipPos, out itemid))
            {
                if (itemid == item.id)
                {
                    return true;
                }
            }
        }

        return false;
    }

    // 收到装备　包　
    public static void Response(ScEquipGroup scEquipGroup)
    {
        // Keeps the received list itself, then builds one score per group in the same order, so
        // mEquipScores[i] matches mEquipGroups[i].
        mEquipGroups = scEquipGroup.equipgroup.equips;
        mEquipScores.Clear();
        foreach (var equipgroup in mEquipGroups)
        {
            var equipScore = new EquipScore();
            CsEquipScoreMgr.instance.getEquipScore(equipgroup.equipmap.Values, ref equipScore);
            mEquipScores.Add(equipScore);
        }

        // 收到角色包
        policeactors.Clear();
        // Each camp set is cleared and refilled from the message's actor-to-time map, but
        // desttimes is only overwritten per key, so times for actors missing from this message are
        // kept.
        foreach (var actorId in scEquipGroup.equipgroup.policeactors)
        {
            policeactors.Add(actorId.Key);
            desttimes[actorId.Key] = actorId.Value;
        }

        terristactors.Clear();
        foreach (var actorId in scEquipGroup.equipgroup.terristactors)
        {
            terristactors.Add(actorId.Key);
            desttimes[actorId.Key] = actorId.Value;
        }

        biochemactors.Clear();
        foreach (var actorId in scEquipGroup.equipgroup.bioactors)
        {
            biochemactors.Add(actorId.Key);
            desttimes[actorId.Key] = actorId.Value;
        }

        defaultActiveIndex = scEquipGroup.equipgroup.activeindex;
        defaultTerristactor = scEquipGroup.equipgroup.curterristactor;
        defaultPoliceactor = scEquipGroup.equipgroup.curpoliceactor;
        defaultBiochemactor = scEquipGroup.equipgroup.curbioactor;
        // A current actor missing from the received police map falls back to 101, and terrorists
        // likewise to 201; the biochem choice has no fallback and is kept as received.
        if (scEquipGroup.equipgroup.policeactors.ContainsKey(defaultPoliceactor) == false) {
            defaultPoliceactor = 101;
        }
        if (scEquipGroup.equipgroup.terristactors.ContainsKey(defaultTerristactor) == false)
        {
           defaultTerristactor = 201;
        }

        // 记录当前包中是否有某些物品
        UpdateWeaponStatus();
    }

    // 是否具有某个装备限制
    public static bool HasEquip(int equiplimitid)
    {
        // Limit ids 1, 2 and 6, and anything below 1, always pass; 3, 4 or 7, and 5 defer to the
        // flags; any other id, such as 8, fails.
        if (equiplimitid <= 2 || equiplimitid == 6) return true; // T6 比较特殊，不需要有T6 也可以开赛
        if (equiplimitid == 3) return hasGrenade;  // 手雷
        if (equiplimitid == 4 || equiplimitid == 7) return hasSnipe; // 狙击枪 或 T9
        if (equiplimitid == 5) return hasGunshot; // 霰弹枪

        return false;
    }

    /// <summary>
    /// Resets all three flags, then scans every group, and a flag set by an earlier group stays
    /// set. Slot 41 only needs to be present, while slot 11's item is looked up and its subType
    /// decides: 16 for hasSnipe, 12 for hasGunshot.
    /// </summary>
    private static void UpdateWeaponStatus()
    {   // 初始化
        hasGrenade = false;
        hasSnipe = false;
        hasGunshot = false;

        // 查询是否有手雷
        foreach (var equipgroup in mEquipGroups)
        {
            // Each check is skipped once its flag is true, sparing lookups in later groups.
            if (hasGrenade == false)
            {
                if (equipgroup.equipmap.ContainsKey(41))
                {
                    hasGrenade = true;
                }
            }

            // 查询武器栏是否有狙击枪
            int weaponid;
            if (hasSnipe == false)
            {
                if (equipgroup.equipmap.TryGetValue(11, out weaponid))
                {
                    var weapon = GameData.instance.getItem(weaponid);
                    if (weapon.subType == 16)
                    {  // 狙击枪
                        hasSnipe = true;
                    }
                }
            }

            // 查询武器栏是否霰弹枪
            if (hasGunshot == false)
            {
                if (equipgroup.equipmap.TryGetValue(11, out weaponid))
                {
                    var weapon = GameData.instance.getItem(weaponid);
                    if (weapon.subType == 12)
                    {  // 霰弹枪
                        hasGunshot = true;
                    }
                }
            }
        }
    }

    // 收到装备变更
    public static void Response(ScEquipChange scEquipChange)
    {
        // The tab must already exist; an index past the list throws ArgumentOutOfRangeException.
        var equipgroup = mEquipGroups[scEquipChange.tab];

        // A negative weaponid means removal. This path rescores the tab and refreshes the weapon
        // flags before returning early.
        if (scEquipChange.weaponid < 0)
        {
            // 从一个队伍包中移除某个武器 
            equipgroup.equipmap.Remove(scEquipChange.position);
            var removedScore = new EquipScore();
            CsEquipScoreMgr.instance.getEquipScore(equipgroup.equipmap.Values, ref removedScore);
            mEquipScores[scEquipChange.tab] = removedScore;
            UpdateWeaponStatus();
            // The is-test is false when nothing is subscribed, so each event here is raised only
            // if it has a handler.
            if (onEquipRemoved is Action<int, int>)
            {
                onEquipRemoved(scEquipChange.tab, scEquipChange.position);
            }
            if (onEquipChanged is Action<int, int, int>)
            {
                // Listeners of onEquipChanged see a removal as item id -1.
                onEquipChanged(scEquipChange.tab, scEquipChange.position, -1);
            }
            return;
        }

        // Setting by key both fills an empty slot and replaces an occupied one.
        equipgroup.equipmap[scEquipChange.position] = scEquipChange.weaponid;
        var equipScore = new EquipScore();
        CsEquipScoreMgr.instance.getEquipScore(equipgroup.equipmap.Values, ref equipScore);
        mEquipScores[scEquipChange.tab] = equipScore;

        if (onEquipChanged is Action<int, int, int>)
        {
            onEquipChanged(scEquipChange.tab, scEquipChange.position, scEquipChange.weaponid);
        }

        // 记录当前包中是否是否有某些物品
        UpdateWeaponStatus();
    }

    // 收到设置默认装备的响应
    public static void Response(ScSetActiveEquip activeEquip)
    {
        // Only the stored index changes; no event is raised.
        defaultActiveIndex = activeEquip.activeindex;
    }

    // 收到创建额外装备组的响应
    public static void Response(ScAddEquipTab equipTab)
    {
        Callboard.Show(132);
        mEquipGroups.Add(equipTab.equips);

        var equipScore = new EquipScore();
        CsEquipScoreMgr.instance.getEquipScore(equipTab.equips.equipmap.Values, ref equipScore);
        mEquipScores.Add(equipScore);

        if (onEquipTabAdded is Action<int>)
        {
            // Passes the new count, so the added tab's index is one less: with two tabs, the event
            // gets 3 and the new tab is index 2.
            onEquipTabAdded(mEquipGroups.Count);
        }
    }

    public static void Response(SetDefaultActor setDefaultActor)
    {
    }

    /// <summary>
    /// The slot is removed, then the tab is rescored and the weapon flags are refreshed.
    /// </summary>
    public static void Response(ScDeEquip scDeEquip)
    {
        // Unlike the removal path of the ScEquipChange handler, only onEquipRemoved is raised
        // here, not onEquipChanged.
        var equipgroup = mEquipGroups[scDeEquip.tab];
        equipgroup.equipmap.Remove(scDeEquip.position);
        var equipScore = new EquipScore();
        CsEquipScoreMgr.instance.getEquipScore(equipgroup.equipmap.Values, ref equipScore);
        mEquipScores[scDeEquip.tab] = equipScore;
        UpdateWeaponStatus();

        if (onEquipRemoved is Action<int, int>)
        {
            onEquipRemoved(scDeEquip.tab, scDeEquip.position);
        }
    }

    public static void Response(ScRepairItemRet scRepairItemRet)
    {
        // A nonzero retcode shows notice 6 and skips the analytics event, the depot update and
        // onEquipItemRepaired.
        if (scRepairItemRet.retcode != 0) {
            Callboard.Show(6);
            return;
        }

        var key = "repair";
        var data = new Dictionary<string, object>();
        data.Add("gold", scRepairItemRet.cost.ToString());
        TalkingDataGA.OnEvent(key, data);

        // 更新包裹
        DepotManager.OnItemRepair(scRepairItemRet.id);

        if (onEquipItemRepaired is Action<int>)
        {
            onEquipItemRepaired(scRepairItemRet.id);
        }
    }

    public static void Response(ScRepairEquipGroupRet scRepairEquipGroupRet)
    {
        if (scRepairEquipGroupRet.retcode == 0) {

            // The returned id is used as a tab index, and every item id equipped in that tab goes
            // to DepotManager.OnItemRepair.
            var equipgroup = mEquipGroups[scRepairEquipGroupRet.id];

            foreach (var egMap in equipgroup.equipmap)
            {
                DepotManager.OnItemRepair(egMap.Value);
            }
            if (onEquipGroupRepaired is Action<int>)
            {
                onEquipGroupRepaired(scRepairEquipGroupRet.id);
            }

            var key = "repair";
            var data = new Dictionary<string, object>();
            data.Add("gold", scRepairEquipGroupRet.cost.ToString());
            TalkingDataGA.OnEvent(key, data);
        }
        else
        {
            Callboard.Show(6);
        }
    }

    //添加角色时检测所有的角色包，该函数会增加包
    public static void AddActor(int actorId, int remainTime)
    {
        // remainTime -1 asks this method to compute the end time: an actor that already has a time
        // is extended from it by the role's time, otherwise the role's time is added to the
        // current time from CalendarUtil.diffTimeFromBase. Example: stored 1000 and data.time 500
        // give 1500.
        var data = CsRoleMgr.instance.GetRoleById(actorId);
        // Without -1, the notice shows only when the actor already had a time; with -1 it always
        // shows.
        var showLog = desttimes.ContainsKey(actorId);
        if (remainTime == -1) {
            if (showLog) {
                remainTime = desttimes[actorId] + data.time;
            } else {
                remainTime = CalendarUtil.diffTimeFromBase(DateTime.Now.ToLocalTime()) + data.time;
            }
            showLog = true;
        }
        desttimes[actorId] = remainTime;

        if (showLog)
        {
            var left = ActivityManager.FormatLeftTime(remainTime);
            Callboard.Show(448, data.name, left);
        }

        // Camps 1 and 2 also become that side's default actor; any other camp only joins the
        // biochem set and leaves defaultBiochemactor unchanged.
        switch (data.camp)
        {
            case 1:
                policeactors.Add(data.id);
                defaultPoliceactor = actorId;
                break;
            case 2:
                terristactors.Add(data.id);
                defaultTerristactor = actorId;
                break;
            default:
                biochemactors.Add(data.id);
                break;
        }
    }

    //添加角色时检测所有的角色包，该函数会增加包
    public static void AddActor(Role actor)
    {
        // Reports a purchase priced at the role's gem to the analytics item tracker, then adds the
        // id to its camp set; unlike the other overload it sets no end time and no default.
        var gem = actor.gem;
        TDGAItem.OnPurchase(DepotManager.getRoleIdentifyName(actor), 1, gem);

        switch (actor.camp)
        {
            case 1:
                policeactors.Add(actor.id);
                break;
            case 2:
                terristactors.Add(actor.id);
                break;
            default:
                biochemactors.Add(actor.id);
                break;
        }
    }

    // 收到角色购买的响应
    public static void Response(ScBuyActorRet scBuyActorRet)
    {
        if (scBuyActorRet.retcode == 0)
        {
            // AddActor stores the end time and adds the actor to its camp; SetDefaultActor then
            // also covers camp 3, which AddActor leaves alone.
            AddActor(scBuyActorRet.id, scBuyActorRet.desttime);
            SetDefaultActor(scBuyActorRet.id);
            Callboard.Show(4);
            if (onBuyActor is Action<int>) {
                onBuyActor(scBuyActorRet.id);
            }
        }
        else
        {
            Callboard.Show(5);
        }
    }

    // 收到角色过期的响应
    public static void Response(ScActorExpire expire)
    {
        // Only the stored time becomes 0; the actor stays in its camp set, so IsOwnedActor and
        // Contain still return true for it.
        desttimes[expire.id] = 0;
        if (ActorExpire is Action<int>)
        {
            ActorExpire(expire.id);
        }
    }

    // 收到角色变更的响应
    public static void Response(ScActorChange change)
    {
        var data = CsRoleMgr.instance.GetRoleById(change.id);
        // An id with no role data is ignored; otherwise the analytics purchase report is sent and
        // the server's end time replaces any stored one.
        if (data == null) { return; }
        AddActor(data);
        desttimes[change.id] = change.desttime;
    }

    public static void RepairItem(int itemId)
    {
        GsServer.Instance.Send(new CsRepairItem(itemId));
    }

    /// <summary>
    /// Sends nothing and returns false when UserManager.CanRepair refuses the amount; true means
    /// the request was sent, not that the repair succeeded.
    /// </summary>
    public static bool RepairItem2(int itemid, int golds)
    {
        if (UserManager.CanRepair(golds))
        {
            GsServer.Instance.Send(new CsRepairItem(itemid));
            return true;
        }
        else
        {
            return false;
        }
    }

    public static void RepairGroup(int groupId)
    {
        GsServer.Instance.Send(new CsRepairEquipGroup(groupId));
    }

    public static void BuyActor(int actorId)
    {
        GsServer.Instance.Send(new CsBuyActor(actorId));
    }

    public static void CreateNewEquipTab()
    {
        GsServer.Instance.Send(new CsCreateNewEquipTab());
    }

    public static void GoChooseActor(int actorid)
    {
        // Only sends the request; local defaults are not touched here.
        GsServer.Instance.Send(new CsSetDefaultActor(actorid));
    }

    // 在背包中切换角色
    public static void DoChooseActor(int policeid, int terristid, int bioid)
    {
        // Sets all three defaults locally without contacting the server, then raises onChooseActor
        // with the same ids.
        defaultPoliceactor = policeid;
        defaultTerristactor = terristid;
        defaultBiochemactor = bioid;

        if (onChooseActor is Action<int, int, int>)
        {
            onChooseActor(policeid, terristid, bioid);
        }
    }
    public static Equip GetEquip(int tab)
    {
        return mEquipGroups[tab];
    }

    public static int GetEquipId(int tab, int pos)
    {
        int itemid;

        // -1 for an empty slot; an out-of-range tab throws from the list indexer.
        return mEquipGroups[tab].equipmap.TryGetValue(pos, out itemid) ? itemid : -1;
    }

    public static int EquipCount
    {
        get
        {
            return mEquipGroups.Count;
        }
    }

    /// <summary>
    /// Collects the item in this slot from each group, in group order; groups without the slot and
    /// ids GameData cannot resolve are skipped, so the list may be shorter than the group count.
    /// </summary>
    public static LinkedList<Item> GetItemByPostion(int position)
    {
        var _list = new LinkedList<Item>();

        foreach (var equipgroup in mEquipGroups)
        {
            int itemid;
            if (equipgroup.equipmap.TryGetValue(position, out itemid) == false)
            {
                continue;
            }

            var _item = GameData.instance.getItem(itemid);
            if (_item != null)
            {
                _list.AddLast(_item);
            }
        }
        return _list;
    }

    public static EquipScore getEquipScore(int tab)
    {
        return mEquipScores[tab];
    }

    // 存储用 -- End


    // -------- 角色相关的东西 ------------
    public class EquipScore   // 槽位强度
    {
        /// <summary>
        /// Filled by CsEquipScoreMgr.getEquipScore from one group's item ids; mEquipScores holds
        /// one per tab.
        /// </summary>
        public int score;
        public float fire;
        public float def;
        public float move;
    }

    private static readonly HashSet<int> policeactors = new HashSet<int>();
    private static readonly HashSet<int> terristactors = new HashSet<int>();
    private static readonly HashSet<int> biochemactors = new HashSet<int>();

    /// <summary>
    /// Actor id to end time, in the form CalendarUtil.timeToServer converts; set from server
    /// messages and AddActor, zeroed on expiry, and never removed.
    /// </summary>
    private static readonly Dictionary<int, int> desttimes = new Dictionary<int, int>();
    public static bool IsOwnedActor(int actor) {
        return terristactors.Contains(actor) || policeactors.Contains(actor) || biochemactors.Contains(actor);
    }

    public static bool IsDefaultActor(int actor) {
        return actor == defaultPoliceactor ||
        actor == defaultTerristactor ||
        actor == defaultBiochemactor;
    }

    /// <summary>
    /// Seconds from now until the stored end time, negative once it has passed; 0 when the actor
    /// has no stored time.
    /// </summary>
    public static int GetRemineTime(int actor) {
        int time;
        if (desttimes.TryGetValue(actor, out time)) {
            var s = CalendarUtil.timeToServer(time);
            var c = DateTime.Now;
            return (int)((s - c).TotalSeconds);
        }
        return 0;
    }
    // 获取　是显示哪个角色模型　
    public static int GetActorid(int side) {
        // Side 2 picks the terrorist default; every other side value gets the police one.
        return
            side == 2 ? defaultTerristactor : defaultPoliceactor;
    }

    public static BetterList<int> getAvailActor(int side)
    {
        BetterList<int> ret = new BetterList<int>();
        // Side 1 yields police only, side 2 terrorists only, and any other value both; biochem
        // actors are never included.
        if (side != 2)
        {
            foreach (int pid in policeactors)
            {
                ret.Add(pid);
            }
        }
        if (side != 1)
        {
            foreach (int tid in terristactors)
            {
                ret.Add(tid);
            }
        }

        return ret;
    }

    // 我拥有各种角色列表
    public static List<int> Actors {
        get {
            var list = new List<int>();
            // The two defaults come first even if not owned, then owned police and terrorists
            // follow, each added once; biochem actors are left out.
            list.Add(defaultPoliceactor);
            list.Add(defaultTerristactor);

            foreach (int pid in policeactors) {
                if (list.IndexOf(pid) == -1) {
                    list.Add(pid);
                }
            }
            foreach (int tid in terristactors) {
                if (list.IndexOf(tid) == -1) {
                    list.Add(tid);
                }
            }

            return list;
        }
    }
   

    // 显示的角色列表
    public static List<Role> AvailRoles {
        get {
            var list = new List<Role>();

            // Starts from every prototype, then adds owned roles that IndexOf, using Role's
            // equality, does not already find.
            var candidator = CsRoleMgr.instance.prototypes; 

            // 新的包数据，原型可能没有
            list.AddRange(candidator);

            // 有警察，没有原型，用包里的数据
            foreach (int pid in policeactors) {
                var actor = CsRoleMgr.instance.GetRoleById(pid);
                if (list.IndexOf(actor) == -1) {
                    list.Add(actor);
                }
            }
            foreach (int tid in terristactors) {
                var actor = CsRoleMgr.instance.GetRoleById(tid);
                if (list.IndexOf(actor) == -1) {
                    list.Add(actor);
                }
            }
            foreach (int zid in biochemactors) {
                var actor = CsRoleMgr.instance.GetRoleById(zid);
                if (list.IndexOf(actor) == -1) {
                    list.Add(actor);
                }
            }

            // Ordered by camp, then id: a camp 1 role with id 105 sorts before a camp 2 role with
            // id 201.
            list.Sort(CompareRole);
            return list;
        }
    }
    private static int CompareRole(Role r1, Role r2) {
        return r1.camp != r2.camp ? r1.camp - r2.camp : r1.id - r2.id;
    }
    public static LinkedList<int> AllHumans {
        get {
            var list = new LinkedList<int>();

            list.AddLast(defaultPoliceactor);
            list.AddLast(defaultTerristactor);

            foreach (var role in CsRoleMgr.instance.humans) {
                // Roles with a negative gem are listed only if owned; the defaults go first and
                // Find keeps each id once.
                if (role.gem < 0 && !Contain(role.id)) {
                    continue;
                }
                if (list.Find(role.id) == null) {
                    list.AddLast(role.id);
                }
            }

            return list;
        }
    }
    // 查询是否包含某个actor
    public static bool Contain(int actorid)
    {
        if (policeactors.Contains(actorid))
            return true;

        if (terristactors.Contains(actorid))
            return true;

        if (biochemactors.Contains(actorid))
            return true;

        return false;
    }
    /// <summary>
    /// GetRoleById must return a role here; camps other than 1 to 3 leave every default unchanged.
    /// </summary>
    private static void SetDefaultActor(int actorid) {
        var p = CsRoleMgr.instance.GetRoleById(actorid);
        switch (p.camp)
        {
            case 1: defaultPoliceactor = actorid; break;
            case 2: defaultTerristactor = actorid; break;
            case 3: defaultBiochemactor = actorid; break;
        }
    }
}
