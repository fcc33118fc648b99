/*
 * Renders one depot item row: level tag, name, time or count info, a broken marker, and an icon
 * loaded through the current window's loader. Invalidate reads the item's dynamic state from
 * DepotManager to decide what the time label shows and whether the broken marker appears. While
 * enabled, the row listens for equipment repairs and hides its broken marker when the repaired
 * item is its own.
 */
using System;
using System.Collections;
using UnityEngine;

using com.syvanex.data;
using com.syvanex.item;

public class DepotListItem : BaseListItem<com.syvanex.data.Item>
{
    public UITexture weapon;
    public UILabel weaponName;
    public UISprite background;
    public UILabel leftTime;
    public GameObject leftTimeObj;
    public GameObject brokenObj;
    public UISprite levelTag;

    public override void Awake()
    {
        base.Awake();
        Judger.GetLevelTag(weapon.transform.parent, ref levelTag);
    }

    public void Invalidate()
    {
        com.syvanex.item.Item itemInfo = DepotManager.GetDynamic(data.id);
        if (itemInfo == null)
        {
            leftTimeObj.SetActive(false);
            brokenObj.SetActive(false);
            return;
        }

        // With desttime 0 no countdown is shown; the label shows subcount for equip positions 21
        // or 22 and for subtypes 99 or 27, and is hidden for anything else.
        if (itemInfo.desttime == 0)
        {
            com.syvanex.data.Item baseInfo = GameData.instance.getItem(itemInfo.id);
            if (baseInfo.equipPos == 21 || baseInfo.equipPos == 22)
            {
                leftTimeObj.SetActive(true);
                leftTime.text = TextPool.Get(389, itemInfo.subcount);
            }
            else if (baseInfo.subType == 99 || baseInfo.subType == 27)
            {
                leftTimeObj.SetActive(true);
                leftTime.text = TextPool.Get(641, itemInfo.subcount);
            }
            else
            {
                leftTimeObj.SetActive(false);
            }
            // Marked broken when the dynamic duration is below 1 while the base data has a
            // positive durability.
            brokenObj.SetActive(itemInfo.duration < 1 && data.durability > 0);
        }
        else
        {
            leftTimeObj.SetActive(true);
            brokenObj.SetActive(false);
            // Whole seconds left until the server-converted expiry; e.g. an expiry 90 minutes away
            // gives 5400.
            TimeSpan t = CalendarUtil.timeToServer(itemInfo.desttime) - DateTime.Now;
            int leftTimeTotal = (int)t.TotalSeconds;
            leftTime.text = DepotManager.GetLeftTimeStr(leftTimeTotal);
        }
    }

    override protected IEnumerator RenderTask()
    {
        Judger.SetLevelTag(levelTag, data.levelTag);
        weaponName.text = GameData.ItemName(data, false);
        Invalidate();
        AssetLoader loader = WindowMgr.current.loader;
        string path = GameData.instance.GetIconPath(data);
        yield return loader.Load(path, true);
        Texture2D texture = AssetLoader.getResource<Texture2D>(path);
        weapon.mainTexture = texture;
    }

    public void OnEnable()
    {
        EquipManager.onEquipItemRepaired += OnEquipItemRepair;
    }

    public void OnDisable()
    {
        weapon.mainTexture = null;
        EquipManager.onEquipItemRepaired -= OnEquipItemRepair;
    }

    private void OnEquipItemRepair(int itemid)
    {
        if(itemid == data.id)
        {
            brokenObj.SetActive(false);
        }
    }
}
