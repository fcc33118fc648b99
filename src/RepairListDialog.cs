/*
 * Offers repairs for badly worn items. TryRepair scans the package for items whose duration is
 * below 5% of their durability, stores them in a static list and queues the dialog when any are
 * found; OnShowDialog hands that list to the row list. Repairing the selected row charges the gold
 * that RepairItemData computes. Each repair notice removes the matching row, and once none remain
 * only the close button is shown.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.item;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Globalization;
public class RepairListDialog : Dialog {
    public RepairListMgr repairs;
    public UIButton repair,cancel,close;
    public UILabel price;
    
    public static readonly List<RepairItemData> repairItems=new List<RepairItemData>();
    public static void TryRepair (){
        repairItems.Clear();
        var itemmap=DepotManager.packageItems.Values;
        foreach (var item in itemmap) {
            var ditem=GameData.instance.getItem(item.id);
            // Items with no durability are skipped; e.g. an item with durability 1000 qualifies
            // below a duration of 50.
            if(ditem!=null && ditem.durability > 0 && item.duration < ditem.durability*0.05) repairItems.Add(new RepairItemData{item=item,desc=ditem});
        }
        if(repairItems.Count > 0) DialogMgr.queueDialog("RepairListDialog", false);
    }
    public override void Awake () {
        InitLoader ();
        UIEventListener.Get(repair.gameObject).onClick+=OnRepair;
        UIEventListener.Get(cancel.gameObject).onClick+=OnClose;
        UIEventListener.Get(close.gameObject).onClick+=OnClose;
        repairs.onItemSelected += OnItemSelected;
    }

    public override void OnEnable ()
    {
        base.OnEnable ();
        // Repair and cancel are shown on each enable; close appears only once every listed item is
        // repaired.
        close.gameObject.SetActive(false);
        repair.gameObject.SetActive(true);
        cancel.gameObject.SetActive(true);
        EquipManager.onEquipItemRepaired +=OnEquipItemRepaired;
    }
    public override void OnDisable ()
    {
        base.OnDisable ();
        EquipManager.onEquipItemRepaired -=OnEquipItemRepaired;
    }
    public void OnShowDialog () {
        repairs.SetDataSouce (repairItems);
        StartCoroutine(repairs.RenderTask ());
    }

    void OnRepair (GameObject go)
    {
        // Does nothing while no row is selected.
        if(repairs.selectedItem!=null && repairs.selectedData!=null)
        EquipManager.RepairItem2 (repairs.selectedData.item.id,repairs.selectedData.NeedGold);
    }
    void OnClose (GameObject go)
    {
        DialogMgr.Hide(this, false);
    }

    void OnEquipItemRepaired (int itemid)
    {
        Callboard.Show(318);
        // Removes only the first entry with that id, from both the view and the static list.
        for (int i = 0; i < repairItems.Count; i++) {
            if(repairItems[i].item.id==itemid)
            {
                repairs.Remove(repairItems[i]);
                repairItems.RemoveAt (i);
                break;
            }
        }
        if(repairItems.Count<1)
        {
            close.gameObject.SetActive(true);
            repair.gameObject.SetActive(false);
            cancel.gameObject.SetActive(false);
        }
    }

    void OnItemSelected (BaseListItem<RepairItemData> item)
    {
        price.text=item.data.NeedGold.ToString(CultureInfo.InvariantCulture);
    }
}

public class RepairItemData
{
    public com.syvanex.item.Item item;
    public com.syvanex.data.Item desc;
    public int NeedGold {
        get {
            return NeedGolds(item,desc);
        }
    }
    public float Prog {
        // Both values are cut to whole hundreds before dividing, e.g. duration 450 and durability
        // 1000 give 4/10 = 0.4.
        get {return (float)(item.duration/100)/(desc.durability/100);}
    }
    public static int NeedGolds (com.syvanex.item.Item item,com.syvanex.data.Item desc)
    {
        // Charges repairCost per full hundred missing, rounded down, e.g. durability 1000 and
        // duration 450 give 550/100 = 5 times repairCost.
        return desc.repairCost*((desc.durability-item.duration)/100);
    }
}
public class RepairListItem: BaseListItem<RepairItemData> {
    public UITexture texture;
    public UILabel itemName;
    public EquipLevel stars;
    public GameObject broken;
    public GameObject duration;
    public UISlider progress;
	protected override IEnumerator RenderTask ()
	{
        itemName.text=data.desc.name;
        stars.SetLevel(data.desc);
        // A duration below 1 shows the broken marker instead of the progress bar.
        broken.SetActive(data.item.duration<1);
        duration.SetActive(data.item.duration>0);
        progress.Set(data.Prog,false);
        // Loads the icon through the loader of the dialog currently open.
        AssetLoader loader=DialogMgr.currentDialog.loader;
        string path=GameData.instance.GetIconPath(data.desc);
        yield return loader.Load(path,true,true);
        texture.mainTexture=AssetLoader.getResource<Texture2D>(path);
	}
}
public class RepairListMgr: ListComponent<RepairItemData> {

}
