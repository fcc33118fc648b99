/*
 * Turns wave configs into RangeWave objects that hand out spawn ids over a wave's duration, and
 * RangeConfigs keeps these waves sorted by id alongside harrow, box and reward lookups. Clone
 * copies a Wave's id lists and spreads each category evenly over the cutoff time as a spawn gap;
 * categories without a list keep InfiniteTime. The Next methods walk each list in order and return
 * 0 once it is used up, while the Rand methods pick randomly until their count is spent.
 * RangeConfigs returns the same instance for a wave on every call, with its counters reset.
 */
using com.syvanex.data;
using System.Collections.Generic;
using UnityEngine;

namespace com.syvanex.data {
    public class RangeWave {
        /** 无限时间 */
        public const int InfiniteTime = 1000;

        public int id;
        public float riseTime, harrowNearNormalGap = InfiniteTime, harrowNearCrazeGap = InfiniteTime, harrowMiddleNormalGap = InfiniteTime, harrowMiddleCrazeGap = InfiniteTime, harrowFarNormalGap = InfiniteTime, harrowFarCrazeGap = InfiniteTime, harrowRandGap = InfiniteTime, boxNormalGap = InfiniteTime, boxCrazeGap = InfiniteTime, boxRandGap = InfiniteTime;
        public IList<int> harrowNearNormalIds;
        public IList<int> harrowNearCrazeIds;
        public IList<int> harrowMiddleNormalIds;
        public IList<int> harrowMiddleCrazeIds;
        public IList<int> harrowFarNormalIds;
        public IList<int> harrowFarCrazeIds;
        public int harrowRandCount;
        public IList<int> harrowRandIds;
        public IList<int> boxNormals;
        public IList<int> boxCrazes;
        public int boxRandCount;
        public IList<int> boxRandIds;

        /// <summary>
        /// Read cursors. Normal and craze lists of the same range share one cursor, so switching
        /// the crazy flag mid-wave continues at the same position in the other list.
        /// </summary>
        int harrowNearIndex, harrowMiddleIndex, harrowFarIndex, boxIndex, harrowRandIndex, boxRandIndex;

        public RangeWave() {

        }

        public RangeWave Clone(Wave wave) {
            id = wave.id;
            riseTime = wave.cutoff;
            harrowNearNormalIds = wave.harrowNearNormalIds;
            harrowNearCrazeIds = wave.harrowNearCrazeIds;
            if (harrowNearNormalIds != null) {
                // Example: a cutoff of 30 with 6 ids gives a gap of 5. An empty list divides a
                // float by zero and gives Infinity, not an exception.
                harrowNearNormalGap = riseTime / harrowNearNormalIds.Count;
            }
            if (harrowNearCrazeIds != null) {
                harrowNearCrazeGap = riseTime / harrowNearCrazeIds.Count;
            }

            harrowMiddleNormalIds = wave.harrowMiddleNormalIds;
            harrowMiddleCrazeIds = wave.harrowMiddleCrazeIds;
            if (harrowMiddleNormalIds != null) {
                harrowMiddleNormalGap = riseTime / harrowMiddleNormalIds.Count;
            }
            if (harrowMiddleCrazeIds != null) {
                harrowMiddleCrazeGap = riseTime / harrowMiddleCrazeIds.Count;
            }

            harrowFarNormalIds = wave.harrowFarNormalIds;
            harrowFarCrazeIds = wave.harrowFarCrazeIds;
            if (harrowFarNormalIds != null) {
                harrowFarNormalGap = riseTime / harrowFarNormalIds.Count;
            }
            if (harrowFarCrazeIds != null) {
                harrowFarCrazeGap = riseTime / harrowFarCrazeIds.Count;
            }

            harrowRandCount = wave.harrowRandCount;
            harrowRandIds = wave.harrowRandIds;
            if (harrowRandCount > 0 && harrowRandIds != null) {
                // Random gaps divide by the configured count, not the list length: a cutoff of 30
                // with a count of 3 gives 10.
                harrowRandGap = riseTime / harrowRandCount;
            }

            boxNormals = wave.boxNormals;
            boxCrazes = wave.boxCrazes;
            if (boxNormals != null) {
                boxNormalGap = riseTime / boxNormals.Count;
            }
            if (boxCrazes != null) {
                boxCrazeGap = riseTime / boxCrazes.Count;
            }

            boxRandCount = wave.boxRandCount;
            boxRandIds = wave.boxRandIds;
            if (boxRandCount > 0 && boxRandIds != null) {
                boxRandGap = riseTime / boxRandCount;
            }

            return this;
        }

        //获取近距飞镖
        public int NextNearHarrow(bool crazy) {
            // Returns the next id of the chosen list, or 0 when the list is missing or exhausted.
            return GetData(crazy ? harrowNearCrazeIds : harrowNearNormalIds, ref harrowNearIndex);
        }

        //获取中距飞镖
        public int NextMiddleHarrow(bool crazy) {
            return GetData(crazy ? harrowMiddleCrazeIds : harrowMiddleNormalIds, ref harrowMiddleIndex);
        }

        //获取远距飞镖
        public int NextFarHarrow(bool crazy) {
            return GetData(crazy ? harrowFarCrazeIds : harrowFarNormalIds, ref harrowFarIndex);
        }

        //获取盲盒
        public int NextBox(bool crazy) {
            return GetData(crazy ? boxCrazes : boxNormals, ref boxIndex);
        }

        //随机飞镖
        public int RandHarrow() {
            harrowRandIndex += 1;
            // With a count of 2, the first two calls can return ids and the third and later calls
            // return 0. An empty id list still uses up a call.
            if (harrowRandCount < harrowRandIndex) {
                return 0;
            }
            // Picks with replacement, so the same id can repeat.
            return harrowRandIds.Count > 0 ? harrowRandIds[Random.Range(0, harrowRandIds.Count)] : 0;
        }

        //随机盲盒
        public int RandBox() {
            boxRandIndex += 1;
            if (boxRandCount < boxRandIndex) {
                return 0;
            }
            return boxRandIds.Count > 0 ? boxRandIds[Random.Range(0, boxRandIds.Count)] : 0;
        }

        public float HarrowNearGap(bool crazy) {
            return crazy ? harrowNearCrazeGap : harrowNearNormalGap;
        }

        public float HarrowMiddleGap(bool crazy) {
            return crazy ? harrowMiddleCrazeGap : harrowMiddleNormalGap;
        }

        public float HarrowFarGap(bool crazy) {
            return crazy ? harrowFarCrazeGap : harrowFarNormalGap;
        }

        public float BoxGap(bool crazy) {
            return crazy ? boxCrazeGap : boxNormalGap;
        }

        public RangeWave Reset() {
            harrowNearIndex = 0;
            harrowMiddleIndex = 0;
            harrowFarIndex = 0;
            boxIndex = 0;
            harrowRandIndex = 0;
            boxRandIndex = 0;
            return this;
        }

        public int GetData(IList<int> array, ref int index) {
            // The cursor only advances when an id is returned, so a missing list leaves it
            // unchanged.
            if (array == null || index < 0 || index >= array.Count) {
                return 0;
            }
            return array[index++];
        }
    }
}

public class RangeConfigs {
    private static RangeConfigs instance;
    private readonly List<RangeWave> waves = new List<RangeWave>();
    private readonly Dictionary<int, Harrow> harrows = new Dictionary<int, Harrow>();
    private readonly Dictionary<int, Box> boxs = new Dictionary<int, Box>();
    private readonly Dictionary<int, TargetReward> rangeRewards = new Dictionary<int, TargetReward>();

    private RangeConfigs() {
        WaveMgr waveMgr = Config.getCfgData<WaveMgr>();
        foreach (Wave item in waveMgr.Wave) {
            RangeWave wave = new RangeWave();
            waves.Add(wave.Clone(item));
        }
        // Sorting by ascending id is what GetNextWave and FirstWave rely on.
        waves.Sort(CompareWave);

        HarrowMgr harrowMgr = Config.getCfgData<HarrowMgr>();
        foreach (Harrow item in harrowMgr.Harrow) {
            harrows.Add(item.id, item);
        }

        BoxMgr boxMgr = Config.getCfgData<BoxMgr>();
        foreach (Box item in boxMgr.Box) {
            boxs.Add(item.id, item);
        }

        TargetRewardMgr rewardMgr = Config.getCfgData<TargetRewardMgr>();
        foreach (TargetReward item in rewardMgr.TargetReward) {
            rangeRewards.Add(item.id, item);
        }
    }

    public static RangeConfigs Instance {
        get { return instance ?? (instance = new RangeConfigs()); }
    }

    public RangeWave FirstWave() {
        // Throws if no waves are configured.
        return waves[0].Reset();
    }

    public RangeWave GetNextWave(int id) {
        RangeWave last = waves[waves.Count - 1];
        // Ids at or past the last wave repeat the last wave; otherwise the first wave with a
        // larger id is chosen. With ids 1, 2 and 5: id 3 gives wave 5, and ids 5 or 9 also give
        // wave 5.
        if (id >= last.id) {
            return last.Reset();
        }
        for (int i = 0; i < waves.Count; i++) {
            if (waves[i].id > id) {
                return waves[i].Reset();
            }
        }
        return last.Reset();
    }


    public Harrow GetHarrow(int id) {
        Harrow result;
        return harrows.TryGetValue(id, out result) ? result : null;
    }

    public Box GetBox(int id) {
        Box result;
        return boxs.TryGetValue(id, out result) ? result : null;
    }

    public TargetReward GetReward(int index) {
        TargetReward result;
        return rangeRewards.TryGetValue(index, out result) ? result : null;
    }

    private static int CompareWave(RangeWave x, RangeWave y) {
        return x.id - y.id;
    }
}
