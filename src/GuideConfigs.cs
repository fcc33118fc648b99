/*
 * Builds a table of game guide configs keyed by id the first time Instance is read; GetGuide
 * returns null for unknown ids.
 */
using com.syvanex.data;
using System.Collections.Generic;

public class GuideConfigs {
    private static GuideConfigs instance;
    private readonly Dictionary<int, GameGuide> guides = new Dictionary<int, GameGuide>();

    private GuideConfigs() {
        GameGuideMgr mgr = Config.getCfgData<GameGuideMgr>();
        foreach (GameGuide item in mgr.GameGuide) {
            // Dictionary.Add throws if two guides share an id.
            guides.Add(item.id, item);
        }
    }

    public static GuideConfigs Instance {
        get { return instance ?? (instance = new GuideConfigs()); }
    }

    public GameGuide GetGuide(int id) {
        GameGuide result;
        return guides.TryGetValue(id, out result) ? result : null;
    }
}
