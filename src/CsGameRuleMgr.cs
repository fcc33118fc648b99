/*
 * Loads the game's rule tables (maps, modes, rewards, rules, special rules, member limits, mode
 * families and map audio) through Config.getCfgData into static lookup collections the first time
 * the singleton is requested, and every later call only reads them. Rules are grouped by their
 * reward's gameType, and rules of gameType 0 also build per-mode map lists that drive
 * next/previous map cycling. ComboKillSocre turns one reward row into a score lookup by kill
 * streak.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.data;

public class CsGameRuleMgr
{
    #region 私有成员
    private CsGameRuleMgr()
    {
        MapMgr mapMgr = Config.getCfgData<MapMgr>();
        foreach (var m in mapMgr.Map)
        {
            maps[m.id] = m;
            // Status 0 and 1 maps go into the general id list and status 2 maps into the pool
            // RandomRangeMap draws from; a map with any other status can only be fetched by id.
            if (m.status == 0 || m.status == 1) mapIds.AddLast(m.id);
            else if (m.status == 2) rangeMaps.Add(m.id);
        }
      
        GameModeMgr modeMgr = Config.getCfgData<GameModeMgr>();
        foreach (var gameMode in modeMgr.GameMode)
        {
            modes[gameMode.id] = gameMode;
            nameMapModes[gameMode.name] = gameMode;
            // Any positive autoFire value marks the mode for CanAutoFire.
            if (gameMode.autoFire > 0) { modes_auto_fire.Add(gameMode.id); }
        }
        GameRewardMgr rewardMgr = Config.getCfgData<GameRewardMgr>();
        foreach (var reward in rewardMgr.GameReward)
        {
            // Dictionary.Add throws on a repeated gameId, whereas maps and modes above use the
            // indexer, so a later duplicate silently replaces the earlier one.
            rewards.Add(reward.gameId, reward);
            comboKills.Add(reward.gameId, new ComboKillSocre(reward));
        }
        GameRuleMgr ruleMgr = Config.getCfgData<GameRuleMgr>();
        foreach (var rule in ruleMgr.GameRule)
        {
            rules.Add(rule.id, rule);
            // The rule's first condition replaces the field default (6 or 7), because field
            // initializers run before this constructor body; if several rules have mode 13 or 17,
            // the last one read wins, and such a rule needs at least one condition.
            if (rule.gameMode == 13) { GlassLimitId = rule.condition[0]; }
            else if (rule.gameMode == 17) { WeightLossLimitId = rule.condition[0]; }
            Map map;
            if (!maps.TryGetValue(rule.mapId, out map))
            {
            }
            GameMode mode;
            if (!modes.TryGetValue(rule.gameMode, out mode))
            {
            }

            // Rewards must already be loaded at this point; the rule id is used as the reward key,
            // and getReward falls back to some other reward when there is no match, so crew is
            // null only when the reward table is empty.
            GameReward crew = getReward(rule.id);
            LinkedList<GameRule> typeRules;
            if (!type2rules.TryGetValue(crew.gameType, out typeRules))
            {
                type2rules[crew.gameType] = typeRules = new LinkedList<GameRule>();
            }
            typeRules.AddLast(rule);

            // Only gameType 0 rules add to the mode-to-map lists and to AvailSpecials.
            if (crew.gameType == 0)
            {
                LinkedList<int> mapIds;
                if (!modeMapIds.TryGetValue(rule.gameMode, out mapIds))
                {
                    mapIds = new LinkedList<int>();
                    modeMapIds.Add(rule.gameMode, mapIds);
                }
                // The linear Find keeps each mode's map list free of duplicates and in first-seen
                // order, which is the order GetNextMapId and GetPrevMapId walk.
                if (mapIds.Find(rule.mapId) == null)
                {
                    mapIds.AddLast(rule.mapId);
                }
                for (int i = 0; i < rule.condition.Count; i++)
                {
                    // Only positive condition values are collected, so zero or negative conditions
                    // are not treated as specials.
                    if (rule.condition[i] > 0) AvailSpecials.Add(rule.condition[i]);
                }
            }
        }
        SpecialRuleMgr specialMgr = Config.getCfgData<SpecialRuleMgr>();
        foreach (var rule in specialMgr.SpecialRule)
        {
            specialRules.Add(rule.id, rule);
        }
        MemberLimitMgr limitMagr = Config.getCfgData<MemberLimitMgr>();
        foreach (var limit in limitMagr.MemberLimit)
        {
            playerLimits[limit.id] = limit;
            nameMapLimits[limit.name] = limit;
        }
        GameModeFamilyMgr familyMgr = Config.getCfgData<GameModeFamilyMgr>();
        foreach (var family in familyMgr.GameModeFamily)
        {
            modeFamilies.Add(family.id, family);
            // A family is offline-capable if it lists at least one offline mode or offline
            // special.
            if (family.mode_offline.Count > 0 || family.special_offline.Count > 0)
            {
                offlineFamilies.AddLast(family);
            }
        }
        var mapAudioMgr = Config.getCfgData<MapAudioMgr>();
        var mapAudios = mapAudioMgr.MapAudio;
        foreach (var mapAudio in mapAudios)
        {
            CsGameRuleMgr.mapAudios.Add(mapAudio.id, mapAudio);
        }
        // Mode 19 is the only entry ever added, so CanLocating is true for that mode alone.
        modes_locating.Add(19);
    }
    #endregion

    #region Fields

    private const string UI_MAP_PATH = "UI/Images/MiniMap";
    private static readonly Dictionary<int, GameRule> rules = new Dictionary<int, GameRule>();
    private static readonly Dictionary<int, SpecialRule> specialRules = new Dictionary<int, SpecialRule>();

    private static readonly Dictionary<int, Map> maps = new Dictionary<int, Map>();

    private static readonly LinkedList<int> mapIds = new LinkedList<int>();

    private static readonly List<int> rangeMaps = new List<int>();
    private static readonly Dictionary<int, MapAudio> mapAudios = new Dictionary<int, MapAudio>();


    private static readonly Dictionary<int, GameMode> modes = new Dictionary<int, GameMode>();

    private static readonly Dictionary<string, GameMode> nameMapModes = new Dictionary<string, GameMode>();

    private static readonly Dictionary<int, MemberLimit> playerLimits = new Dictionary<int, MemberLimit>();

    private static readonly Dictionary<string, MemberLimit> nameMapLimits = new Dictionary<string, MemberLimit>();

    private static readonly Dictionary<int, GameReward> rewards = new Dictionary<int, GameReward>();

    private static readonly Dictionary<int, ComboKillSocre> comboKills = new Dictionary<int, ComboKillSocre>();

    private static readonly Dictionary<int, GameModeFamily> modeFamilies = new Dictionary<int, GameModeFamily>();

    private static readonly LinkedList<GameModeFamily> offlineFamilies = new LinkedList<GameModeFamily>();

    private static readonly HashSet<int> modes_auto_fire = new HashSet<int>();

    private static readonly HashSet<int> modes_locating = new HashSet<int>();

    private static readonly Dictionary<int, LinkedList<int>> modeMapIds = new Dictionary<int, LinkedList<int>>();

    private static readonly Dictionary<int, LinkedList<GameRule>> type2rules =
        new Dictionary<int, LinkedList<GameRule>>();

    private static readonly HashSet<int> AvailSpecials = new HashSet<int>();

    #endregion

    #region Properties

    private static CsGameRuleMgr mInstance;

    public static CsGameRuleMgr instance
    {
        get
        {
            // The first access runs the constructor that fills all the static tables, and later
            // accesses reuse that object.
            return mInstance ?? (mInstance = new CsGameRuleMgr());
        }
    }

    /// <summary>
    /// Returns the live dictionary rather than a copy, so a caller that changes it changes the
    /// lookups for every user.
    /// </summary>
    public Dictionary<int, GameRule> AllRules
    {
        get
        {
            return rules;
        }
    }

    public Dictionary<int, GameModeFamily> Families
    {
        get
        {
            return modeFamilies;
        }
    }

    public LinkedList<GameModeFamily> OfflineFamilies
    {
        get
        {
            return offlineFamilies;
        }
    }

    #endregion

    #region Methods
    /// <summary>
    /// Defaults that are used only when no rule with game mode 13 or 17 exists in the config.
    /// </summary>
    public int GlassLimitId = 6;
    public int WeightLossLimitId = 7;

    /// <summary>
    /// Unknown ids are logged and return null instead of throwing.
    /// </summary>
    public GameRule getRule(int id)
    {
        GameRule rule;
        if (rules.TryGetValue(id, out rule))
        {
            return rule;
        }
        Debug.Log("doesnot contains the  level" + id);
        return null;
    }

    public SpecialRule GetSpecialRule(int id)
    {
        SpecialRule rule;
        return specialRules.TryGetValue(id, out rule) ? rule : null;
    }

    /// <summary>
    /// An exact mode match on the map returns at once; otherwise the first rule on that map in
    /// enumeration order is kept, and -1 means the map has no rule. For example, if map 5 has rule
    /// 10 (mode 2) and rule 11 (mode 3), a request for mode 3 gives 11, and a request for mode 4
    /// gives whichever of the two is enumerated first.
    /// </summary>
    public int GetGameRuleIdByMap(int mapid, int firstChoiseMode)
    {
        int ruleId = -1;

        foreach (var rule in rules.Values)
        {
            if (rule.mapId == mapid)
            {
                if (rule.gameMode == firstChoiseMode)
                {
                    return rule.id;
                }

                if (ruleId == -1)
                {
                    ruleId = rule.id;
                }
            }
        }

        return ruleId;
    }

    /// <summary>
    /// check wether or not the rule surpported
    /// </summary>
    public bool isGameRuleSurpported(int mapid, int firstChoiseMode)
    {
        // Runs a linear scan over every rule, using the same test as GetSurpported but returning
        // only a flag.
        foreach (var rule in rules.Values)
        {
            if (rule.mapId == mapid && rule.gameMode == firstChoiseMode)
            {
                return true;
            }
        }

        return false;
    }

    public GameRule GetSurpported(int mapid, int firstChoiseMode)
    {
        foreach (GameRule rule in rules.Values)
        {
            if (rule.mapId == mapid && rule.gameMode == firstChoiseMode)
            {
                return rule;
            }
        }

        return null;
    }

    /// <summary>
    /// The indexer throws KeyNotFoundException for an unknown id, unlike getMap, which returns
    /// null; the string overload behaves the same way.
    /// </summary>
    public GameMode getMode(int id)
    {
        return modes[id];
    }

    public GameMode getMode(string modeName)
    {
        return nameMapModes[modeName];
    }

    public Map getMap(int id)
    {
        Map map;
        return maps.TryGetValue(id, out map) ? map : null;
    }

    /// <summary>
    /// The integer form of Random.Range excludes its upper bound, so the index stays within
    /// 0..Count-1; with no status 2 maps the list access throws ArgumentOutOfRangeException.
    /// </summary>
    public int RandomRangeMap()
    {
        return rangeMaps[UnityEngine.Random.Range(0, rangeMaps.Count)];
    }

    #region 角色

    /// <summary>
    /// Matches on the limit value, not on the id key, and returns the first entry whose value
    /// matches.
    /// </summary>
    public MemberLimit GetMemberLimit(int limit)
    {
        foreach (var entry in playerLimits)
        {
            if (entry.Value.limit == limit)
            {
                return entry.Value;
            }
        }

        return null;
    }

    #endregion

    #region icon
    public string GetIconPath(int id)
    {
        Map map = getMap(id);
        // A map whose resource is "m1" gives "UI/Images/MiniMap/m1"; an unknown id gives null
        // instead of a path.
        return map != null ? string.Format("{0}/{1}", UI_MAP_PATH, map.resource) : null;
    }

    public string GetIconPath(Map map)
    {
        return string.Format("{0}/{1}", UI_MAP_PATH, map.resource);
    }

    public string GetSpecialIconPath(SpecialRule rule)
    {
        return string.Format("{0}/{1}", UI_MAP_PATH, rule.icon);
    }

    public string GetModeIconPath(GameMode mode)
    {
        return string.Format("{0}/{1}", UI_MAP_PATH, mode.icon);
    }

    #endregion

    #region 地图
    /// <summary>
    /// When the id has no reward, this returns the first reward the dictionary enumerates as a
    /// fallback, and it returns null only when the table is empty.
    /// </summary>
    public GameReward getReward(int id)
    {
        GameReward reward;
        if (rewards.TryGetValue(id, out reward))
        {
            return reward;
        }

        foreach (var entry in rewards)
        {
            return entry.Value;
        }

        return null;
    }

    public MapAudio GetMapAudio(int id)
    {
        MapAudio ret;
        return mapAudios.TryGetValue(id, out ret) ? ret : null;
    }

    public ComboKillSocre GetComboKill(int id)
    {
        ComboKillSocre score;
        return comboKills.TryGetValue(id, out score) ? score : null;
    }

    public LinkedList<int> GetMapIds(int mode)
    {
        LinkedList<int> ids;
        return modeMapIds.TryGetValue(mode, out ids) ? ids : null;
    }

    /// <summary>
    /// Wraps around the mode's map list. With the list [3, 5, 8], map 5 gives 8 and map 8 gives 3;
    /// a map not in the list gives 3, and a mode with no list gives -1.
    /// </summary>
    public int GetNextMapId(int mapid, int mode)
    {
        LinkedList<int> ids = GetMapIds(mode);
        if (ids == null || ids.Count < 1) return -1;
        LinkedListNode<int> node = ids.Find(mapid);
        if (node == null) return ids.First.Value;
        return node == ids.Last ? ids.First.Value : node.Next.Value;
    }

    /// <summary>
    /// The mirror of GetNextMapId: with [3, 5, 8], map 3 wraps to 8 and map 8 gives 5; an unknown
    /// map still returns the first id, not the last.
    /// </summary>
    public int GetPrevMapId(int mapid, int mode)
    {
        LinkedList<int> ids = GetMapIds(mode);
        if (ids == null || ids.Count < 1) return -1;
        LinkedListNode<int> node = ids.Find(mapid);
        if (node == null) return ids.First.Value;
        return node == ids.First ? ids.Last.Value : node.Previous.Value;
    }
    #endregion

    #region Limit
    /// <summary>
    /// Both overloads use the indexer, so an unknown id or name throws KeyNotFoundException.
    /// </summary>
    public MemberLimit getLimit(int id)
    {
        return playerLimits[id];
    }

    public MemberLimit getLimit(string limit)
    {
        return nameMapLimits[limit];
    }

    #endregion

    public Dictionary<string, GameMode> GetGameModesByNameMap()
    {
        return nameMapModes;
    }

    public Dictionary<string, MemberLimit> GetLimitByNameMap()
    {
        return nameMapLimits;
    }

    public GameRule getDefault()
    {
        // Requires a rule whose id is 0; otherwise the indexer throws.
        return rules[0];
    }

    public bool CanAutoFire(int mode)
    {
        return modes_auto_fire.Contains(mode);
    }

    public bool CanLocating(int mode)
    {
        return modes_locating.Contains(mode);
    }

    /// <summary>
    /// For mode 1 with a positive special, every family's special list is searched first; if
    /// nothing is found, or for any other input, the families' mode lists are searched. The offline
    /// path uses the _offline lists instead. The first family in enumeration order that matches
    /// wins, and null means there was no match.
    /// </summary>
    public GameModeFamily Find(int mode, int special, bool online = true)
    {
        Dictionary<int, GameModeFamily>.ValueCollection values = modeFamilies.Values;
        if (online)
        {
            if (mode == 1 && special > 0)
            {
                foreach (var value in values)
                {
                    foreach (var eachspecial in value.special)
                    {
                        if (eachspecial == special) return value;
                    }
                }
            }

            foreach (var value in values)
            {
                foreach (var eachmode in value.mode)
                {
                    if (eachmode == mode) return value;
                }
            }
        }
        else
        {
            if (mode == 1 && special > 0)
            {
                foreach (var value in values)
                {
                    foreach (var eachspecial in value.special_offline)
                    {
                        if (eachspecial == special) return value;
                    }
                }
            }

            foreach (var value in values)
            {
                foreach (var eachmode in value.mode_offline)
                {
                    if (eachmode == mode) return value;
                }
            }
        }

        return null;
    }
    #endregion
}

public class ComboKillSocre
{
    /// <summary>
    /// Slot i holds the score for a streak of i + Basic kills, so the nine slots cover streaks of 2
    /// through 10.
    /// </summary>
    private const int Basic = 2;
    private const int Level = 9;
    private readonly int[] scores = new int[Level];

    public ComboKillSocre(GameReward reward)
    {
        scores[0] = reward.comboKill2;
        scores[1] = reward.comboKill3;
        scores[2] = reward.comboKill4;
        scores[3] = reward.comboKill5;
        scores[4] = reward.comboKill6;
        scores[5] = reward.comboKill7;
        scores[6] = reward.comboKill8;
        scores[7] = reward.comboKill9;
        scores[8] = reward.comboKill10;
    }

    /// <summary>
    /// A streak of 1 or less scores 0, and a streak above 10 is capped at the comboKill10 value;
    /// for example, 4 kills read slot 4 - 2 = 2, which holds comboKill4.
    /// </summary>
    public int KillScore(int kills)
    {
        if (kills <= 1) return 0;
        if (kills > 10) return scores[Level - 1];
        return scores[kills - Basic];
    }
}
