/*
 * Derives armor effects from an equipment map of slot key to item id, and looks up only keys 31 to
 * 34 in GameData. Speed reductions add up, while protection takes the single highest value.
 */
using System.Collections.Generic;

public sealed class Numeric
{
    static public float ArmorDown(Dictionary<int, int> equips)
    {
        float down = 0f;
        //武器行动功能计算（护甲）
        foreach (int hit in equips.Keys)
        {
            if (hit == 31 || hit == 32 || hit == 33 || hit == 34)
            {
                com.syvanex.data.Armor data = GameData.instance.GetArmor(equips[hit]);
                // Summed, so two pieces reducing 2 and 3 give 5.
                if (data != null) down += data.speedReduce;
            }
        }
        return down;
    }

    static public int ArmorAC(Dictionary<int, int> equips)
    {
        int ac = 0;
        foreach (int hit in equips.Keys)
        {
            if (hit == 31 || hit == 32 || hit == 33 || hit == 34)
            {
                com.syvanex.data.Armor data = GameData.instance.GetArmor(equips[hit]);
                // Takes the maximum, not the sum: maxAc 40 and 60 give 60, and no armor gives 0.
                if (data != null && ac < data.maxAc) ac = data.maxAc;
            }
        }
        return ac;
    }
}
