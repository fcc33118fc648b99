/*
 * Renders one carousel page: it fills up to NumOfEquip items, one after another, from the global
 * group index and clears the unused items.
 */
using System.Collections;
using com.syvanex.data;
using UnityEngine;

public class SeekEquipSlot : MonoBehaviour 
{
    public const int NumOfEquip = 4;
    public SeekEquipItem[] items;
    
    public IEnumerator Render(int tab)
    {
        // e.g. 10 groups and tab 2: min(12, 10) - 8 = 2 items filled; the other items are cleared.
        int count = Mathf.Min((tab + 1) * NumOfEquip, GameData.instance.SeekWeaponGroupCount) - tab * NumOfEquip;

        for (int i = 0; i < count; i++)
        {
            int pos = tab * NumOfEquip + i;
            SeekWeaponGroup group = GameData.instance.GetSeekWeaponByIndex(pos);
            yield return StartCoroutine(items[i].Render(pos, group));
        }

        while (count < items.Length) {
            items[count++].Clear();
        }
    }
}
