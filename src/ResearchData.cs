/*
 * Static index over researcher and part configs, filled once by the static constructor. Every part
 * is stored by id. Parts that also have a GameData item are grouped by modelType in config order,
 * and for each group the table keeps the evolution part and the highest non-evolution version. The
 * queries read these tables to map versions to ids, sum prices across versions and build icon
 * paths.
 */
using System.Collections.Generic;
using com.syvanex.data;

public static class ResearchData {
    /** 二级战舰 */
    public const int DEFUALT_RESEARCH_GID = 1;

    private const string UI_ITEM_PATH = "UI/Images/Icon/Parts";

    private readonly static Dictionary<int, Researcher> researchers = new Dictionary<int, Researcher>();
    private readonly static Dictionary<int, Part> parts = new Dictionary<int, Part>();
    private readonly static Dictionary<int, BetterList<int>> partGroups = new Dictionary<int, BetterList<int>>();// modelType -> parts
    private readonly static Dictionary<int, Part> evolutions = new Dictionary<int, Part>();
    private readonly static Dictionary<int, int> maxVersion = new Dictionary<int, int>(); // modelType -> maxVersion

    static ResearchData() {
        ResearcherMgr researcherMgr = Config.getCfgData<ResearcherMgr>();
        foreach (Researcher item in researcherMgr.Researcher) {
            // A later researcher with the same researchLevel overwrites an earlier one.
            researchers[item.researchLevel] = item;
        }

        PartsMgr partMgr = Config.getCfgData<PartsMgr>();
        foreach (Part item in partMgr.Parts) {
            parts[item.id] = item;
            // Parts without a matching item can still be found with GetPart, but they are left out
            // of groups, maxVersion and evolutions.
            if (GameData.instance.getItem(item.id) == null) {
                continue;
            }
            BetterList<int> group;
            if (!partGroups.TryGetValue(item.modelType, out group)) {
                group = new BetterList<int>();
                partGroups[item.modelType] = group;
            }
            group.Add(item.id);
            if (item.evolution > 0) {
                // Only the last evolution part per modelType is kept, and evolution parts never
                // count toward maxVersion.
                evolutions[item.modelType] = item;
            } else if (!maxVersion.ContainsKey(item.modelType) || maxVersion[item.modelType] < item.version) {
                maxVersion[item.modelType] = item.version;
            }
        }
    }

    // 传说
    public static bool IsLegend(Item item) {
        return item.rarity == 1;
    }

    // 骑士
    public static bool IsKnight(Item item) {
        return item.rarity == 2;
    }

    // 传说
    public static bool IsLegend(int itemid) {
        var item = GameData.instance.getItem(itemid);
        return item != null && IsLegend(item);
    }

    public static bool CostLegendCard(Part part) {
        return part != null && part.type == 1;
    }

    /*检测是否有拥有的传说战舰 */
    public static bool HasLegend() {
        foreach (int item in GameData.instance.LegendModelType) {
            // A current version above -1 is taken to mean the model is owned.
            if (DepotManager.GetCurrentVersion(item) > -1) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Sums the price of every grouped part whose version is at or below the given one. Example:
    /// versions 0, 1 and 2 priced 10, 20 and 30 with version 1 give 30. GetGroup throws for an
    /// unknown modelType before the null check is reached.
    /// </summary>
    public static int AccumulatePrice(int modeType, int version) {
        int result = 0;
        var group = GetGroup(modeType);
        if (group != null && group.size > 0) {
            foreach (int part in group) {
                Part item = GetPart(part);
                if (item != null && item.version <= version) {
                    result += item.price;
                }
            }
        }
        return result;
    }

    public static Researcher GetResearcher(int level) {
        // The indexer throws KeyNotFoundException for a level that is not configured.
        return researchers[level];
    }

    public static Part GetPart(int pid) {
        Part part;
        parts.TryGetValue(pid, out part);
        return part;
    }

    public static Part GetPrevious(int partid) {
        Part cur = GetPart(partid);
        BetterList<int> group;
        if (cur != null && cur.version > 0 && partGroups.TryGetValue(cur.modelType, out group)) {
            // Treats group position as version number, so the group must hold versions 0, 1, 2 and
            // so on in order; a part at version 3 reads group[2]. Version 0 returns null.
            int prev = group[cur.version - 1];
            return GetPart(prev);
        }
        return null;
    }

    public static BetterList<int> GetGroup(int modeType) {
        return partGroups[modeType];
    }

    public static int GetPrototype(int modelType) {
        BetterList<int> group;
        if (partGroups.TryGetValue(modelType, out group)) {
            // The first grouped part in config order; -1 when the modelType has no group.
            return group[0];
        }
        return -1;
    }

    //所有数据中的最大版本
    public static int GetMaxVersion(int modelType) {
        int version = -1;
        return maxVersion.TryGetValue(modelType, out version) ? version : -1;
    }


    public static Part GetEvolution(int modelType) {
        Part evo;
        return evolutions.TryGetValue(modelType, out evo) ? evo : null;
    }

    public static bool IsMaxVersion(int modelType, int version) {
        // For a modelType with no recorded version, GetMaxVersion gives -1, so any version of -1
        // or more counts as max.
        return GetMaxVersion(modelType) <= version;
    }

    /** 根据版本号获取相对应的ID */
    public static int GetPIDByVersion(int modelType, int version) {
        // Throws for an unknown modelType; otherwise does a linear scan and returns -1 when no
        // part has that version.
        var group = partGroups[modelType];
        foreach (int pid in group) {
            var part = GetPart(pid);
            if (part.version == version) {
                return pid;
            }
        }
        return -1;
    }

    public static Dictionary<int, BetterList<int>> PartGroups {
        // Exposes the live dictionary, so changes made by callers affect every lookup above.
        get { return partGroups; }
    }

    public static string GetIconPath(Part part) {
        var item = GameData.instance.getItem(part.id);
        // Produces "UI/Images/Icon/Parts/" followed by the item's sprite name.
        return string.Format("{0}/{1}", UI_ITEM_PATH, item.spriteName);
    }
}
