/*
 * Works out the active suit bonus from equipped subjoins. SubJoinData keeps a position-to-subjoin
 * map and caches the suit result, recomputing it on the next read after MarkAsChanged. Because
 * SubJoins is the live dictionary, callers must call MarkAsChanged after editing it. GetEffect
 * counts pieces for up to two distinct suits and asks SuitInfo which effect that piece count
 * unlocks.
 */
using com.syvanex.data;
using System.Collections.Generic;

public class SuitInfo {
    public int id;

    public int[] effectId;

    public int[] suitItems;

    public SuitInfo() {

    }

    public int GetEffectBySuitCount(int count) {
        // The effect list covers the highest piece counts up to 4. With two effects, index = count
        // - 3: two pieces give -1 (no effect), three give effect 0, and four give effect 1.
        int index = count - (4 - effectId.Length) - 1;
        if (index >= 0) {
            return effectId[index];
        }
        return -1;
    }
}

public class SubJoinData {
    readonly private Dictionary<int, int> subjoins = new Dictionary<int, int>(); // postion -> subjoinid

    private SuitEffect suitEffect; // 只模拟当前的效果集
    private int suitCount;
    private SuitInfo suitInfo;

    /// <summary>
    /// Starts true so the first read of any cached property computes the result.
    /// </summary>
    private bool subJoinsChanged = true;

    public SubJoinData() {

    }

    public Dictionary<int, int> SubJoins {
        get { return subjoins; }
    }

    public SuitEffect SuitEffectInfo {
        get {
            if (subJoinsChanged) {
                RefreshSuitInfo();
            }
            return suitEffect;
        }
    }

    public SuitInfo SuitInfo {
        get {
            if (subJoinsChanged) {
                RefreshSuitInfo();
            }
            return suitInfo;
        }
    }

    /** 获取suit多少件 */
    public int SuitCount {
        get {
            if (subJoinsChanged) {
                RefreshSuitInfo();
            }
            return suitCount;
        }
    }

    public void MarkAsChanged() {
        subJoinsChanged = true;
    }

    public static SuitEffect GetEffect(Dictionary<int, int> subjoins) {
        SuitInfo suitInfo;
        int suitCount;
        return GetEffect(subjoins, out suitInfo, out suitCount);
    }

    public static SuitEffect GetEffect(Dictionary<int, int> subjoins, out SuitInfo suitInfo, out int suitCount) {

        suitInfo = null;
        suitCount = 0;

        int suitId1 = -1, suitCount1 = 0;
        int suitId2 = -1, suitCount2 = 0;
        int effectId = -1;

        foreach (int subjoinid in subjoins.Values) {
            Subjoin sj = GameData.instance.GetSubjoin(subjoinid);
            if (sj == null || sj.suit <= 0) continue;
            // Only the first two distinct suit ids found are counted; pieces from any further suit
            // are ignored. The iteration order of the dictionary decides which suits come first.
            if (suitId1 == -1 || suitId1 == sj.suit) {
                suitId1 = sj.suit;
                suitCount1++;
            } else if (suitId2 == -1 || suitId2 == sj.suit) {
                suitId2 = sj.suit;
                suitCount2++;
            }
        }

        if (suitId1 != -1) {
            suitInfo = GameData.instance.GetSuitInfo(suitId1);
            if (suitInfo != null) {
                effectId = suitInfo.GetEffectBySuitCount(suitCount1);
                suitCount = suitCount1;
            }
        }

        // Falls back to the second suit only when the first gives no effect. The out values then
        // describe the second suit if its SuitInfo exists.
        if (effectId == -1 && suitId2 != -1) { // 有可能套装A为0.
            suitInfo = GameData.instance.GetSuitInfo(suitId2);
            if (suitInfo != null) {
                effectId = suitInfo.GetEffectBySuitCount(suitCount2);
                suitCount = suitCount2;
            }
        }

        if (effectId != -1) {
            return GameData.instance.GetSuitEffect(effectId);
        }

        return null;
    }

    public void RefreshSuitInfo() {
        suitEffect = GetEffect(subjoins, out suitInfo, out suitCount);
        // Clearing the flag here lets the three properties share one computation until the next
        // MarkAsChanged.
        subJoinsChanged = false;
    }
}
