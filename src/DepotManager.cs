/*
 * Keeps the client-side inventory in static state, updated by the server messages handled in the
 * Response overloads: package init, add and modify syncs, removals, accessory lists and attach
 * notices, buy results and research points. packageItems is the main map of held items by id.
 * groupedItems buckets item definitions by equip group. itemVersion maps a model type to a part
 * version and an item id, and it is rebuilt after every package sync or removal. Outgoing attach,
 * equip and buy requests go through GsServer, and listeners learn of changes through the static
 * events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.equip;
using com.syvanex.item;
using com.syvanex.shop;
using UnityEngine;
using Item = com.syvanex.item.Item;
using ItemData = com.syvanex.data.Item;
using EquipGroup = com.syvanex.data.EquipGroup;

/// <summary>
/// Pairs a package item id with the research part version read for it; itemVersion holds one of
/// these per model type.
/// </summary>
public class ItemIdVersion
{
	public int id;
	public int version;
}

public static class DepotManager
{
    /// <summary>
    /// Number of equip groups; the static constructor preallocates this many lists, so every equip
    /// group value must fall within 0 to 9 to index groupedItems.
    /// </summary>
    public const int groupTypeCount = 10;
    /// <summary>
    /// One list per equip group of static item definitions, not package instances. An init sync
    /// refills it, add syncs append to it and removals prune it; Initialize does not clear it.
    /// </summary>
    public readonly static BetterList<BetterList<ItemData>> groupedItems = new BetterList<BetterList<ItemData>>();
    /// <summary>The package items.(itemId -> item) </summary>
    public readonly static Dictionary<int, Item> packageItems = new Dictionary<int, Item>();
    /// <summary>
    /// Model type to version info, rebuilt from scratch out of packageItems after each sync or
    /// removal. When several held items share a model type, the one enumerated last wins.
    /// AddItemVersion overwrites entries directly.
    /// </summary>
    public readonly static Dictionary<int, ItemIdVersion> itemVersion = new Dictionary<int, ItemIdVersion>();

    /// <summary>
    /// Actor id to accessory data. Response(ScSubjoinList) replaces it wholesale, and
    /// Response(ScAttachSubjoin) patches one slot at a time.
    /// </summary>
    public readonly static Dictionary<int, SubJoinData> decorations = new Dictionary<int, SubJoinData>();

    // 物品位置-物品实例
    public static event Action<LinkedList<Item>, int> onPackageChanged;
    // 本地变动事件
    public static event Action<LinkedList<int>> onPackageRemoved;
	// 本地添加事件
    public static event Action<LinkedList<Item>> onPackageAdded;

    // 配饰挂载成功
    public static event Action<int, int> SubjoinAttached;

    /// <summary>
    /// Used as the gold key in the analytics map that a successful purchase sends.
    /// </summary>
    public const string NameGold = "gold";
    public const string NameWhiteGem = "whiteGem";

    // 背包同步类型：初始、增加、修改
    private const int SyncTypeInit = 3;
    private const int SyncTypeAdd = 1;
    private const int SyncTypeModify = 2;

    // 弹药子类型
    private const int SubTypeClip = 28;

    /// <summary>
    /// Dialog name passed to DialogMgr.queueDialog whenever an add or modify sync shows the
    /// obtained-item popup.
    /// </summary>
    private const string GetItemDialogName = "GetItem";

    /// <summary>
    /// Reassigning the readonly field is allowed inside a static constructor. SetBuffer installs a
    /// ten-slot buffer so groupedItems[i] can be indexed at once, and each slot gets an empty list.
    /// </summary>
    static DepotManager()
    {
        groupedItems = new BetterList<BetterList<ItemData>>();
        groupedItems.SetBuffer(new BetterList<ItemData>[groupTypeCount]);
        for (int i = 0; i < groupTypeCount; i++)
        {
            groupedItems[i] = new BetterList<ItemData>();
        }
    }


    /// <summary>
    /// Returns 0 when the item is not held, otherwise subcount if it is positive and 1 if it is
    /// not. For example, subcount 25 gives 25, and a held item with subcount 0 counts as 1.
    /// </summary>
    public static int GetItemCount(int id)
    {
        Item item;
        if (packageItems.TryGetValue(id, out item))
        {
            return item.subcount > 0 ? item.subcount : 1;
        }
        return 0;
    }

	/// <summary> 物品唯一标识:{名称}{itemid} </summary>
	public static string getItemIdentifyName(ItemData item)
	{
		// Produces name followed by the id in braces; for example, name "Rifle" with id 12 gives
		// "Rifle{12}". This string identifies items in analytics calls.
		var str = new System.Text.StringBuilder(item.name);
		str.Append('{').Append(item.id).Append("}");
		return str.ToString();
	}
	/// <summary> 角色唯一标识:{名称}{itemid} </summary>
	public static string getRoleIdentifyName(Role item)
	{
		// Same name{id} layout as the item form, built from a role.
		var str = new System.Text.StringBuilder(item.name);
		str.Append('{').Append(item.id).Append("}");
		return str.ToString();
	}

    /// <summary> 配饰商店回包 </summary>
    public static void OnChipExchangeRes(bool suc)
    {
        // The exchange result is only forwarded when at least one listener is subscribed.
        if (OnChipExchangeFinished != null)
        {
            OnChipExchangeFinished(suc);
        }
    }
    /// <summary> 配饰商店事件 </summary>
    public static event Action<bool> OnChipExchangeFinished;


    /// <summary> 物品购买成功 </summary>
    public static event Action<int> onBuySuccess;


    /// <summary>
    /// Resets held items, versions, accessories and time gains, for example before a fresh login
    /// sync; groupedItems is left as is until the next init sync.
    /// </summary>
    public static void Initialize()
    {
        packageItems.Clear();
        itemVersion.Clear();
        decorations.Clear();
        itemTimes.Clear();
    }

// BEGIN 配饰		

    public readonly static Dictionary<int, int> itemTimes = new Dictionary<int, int>();

    /// <summary>
    /// Used by CalcNewTime to round time left up to whole days, and by GetLeftTimeStr to split
    /// seconds into days and hours.
    /// </summary>
    public const int SecondPerDay = 24 * 60 * 60;
    public const int SecondPerHour = 60 * 60;

    /// <summary> 配饰册初始信息(覆盖式) </summary>
    public static void Response(ScSubjoinList subjoins)
    {
        // The clear makes this message authoritative, so an actor missing from it ends up with no
        // accessories.
        decorations.Clear();
        foreach (var kv in subjoins.actorsubjoinmap)
        {
            SubJoinData subjoinData = null;
            decorations.TryGetValue(kv.Key, out subjoinData);
            if (subjoinData == null)
            {
                subjoinData = new SubJoinData();
                decorations.Add(kv.Key, subjoinData);
            }
            foreach (var subkv in kv.Value.subjoins)
            {
                // Slots whose accessory id is zero or less are skipped, so only filled slots enter
                // SubJoins.
                if (subkv.Value > 0)
                {
                    subjoinData.SubJoins.Add(subkv.Key, subkv.Value);
					subjoinData.MarkAsChanged();
                }
            }
        }
        // Suit info is refreshed only after every actor's slots are loaded.
        foreach (var subjoinData in decorations.Values)
        {
            subjoinData.RefreshSuitInfo();
        }
    }

    // 角色变更配饰的通知
    public static void Response(ScAttachSubjoin attach)
    {
        // Creates a record for an actor not seen before. A positive id fills the slot and a
        // non-positive id empties it. SubjoinAttached is raised in every case, even when nothing
        // changed.
        SubJoinData subjoinData = null;
        decorations.TryGetValue(attach.actor, out subjoinData);
        if (subjoinData == null)
        {
            subjoinData = new SubJoinData();
            decorations.Add(attach.actor, subjoinData);
        }
        if (attach.subjoinid > 0)
        {
            subjoinData.SubJoins[attach.pos] = attach.subjoinid;
            subjoinData.MarkAsChanged();
        }
        else if(subjoinData.SubJoins.ContainsKey(attach.pos))
        {
            subjoinData.SubJoins.Remove(attach.pos);
            subjoinData.MarkAsChanged();
        }
        if (SubjoinAttached != null)
        {
            SubjoinAttached(attach.pos, attach.subjoinid);
        }
    }
    // 配饰的挂载
    public static bool Attach(int actorid, int pos, int subjoinid, bool checkCount = true, bool notify = true)
    {
        // An id of -1 means detach, so it skips the owner and count checks and is sent straight
        // away.
        if (subjoinid != -1)
        {
            var data = GameData.instance.GetSubjoin(subjoinid);
            // An accessory bound to another actor (actorid not 0 and different) is refused, and
            // the message names that role.
            if (data.actorid != 0 && data.actorid != actorid)
            {
                Callboard.Show(594, CsRoleMgr.instance.GetRoleById(data.actorid).name);
                return false;
            }
            if (checkCount)
            {
                var subjoins = GetSubjoin(actorid);
                // Refuses a fifth slot: the actor already has four or more filled and pos is not
                // one of them. Re-filling an occupied slot passes.
                if (subjoins != null && subjoins.Count >= 4 && !subjoins.ContainsKey(pos))
                {
					if(notify)
					{
                    	Callboard.Show(806); //1个角色只能佩戴4个配饰
					}
                    return false;
                }
            }
        }
        // Returning true only means the request was sent; the confirmed state arrives later as
        // ScAttachSubjoin.
        GsServer.Instance.Send(new CsAttachSubjoin(pos, actorid, subjoinid));
        return true;
    }

    // 配饰的替换
    public static void  Attach(int actorid, int pos, int subjoinid, int replace)
    {
        // 当有替换的时候，不检查配饰上限
            if (Attach(actorid, pos, subjoinid, false)
			&& subjoinid > 0
			&& replace > 0
			&& replace != pos
			 )
        {
            // After the new accessory is sent without the count check, the replace slot is cleared
            // with -1. This does not happen when the attach was refused, the id is not positive,
            // replace is not positive or replace equals pos.
            GsServer.Instance.Send(new CsAttachSubjoin(replace, actorid, -1));
        }
    }

    /// <summary>
    /// Returns -1 when either the actor or the slot is unknown.
    /// </summary>
    public static int GetSubjoin(int actor, int pos)
    {
        SubJoinData data;
        if (decorations.TryGetValue(actor, out data))
        {
            int id;
            return data.SubJoins.TryGetValue(pos, out id) ? id : -1;
        }
        return -1;
    }

    /// <summary> 获取配饰卡的配饰信息(位置－配饰卡) </summary>
    public static Dictionary<int, int> GetSubjoin(int actor)
    {
        // Returns the actor's live dictionary, not a copy, so callers that edit it change
        // decorations directly. Returns null for unknown actors.
        SubJoinData data;
        return decorations.TryGetValue(actor, out data) ? data.SubJoins : null;
    }

    public static SubJoinData GetSubjoinData(int actor)
    {
        SubJoinData data;
        return decorations.TryGetValue(actor, out data) ? data : null;
    }

    public static bool HasSubjoinEffect(int actor)
    {
        var data = GetSubjoinData(actor);
        // True only when the actor has data and that data's SuitEffectInfo is non-null.
        return data != null && data.SuitEffectInfo != null;
    }

    public static bool IsSubjoinEquiped(int itemid)
    {
        // Linear scan of every slot of every actor; true as soon as any slot holds itemid.
        foreach (var actorsubjoin in decorations)
        {
            foreach (var subjoin in actorsubjoin.Value.SubJoins)
            {
                if (subjoin.Value == itemid)
                {
                    return true;
                }
            }
        }
        return false;
    }

// END 配饰

    public static void Response(ScPackageSync scPackageSync)
    {
        // The sync type decides how packageItems changes. After that the version map is rebuilt,
        // listeners are notified for adds, and fusion is attempted.
        LinkedList<Item> list = scPackageSync.itemlist;
        switch (scPackageSync.synctype)
        {
            // 初始，覆盖式
            case SyncTypeInit:
                // An init sync is a full replacement, so packageItems is cleared before it is
                // refilled.
                packageItems.Clear();
                SynPkgInitialize(list);
                break;
            // 背包物品增加
            case SyncTypeAdd:
                SynPkgAdd(list);
                break;
            // 背包物品修改
            case SyncTypeModify:
                SynPkgModify(list);
                break;
        }

        // 背包有变化，重新刷新武器模型版本信息
        itemVersion.Clear();
        // Rebuilds the version map from every held item that has a research part. This runs for
        // any sync type, including values the switch above ignores.
        foreach (var kv in packageItems)
        {
            Part part = ResearchData.GetPart(kv.Value.id);
            if (part != null)
            {
				itemVersion[part.modelType] = new ItemIdVersion()
				{
					version = part.version,
					id = kv.Key
				};
            }
        }

        // 背包物品增加
        if (scPackageSync.synctype == SyncTypeAdd)
        {
            if (onPackageAdded != null)
            {
                onPackageAdded(list);
            }
        }

        // An init sync tries every fusion GameData knows. An add or modify sync only tries the
        // item ids carried in this message.
        switch (scPackageSync.synctype)
        {
            case SyncTypeInit:
                Strengthener.TryFusion(GameData.instance.fusions.Keys);
                break;
            case SyncTypeAdd:
            case SyncTypeModify:
                var itemids = new LinkedList<int>();
                foreach (var item in list)
                {
                    itemids.AddLast(item.id);
                }
                Strengthener.TryFusion(itemids); // 合成逻辑
                break;
        }
    }


    // 按物品类型分组背包
    private static void SynPkgInitialize(IEnumerable<Item> pkgItems)
    {
        // Clears each group list first, then stores every item. Items with no definition or no
        // equip group still go into packageItems but into no group.
        GameData gameData = GameData.instance;
        foreach (BetterList<ItemData> list in groupedItems)
        {
            list.Clear();
        }
        foreach (Item item in pkgItems)
        {
            ItemData item2 = gameData.getItem(item.id);
            packageItems[item.id] = item; // 设置武器装备的数据	
            EquipGroup equipGroup = item2 != null ? gameData.getEquipGroup(item2.subType) : null;
            if (equipGroup == null)
            {
                continue;
            }
            groupedItems[equipGroup.group].Add(item2);
        }
    }

    private static void SynPkgAdd(LinkedList<Item> pkgItems)
    {
        GameData gameData = GameData.instance;
		// Checked once for the whole batch: while the bullet purchase dialog is open, no popups
		// are queued for the added items.
		var purchasing = DialogMgr.currentDialog != null && DialogMgr.currentDialog.name.Equals("BulletPurchase");
        foreach (Item item in pkgItems)
        {
            ItemData item2 = gameData.getItem(item.id);
            // Must run before packageItems is overwritten, because DoNewTime compares against the
            // previously held desttime.
            DoNewTime(item, item2);
            packageItems[item.id] = item; // 设置武器装备的数据
            EquipGroup equipGroup = gameData.getEquipGroup(item2.subType);
            if (equipGroup != null)
            {
                groupedItems[equipGroup.group].Add(item2);
            }
            else if (item2.subType != SubTypeClip)
            {
                // Items outside every equip group stop here, unless their subtype is SubTypeClip,
                // which still goes on to the popup check.
                continue; // 也不是弹药则不提示
            }
            // The popup needs: no purchase dialog, item not equipped, no gacha request and no
            // advance roll. If the tutorial wizard is showing, board message 4 is shown instead of
            // the dialog.
            if (!purchasing && !EquipManager.isEquiped(item.id) && !ActivityManager.GachaRequesting && !Strengthener.AdvanceRolling)
            {
                //提示获取物品弹框
                if (GreenHandWizzard.instance == null || !GreenHandWizzard.instance.isShow())
                {
                    GetItemDialog gid = (GetItemDialog)DialogMgr.queueDialog(GetItemDialogName, false);
                    if (gid != null)
                    {
                        gid.SetData(new KeyValuePair<int, int>(item.id, item.subcount));
                    }
                }
                else
                {
                    Callboard.Show(4);
                }
            }
        }
        // 背包增加物品
        if (onPackageChanged != null)
        {
            // Listeners receive the whole batch together with the add sync type.
            onPackageChanged(pkgItems, SyncTypeAdd);
        }
    }

    private static void SynPkgModify(LinkedList<Item> pkgItems)
    {
        // Only items already held get the time-gain update and the popup check. New ids are just
        // stored, and then they trigger the time prompt because local is null.
        foreach (Item item in pkgItems)
        {
            Item local;
            if (packageItems.TryGetValue(item.id, out local))
            {
                ItemData item2 = GameData.instance.getItem(local.id);
                if (item2 == null)
                {
                    continue;
                }
                DoNewTime(item, item2);
                //提示获取物品弹框条件：数量增加或为限时物品，且未装备
                if (local.subcount < item.subcount || item2.maxTime>0)
                {
					var purchasing = DialogMgr.currentDialog != null && DialogMgr.currentDialog.name.Equals("BulletPurchase");

					if(!purchasing && !EquipManager.isEquiped(item.id) && !IsSubjoinEquiped(item.id) &&
					   (GreenHandWizzard.instance != null && !GreenHandWizzard.instance.isShow()) &&
					   !ActivityManager.GachaRequesting && !ActivityManager.AdvanceRolling
					  )
					{
						GetItemDialog gid = (GetItemDialog)DialogMgr.queueDialog(GetItemDialogName, false);
						if(gid != null)
						{
							// The popup shows the increase; for example, 10 held and 25 synced
							// gives 15.
							int addNum = item.subcount - local.subcount;
							gid.SetData(new KeyValuePair<int,int>(item.id, addNum));
						}
					}
                }
            }
            // Stored unconditionally, so later lookups see the server's values.
            packageItems[item.id] = item;

            // Prompts for items that are new or whose expiry moved; PromopItemTime itself only
            // speaks for timed items.
            if (local == null || local.desttime != item.desttime)
            {
                PromopItemTime(item);
            }
        }

        // 背包修改物品
        if (onPackageChanged != null)
        {
            onPackageChanged(pkgItems, SyncTypeModify);
        }
    }

    // 处理提示消息
    private static void PromopItemTime(Item item, bool force = false)
    {
        // Suppressed during an activity roll unless forced, and always suppressed while a gacha
        // request is pending.
        if (!force && ActivityManager.Rolling)
        {
            return;
        }
        if (ActivityManager.GachaRequesting)
        {
            return;
        }
        var data = GameData.instance.getItem(item.id);
        if(data != null)
        {
            if (data.maxTime > 0)
            {
                var leftTime = ActivityManager.FormatLeftTime(item.desttime);
                Callboard.Show(448, GameData.ItemName(data, false), leftTime);
            }
        }
    }

    /// <summary>
    /// Expiry messages are only for timed items whose equip position Judger treats as armor.
    /// </summary>
    private static void PromopItemExpire(int itemid)
    {
        var data = GameData.instance.getItem(itemid);
        if (data != null)
        {
            if (data.maxTime > 0 && Judger.IsArmor(data.equipPos))
            {
                var name = GameData.ItemName(data, false);
                Callboard.Show(496, name);
            }
        }
    }


    /// <summary>
    /// Only for timed items. If the item was already held, the stored value is the change in
    /// desttime (for example, 86400 when one day was added). Otherwise CalcNewTime rounds the time
    /// left up to whole days. Callers must invoke it before updating packageItems.
    /// </summary>
    private static void DoNewTime(Item item, ItemData itemdata)
    {
        if (itemdata.maxTime > 0)
        {
            Item local;
            packageItems.TryGetValue(item.id, out local);
            itemTimes[item.id] = local != null ? item.desttime - local.desttime : CalcNewTime(item.desttime);
        }
    }

    private static int CalcNewTime(int desttime)
    {
        System.DateTime destdate = CalendarUtil.timeToServer(desttime);
        System.DateTime now = System.DateTime.Now;
        // Rounds the time left up to whole days, in seconds. For example, 1.2 days left gives 2 ×
        // 86400 = 172800. An expiry already past gives zero or less.
        return Mathf.CeilToInt((float)(destdate - now).TotalSeconds / SecondPerDay) * SecondPerDay;
    }

    /// <summary>
    /// Returns the stored time gain in seconds, or 0 when none was recorded.
    /// </summary>
    public static int GetNewTime(int itemid)
    {
        int days;
        return itemTimes.TryGetValue(itemid, out days) ? days : 0;
    }

    // 试用已过时间提示
    public static void PromopItemTime(int itemid)
    {
        // The public overload forces the prompt past the roll check, and only does so for items
        // still held.
        Item item = GetDynamic(itemid);
        if (item != null)
        {
            PromopItemTime(item, true);
        }
    }

    public static void Response(ScPackageRemove scPackageRemove)
    {
        LinkedList<int> list = scPackageRemove.itemlist;
        foreach (int id in list)
        {
            packageItems.Remove(id);
            // Runs after the removal, using only the static definition, so expired timed armor is
            // still reported.
            PromopItemExpire(id);
        }
        GameData gameData = GameData.instance;
        // A second pass over the same ids removes each definition from its equip group list. Items
        // without a group are skipped.
        foreach (int id in scPackageRemove.itemlist)
        {
            ItemData item = gameData.getItem(id);
            EquipGroup equipGroup = gameData.getEquipGroup(item.subType);
            if (equipGroup == null)
            {
                continue;
            }
            groupedItems[equipGroup.group].Remove(item);
        }
        // 背包减少了物品，重新刷新武器模型版本信息
        itemVersion.Clear();
        // Removals can drop the only item of a model type, so the version map is rebuilt from the
        // remaining items.
        foreach (KeyValuePair<int, Item> kv in packageItems)
        {
            Part part = ResearchData.GetPart(kv.Value.id);
            if (part != null)
            {
				itemVersion[part.modelType] = new ItemIdVersion()
				{
					version = part.version,
					id = kv.Key
				};
            }
        }
        // 背包减少物品
        if (onPackageRemoved != null)
        {
            onPackageRemoved(scPackageRemove.itemlist);
        }
    }

    // 添加了新的一级进化的物品迭代信息
    public static int AddItemVersion(int gunid)
    {
        // Overwrites the model type's entry with gunid, whatever version was there, and returns
        // the new version. It expects ResearchData.GetPart to find a part for gunid.
        Part part = ResearchData.GetPart(gunid);
        itemVersion[part.modelType] = new ItemIdVersion()
        {
            version = part.version,
            id = gunid
        };

        return part.version;
    }

    public static void Response(ScBuyRet result)
    {
        // A retcode of 0 is success; any other code shows message 5 and nothing else.
        if (result.retcode == 0)
        {
            Callboard.Show(4);
            if (onBuySuccess != null)
            {
                onBuySuccess(result.id);
            }
			//购买弹药或确认购买后直接关闭购买窗口
			if(DialogMgr.currentDialog!=null){
				// Only these two dialogs are closed after a purchase; any other open dialog stays.
				if(DialogMgr.currentDialog.name.Equals("BulletPurchase") || DialogMgr.currentDialog.name.Equals("ConfirmBuy")){
					DialogMgr.Hide(DialogMgr.currentDialog);
				}
			}
            // result.id is a shop entry id, which resolves to the item definition through
            // shop.itemId.
            Shop shop = GameData.instance.getShop(result.id);
            ItemData item = GameData.instance.getItem(shop.itemId);
            string itemIdentify = getItemIdentifyName(item);
            // TD
            if (shop.gem > 0)
            {
                // Reports the price per unit. For example, 100 gems for 20 units is reported as 20
                // units at 5. A subCount of 0 counts as one unit at the full price.
                int adjustedNum = shop.subCount > 0 ? shop.subCount : 1;
                TDGAItem.OnPurchase(itemIdentify, adjustedNum, (float)shop.gem / (float)adjustedNum);
            }
            // AD打点： 
            string gaevName = "buyItem";
            // gaev键值对。
			var map = new Dictionary<string,object>();
			// The analytics values are sent as strings; the bloodGem key carries result.honor.
			map.Add("bloodGem",result.honor.ToString());
			map.Add(NameGold,result.gold.ToString());
			map.Add("id",shop.itemId.ToString());
			map.Add("gem",result.gem.ToString());
            TalkingDataGA.OnEvent(gaevName, map);
            IDK.onGetItem(UserManager.GetUserId(), result.id, itemIdentify);
        }
        else
        {
            Callboard.Show(5);
        }
    }

    public static void SetActiveEquip(int tab, int position, int weaponid)
    {
        GsServer.Instance.Send(new CsEquip(tab, position, weaponid));
    }


    /// <summary>
    /// Always requests a quantity of 1 for the given shop entry.
    /// </summary>
    public static void SendBuy(int shopid)
    {
        GsServer.Instance.Send(new CsBuy(shopid, 1));
    }

    /// <summary> 按照类型返回物品列表 </summary>
    public static BetterList<ItemData> GetGroupItems(int group)
    {
        // The group index is not range-checked here; it must be below groupTypeCount.
        return groupedItems[group];
    }

    /// <summary>
    /// Returns null when the item is not held.
    /// </summary>
    public static Item GetDynamic(int itemid)
    {
        Item item;
        packageItems.TryGetValue(itemid, out item);
        return item;
    }

    public static Dictionary<int, Item> PackageItems
    {
        get
        {
            return packageItems;
        }
    }

    /// <summary>
    /// Restores the held item's duration to the definition's full durability. Nothing happens if
    /// the item is not held.
    /// </summary>
    public static void OnItemRepair(int itemid)
    {
        Item item;
        if (packageItems.TryGetValue(itemid, out item))
        {
            item.duration = GameData.instance.getItem(itemid).durability;
        }
    }

    /// <summary> 取得指定类型的物品最高迭代版本 </summary>
    public static int GetCurrentVersion(int modelType)
    {
		// Returns -1 when no held item has a research part of this model type.
		ItemIdVersion info;
        if (itemVersion.TryGetValue(modelType, out info))
        {
            return info.version;
        }
        return -1;
    }

    /// <summary> 取得指定类型的物品最高迭代版本和id </summary>
    public static ItemIdVersion GetVersion(int modelType)
    {
		ItemIdVersion info;
        if (itemVersion.TryGetValue(modelType, out info))
        {
            return info;
        }
        return null;
    }

    public static bool Contains(int itemid)
    {
        ItemData item = GameData.instance.getItem(itemid);
        // True if the item is held, or if any tracked item shares its model type. So holding
        // another version of the same model counts as containing it.
        return packageItems.ContainsKey(itemid) || itemVersion.ContainsKey(item.modelType);
    }

    public static bool Contains(IList<int> items)
    {
        // True on the first id that Contains accepts; an empty list gives false.
        foreach (var itemid in items)
        {
            if (Contains(itemid))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// From one full day up, shows days rounded up unless the fraction is under 0.1. For example,
    /// 90000 s (1.04 days) shows 1 and 100000 s (1.16 days) shows 2. Below that it shows whole
    /// hours rounded down, and below one hour a fixed text.
    /// </summary>
    public static string GetLeftTimeStr(int seconds)
    {
        float day = (float)seconds / SecondPerDay;
        if ((int)day > 0)
        {
            return TextPool.Get(159, (int)(day + 0.9f));
        }

        int hour = seconds / SecondPerHour;
        if (hour > 0)
        {
            return TextPool.Get(160, hour);
        }

        return TextPool.Get(161);
    }


    /// <summary>根据物品的耐久属性以及当前值，计算进度条的展示百分比</summary>
    /// <returns>The displayed duration value.</returns>
    /// <param name="duration">Duration.</param>
    /// <param name="itemDuration">Item duration.</param>
    public static float GetDisplayedDurationValue(int duration, int itemDuration)
    {
        if (itemDuration <= 0)
            return 1.0f;
        if (duration <= 0)
            return 0;
        // Rounds duration up to the next multiple of 100 before dividing. For example, 250 out of
        // 1000 shows 0.3. A non-positive maximum shows full and a non-positive duration shows
        // empty.
        return (100 * ((duration + 99) / 100)) / ((float)itemDuration);
    }

    public static int GunCount
    {
        get
        {
            int count = 0;
            foreach (var kv in packageItems)
            {
				// Counts held items that have a research part and a conventional equip position.
				ItemData item = GameData.instance.getItem(kv.Key);
				if(item != null && ResearchData.GetPart(item.id) != null && Judger.IsConventional(item.equipPos))
				{
					++count;
				}
            }
            return count;
        }
    }

    public static int GunEnhanceCount
    {
        get
        {
            int count = 0;
            // Sums the enhancement value over each model type currently tracked in itemVersion.
            foreach (var kv in itemVersion)
            {
                count += GetEnhanceCount(kv.Key, kv.Value);
            }
            return count;
        }
    }
    /// <summary>
    /// Only set from the server's research point message.
    /// </summary>
    public static int ResearchCount { get; private set; }
    public static void Response(ScResearchPoint research)
    {
        ResearchCount = research.point;
    }

    /// <summary>
    /// Legend items use the accumulated research price up to their version. Others use version × 8
    /// plus the gun's progress; for example, version 3 with progress 5 gives 29.
    /// </summary>
    private static int GetEnhanceCount(int type, ItemIdVersion info)
    {
        int money = 0;
        if (ResearchData.IsLegend(info.id))
        {
            money += ResearchData.AccumulatePrice(type, info.version);
        }
        else
        {
            money += info.version * 8;
            money += Strengthener.GetGunProgress(info.id);
        }
        return money;
    }


}
