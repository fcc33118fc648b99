/*
 * Loads AI parameters by level, robot descriptions by id and by level, and the ordered AI level
 * list from config data the first time Instance is read. The lookups return null when nothing
 * matches, and the random pickers use UnityEngine.Random over candidates filtered from these
 * tables.
 */
using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;

public class RobotConfigs {
    private static RobotConfigs instance;
    private readonly Dictionary<int, AI> ais = new Dictionary<int, AI>();
    private readonly Dictionary<int, RobotDesc> robotDescs = new Dictionary<int, RobotDesc>();
    private readonly Dictionary<int, List<RobotDesc>> levelRobots = new Dictionary<int, List<RobotDesc>>();
    public readonly List<AILevel> aiLevels = new List<AILevel>();

    private RobotConfigs() {
        AIMgr aiMgr = Config.getCfgData<AIMgr>();
        foreach (AI item in aiMgr.AI) {
            // Add throws on a duplicate AI level; the same applies to duplicate robot ids below.
            ais.Add(item.level, item);
        }

        RobotDescMgr descMgr = Config.getCfgData<RobotDescMgr>();
        foreach (RobotDesc item in descMgr.RobotDesc) {
            robotDescs.Add(item.id, item);
            // Id 0 can still be fetched with GetRobotDesc but is never put in a level pool, so
            // RandomPrototype never returns it.
            if (item.id != 0) {
                List<RobotDesc> descs;
                if (!levelRobots.TryGetValue(item.level, out descs)) {
                    descs = new List<RobotDesc>();
                    levelRobots.Add(item.level, descs);
                }
                descs.Add(item);
            }
        }

        AILevelMgr aiLevelMgr = Config.getCfgData<AILevelMgr>();
        foreach (AILevel item in aiLevelMgr.AILevel) {
            aiLevels.Add(item);
        }
    }

    public static RobotConfigs Instance {
        get { return instance ?? (instance = new RobotConfigs()); }
    }

    public AI GetAIParams(int level) {
        AI result;
        return ais.TryGetValue(level, out result) ? result : null;
    }

    public AILevel GetAILevel(int id) {
        for(int i = 0; i < aiLevels.Count; i++) {
            if(aiLevels[i].id == id) {
                return aiLevels[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the last level in config order; throws if the list is empty.
    /// </summary>
    public AILevel LastAILevel { get { return aiLevels[aiLevels.Count - 1]; } }

    public int RandomLevel(int min, int max) {
        List<int> candidates = new List<int>();
        foreach (var level in ais.Keys) {
            if (min <= level && level <= max) {
                candidates.Add(level);
            }
        }
        // Random.Range with ints excludes the maximum, so every candidate can be chosen. If no AI
        // level lies in [min, max], the range is (0, 0), which gives 0, and the indexer then
        // throws.
        return candidates[Random.Range(0, candidates.Count)];
    }

    public RobotDesc GetRobotDesc(int id) {
        RobotDesc result;
        return robotDescs.TryGetValue(id, out result) ? result : null;
    }

    public RobotDesc RandomPrototype(int level, int camp) {
        List<RobotDesc> descs;
        if (levelRobots.TryGetValue(level, out descs) && descs.Count > 0) {
            List<RobotDesc> list = new List<RobotDesc>();
            foreach (RobotDesc desc in descs) {
                Role role = CsRoleMgr.instance.GetRoleById(desc.actorId);
                // Only descriptions whose actor role belongs to the requested camp are kept; the
                // result is null when none match.
                if (role != null && role.camp == camp) {
                    list.Add(desc);
                }
            }
            if (list.Count > 0) {
                return list[Random.Range(0, list.Count)];
            }
        }
        return null;
    }
}
