/*
 * Lists the equipment whose durability changed in the last fight and lets the player repair the
 * selected piece. EquipLossPanel.Render turns CurrentRoom.selfFightDetail.durableloss into
 * EquipLossItemData rows, passes them to the list and can reselect an item. Each EquipLossListItem
 * then reads the static item data and the live depot copy to draw name, stars, durability bar,
 * cost and icon. The repair button sends a request only for a positive cost stored in
 * CurrentRoom.equipRepairCost, and repair events rebuild the list.
 */
using com.syvanex.data;
using com.syvanex.fight;
using com.syvanex.item;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class EquipLossItemData
{
    public int itemid;
    public int durableloss;
}

public class EquipLossListItem : BaseListItem<EquipLossItemData>
{
    public UILabel lossVal;
    public UILabel itemName;
    public UITexture weapon;
    public UISlider durable;
    public EquipLevel stars;
    public UISprite levelTag;


    public override void Awake()
    {
        base.Awake();
        Judger.GetLevelTag(transform,ref levelTag);
    }
    protected override IEnumerator RenderTask()
    {
        com.syvanex.data.Item item = GameData.instance.getItem(data.itemid);
        int durablesurplus = DepotManager.GetDynamic(item.id).duration;
        // Lost durability is divided by 100 using integer division before pricing; e.g. durability
        // 1000 with 650 left gives 3, and at a repairCost of 20 the label shows 60.
        int durablelosss= (item.durability - durablesurplus) / 100;
        lossVal.text = (durablelosss * item.repairCost).ToString(CultureInfo.InvariantCulture);
        itemName.text = item.name;
        stars.SetLevel(item);
        // The bar shows the remaining fraction, e.g. 650 of 1000 is 0.65.
        durable.sliderValue = (float)durablesurplus / (float)item.durability;

        Judger.SetLevelTag(levelTag, item.levelTag);

        string path = GameData.instance.GetIconPath(item);
        // The icon is loaded through the current window's loader and assigned once the load
        // finishes, so it appears after the text fields.
        AssetLoader loader = WindowMgr.current.loader;
        yield return loader.Load(path, true, true);
        Texture2D texture = AssetLoader.getResource<Texture2D>(path);
        weapon.mainTexture = texture;
    }

    /// <summary>
    /// Blanks the row on disable so that a reused row does not keep the previous item's texture or
    /// text.
    /// </summary>
    public void OnDisable()
    {
        weapon.mainTexture = null;
        itemName.text = string.Empty;
        lossVal.text = string.Empty;
        if (durable != null)
        {
            durable.sliderValue = 0;
        }
    }
}

public class EquipLossListMgr : ListComponent<EquipLossItemData>
{
}

public class EquipLossPanel : MonoBehaviour
{
    public EquipLossListMgr list;
    public UIImageButton repair;

    public void Awake()
    {
        UIEventListener.Get(repair.gameObject).onClick += DoRepair;
    }

    /// <summary>
    /// Repair events are handled only while the panel is enabled.
    /// </summary>
    public void OnEnable()
    {
        FightManager.onRepairLastEquip += onRepairResult;
        EquipManager.onEquipItemRepaired += onEquipItemRepair;
    }

    public void OnDisable()
    {
        FightManager.onRepairLastEquip -= onRepairResult;
        EquipManager.onEquipItemRepaired -= onEquipItemRepair;
    }

    void DoRepair(GameObject go)
    {
        EquipLossItemData data = list.selectedData;
        if (data != null)
        {
            com.syvanex.data.Item item = GameData.instance.getItem(data.itemid);
            com.syvanex.item.Item eqm = DepotManager.GetDynamic(data.itemid);
            if (item == null || eqm == null)
            {
                return;
            }

            int cost;
            // A missing entry leaves cost at 0, which blocks the request, as does
            // UserManager.CanRepair returning false.
            CurrentRoom.equipRepairCost.TryGetValue(data.itemid, out cost);
            if(cost > 0 && UserManager.CanRepair(cost))
            {
                EquipManager.RepairItem(data.itemid);
            }            
        }
    }

    void onRepairResult()
    {
        this.StartCoroutine(Render());
    }

    void onEquipItemRepair(int itemid)
    {
        this.StartCoroutine(Render(itemid));
    }

    /// <summary>
    /// An itemid of -1 means nothing is reselected; otherwise that item's row is selected after the
    /// list is rebuilt. Exits early when the panel's object is inactive or there is no fight
    /// detail.
    /// </summary>
    public IEnumerator Render(int itemid = -1)
    {
        if (!NGUITools.GetActive(gameObject))
        {
            yield break;
        }

        ScSelfFightDetail detail = CurrentRoom.selfFightDetail;
        if (detail == null)
        {
            yield break;
        }

        EquipLossItemData selectedItemData = null;

        Dictionary<int, int> durableloss = detail.durableloss;

        EquipLossItemData[] equiplosses = new EquipLossItemData[durableloss.Count];
        int i = 0;
        foreach (KeyValuePair<int, int> loss in durableloss)
        {
            // Ids not found in the depot get no row.
            com.syvanex.item.Item gitem = DepotManager.GetDynamic(loss.Key);
            if (gitem == null)
            {
                continue;
            }

            EquipLossItemData itemData = new EquipLossItemData() { durableloss = gitem.duration, itemid = loss.Key };

            equiplosses[i++] = itemData;
            
            if (itemid != -1 && itemid == loss.Key)
            {
                selectedItemData = itemData;
            }
        }

        list.SetDataSouce(equiplosses);

        // The list render is started as its own coroutine and not waited on, so the selection is
        // set right after it starts.
        this.StartCoroutine(list.RenderTask());

        if (selectedItemData != null)
        {
            list.SetSelectedItem(selectedItemData);
        }
    }
}
