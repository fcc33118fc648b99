/*
 * Holds process-wide totals of gift bonuses. Sync resets them, then sums each field over the gift
 * ids that GameData can resolve, and skips ids that have no record.
 */
using System.Collections.Generic;
using com.syvanex.data;


public static class GiftBuff {
    public static int AddHp = 0;
    public static int AddTime = 0;
    public static int AddDmg = 0;
    public static int LifeDrain = 0;
    public static int AddVicePenetratation = 0;

    public static void Clear()
    {
        AddHp = AddTime = AddDmg = LifeDrain = AddVicePenetratation = 0;
    }

    public static void Sync(List<int> gifts)
    {
        Clear();
        for (int i = 0; i < gifts.Count; i++)
        {
            var gift = GameData.instance.GetGift(gifts[i]);
            if (gift == null) continue;
            AddHp += gift.addHp;
            AddTime += gift.addTime;
            AddDmg += gift.addDmg;
            LifeDrain += gift.lifeDrain;
            AddVicePenetratation += gift.addVicePenetratation;
        }
        // Integer division truncates the summed total once, after all gifts are added, so a total
        // of 55 becomes 5.
        AddVicePenetratation /= 10;//原来取值是1～100 程序里面是取0～10
    }
}
