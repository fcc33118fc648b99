/*
 * Tracks per-battle spending on relives and keeps a working copy of limited premium ammo counts.
 * Collect takes a snapshot of the starting coin count, and CostGems and CostCoin add up relive
 * costs. CatchShopAmmo fills the ammo cache from the depot once per bullet id, and VipAmmoReduce
 * and VipAmmoCount then work against that copy. Reset clears everything, including CoinChanged
 * subscribers, so listeners must subscribe again after it.
 */
using System.Collections.Generic;
using client.data;
using com.syvanex.data;
using com.syvanex.item;

namespace client.data
{
    public class ExpenseData
    {
        /// <summary>
        /// Premium ammo counts are keyed by bullet id, not gun id. Only InitVipAmmo fills this map
        /// and only Reset empties it.
        /// </summary>
        private static readonly Dictionary<int, int> vipAmmos = new Dictionary<int, int>();

        /// <summary>
        /// 当前回合复活总共话费钻石数
        /// </summary>
        public static int ReliveGems { get; private set; }

        /// <summary>
        /// 当前回合复活总共花费金币数
        /// </summary>
        public static int ReliveCoin { get; private set; }

        /// <summary>
        /// 战内的初始可用金币
        /// </summary>
        public static int CoinAtStart { get; private set; }

        /// <summary>
        /// 战内的初始化
        /// </summary>
        public static void Collect()
        {
            CoinAtStart = DepotManager.GetItemCount(1004);
        }

        /// <summary>
        /// 记录复活花费钻石数
        /// </summary>
        public static void CostGems(int num)
        {
            ReliveGems += num;
        }

        /// <summary>
        /// 记录复活花费金币数
        /// </summary>
        public static void CostCoin(int roleid, int num)
        {
            ReliveCoin += num;
            // Raised with the spender's role id after the total is updated, so handlers already
            // see the new ReliveCoin.
            if (CoinChanged != null) CoinChanged(roleid);
        }

        public static void Reset()
        {
            vipAmmos.Clear();
            ReliveGems = 0;
            ReliveCoin = 0;
            CoinAtStart = 0;
            CoinChanged = null;
        }

        /// <summary>
        /// 统计商店模式
        /// 购买有限制的高级弹药，战时动态限制
        /// </summary>
        public static void CatchShopAmmo(PlayerData data)
        {
            if (data == null) return;
            InitVipAmmo(data.MainWeapon);
            if (data.MainWeapon != data.ViceWeapon) InitVipAmmo(data.ViceWeapon);
        }

        public static bool IsShopType(int bulletType)
        {
            return bulletType == 2 || 4 == bulletType;
        }

        // 扣除高级弹药
        public static bool VipAmmoReduce(int gunid, int delta = 1)
        {
            int bulletid = VipAmmoid(gunid);
            int count;
            if (vipAmmos.TryGetValue(bulletid, out count))
            {
                // When too few remain, the stored count stays unchanged. With 3 left, a delta of 5
                // fails, while a delta of 2 leaves 1.
                if (count < delta) return false; //< BAD!
                vipAmmos[bulletid] = count - delta;
                return true;
            }
            // Guns without premium ammo map to -1, which InitVipAmmo never stores, so they fail
            // here.
            return false; //< GOOD
        }

        // 剩余高级弹药
        public static int VipAmmoCount(int gunid)
        {
            int val;
            int bulletid = VipAmmoid(gunid);
            return vipAmmos.TryGetValue(bulletid, out val) ? val : 0;
        }

        public static event System.Action<int> CoinChanged;

        // 获取武器的高级弹药ID
        static int VipAmmoid(int gunid)
        {
            var dataGun = GameData.instance.GetGun(gunid);
            return (dataGun != null) ? dataGun.vipAmmo : -1;
        }

        // 初始化高级弹药
        static void InitVipAmmo(int gunid)
        {
            int bulletid = VipAmmoid(gunid);
            // The first depot snapshot per bullet id is kept, so depot changes during the battle
            // are not picked up until Reset.
            if (bulletid != -1 && !vipAmmos.ContainsKey(bulletid))
            {
                var dynamic = DepotManager.GetDynamic(bulletid);
                if (dynamic != null) vipAmmos.Add(bulletid, dynamic.subcount);
            }
        }
    }
}
