/*
 * Display data for one robot-level list entry, copied from an AILevel together with its passed and
 * locked state.
 */
using UnityEngine;

public class RobotLevelListData {
    public int id;

    public string name;

    public int icon;

    public int gold;
    public int bloodGem;
    public int gem;

    public bool passed;
    public bool locked;
	
	/// <summary>
	/// The constructor is private, so entries come only from toData.
	/// </summary>
	RobotLevelListData(int id){
		this.id = id;
	}

    public static RobotLevelListData toData(com.syvanex.data.AILevel lvl, bool passed, bool locked) {
        RobotLevelListData data = new RobotLevelListData(lvl.id) {
            name = lvl.name,
            icon = lvl.levelHead,
            gold = lvl.rewardGold,
            bloodGem = lvl.rewardBloodGem,
            gem = lvl.rewardGem,
            passed = passed,
            locked = locked
        };
        return data;
    }
}
