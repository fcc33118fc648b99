/*
 * Holds static per-battle counters for power and PvE rewards; Reset zeroes them and restores
 * powermax to 100, but leaves weaponid as is.
 */
namespace client.data
{
    public class ExtraData
    {
        public static int power;
        public static int powermax = 100;

        // PvE 统计数据
        public static int diamond;            // 获得钻石
        public static int money;              // 获得金币
        public static int weaponid;           // 获得武器

        public static void Reset()
        {
            power = 0;
            diamond = 0;
            money = 0;
            powermax = 100;
        }
    }
}
