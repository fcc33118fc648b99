/*
 * Shows an armor item's protection, speed and durability in the depot, and starts repairs.
 * OnEnable aligns the window's equip button with the repair button and subscribes to repair
 * notifications. OnDisable removes that subscription and blanks the labels. Render reads the
 * static Armor stats and the item's dynamic state from DepotManager, then loads the icon. onRepair
 * asks EquipManager to repair the item and opens a priced Repair dialog unless no durability is
 * missing.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using com.syvanex.data;
public class DepotArmorDetail : DetailComponent<com.syvanex.data.Item>
{
    public UILabel bulletProtectionBar;
    public UILabel blastProtectionBar;
    public UILabel armorBar;
    public UILabel speedBar;

    public UISlider durable;
    public UITexture weapon;

    public EquipLevel stars;

    public UILabel info;

    public UIImageButton repair;

    private DepotWindow depotWindow
    {
        get
        {
            return _depotWindow ?? (_depotWindow = NGUITools.FindInParents<DepotWindow>(this.gameObject));
        }
    }
    private DepotWindow _depotWindow;
    
    public void OnEnable()
    {
        // Stays disabled until Render has checked the item's dynamic state.
        repair.isEnabled = false;

        Vector3 localPosition = depotWindow.equip.transform.localPosition;
        // Keeps x and z, and sets y to the repair button's local y plus this view's own local y.
        depotWindow.equip.transform.localPosition = new Vector3(localPosition.x, repair.transform.localPosition.y + transform.localPosition.y, localPosition.z);
        EquipManager.onEquipItemRepaired += onEquipItemRepair;
    }

    public void OnDisable()
    {
        this.bulletProtectionBar.text = string.Empty;
        this.blastProtectionBar.text = string.Empty;
        this.armorBar.text = string.Empty;
        this.speedBar.text = string.Empty;
        this.bulletProtectionBar.color = this.blastProtectionBar.color = this.armorBar.color = Color.white;
        this.info.text = string.Empty;
        weapon.mainTexture = null;
        EquipManager.onEquipItemRepaired -= onEquipItemRepair;
    }

    void onEquipItemRepair(int itemid)
    {
        // Ignores repairs of other items; for the item on display, the bar is shown as full (1).
        if (this.data != null && itemid == this.data.id)
        {
            durable.sliderValue = 1;
        }
    }

    public override IEnumerator Render()
    {
        com.syvanex.data.Armor armor = GameData.instance.GetArmor(data.id);
        if (armor == null)
        {
            yield break;
        }
		
        stars.SetLevel(data);

        // update repair button
        com.syvanex.item.Item currentItem = DepotManager.GetDynamic(this.data.id);
        // Repair is enabled only while desttime is 0.
        repair.isEnabled = currentItem.desttime == 0;

        // durability target
        if (data.maxTime <= 0)
        {
            durable.gameObject.SetActive(true);
            durable.sliderValue = DepotManager.GetDisplayedDurationValue(currentItem.duration, data.durability);
        }
        else
        {
            durable.gameObject.SetActive(false);
        }

        // set basic properties

        if (currentItem.duration > 0 || data.durability == 0)
        {
            bulletProtectionBar.text = Util.GetLeveldStr(armor.bulletProtectionBar, armor.bulletProtectionBarAddend);
            blastProtectionBar.text = Util.GetLeveldStr(armor.blastProtectionBar, armor.blastProtectionBarAddend);
            armorBar.text = Util.GetLeveldStr(armor.ArmorBar, armor.ArmorBarAddend);
        }
        else
        {
            bulletProtectionBar.text = blastProtectionBar.text = armorBar.text = "0";
        }

        speedBar.text = Util.GetLeveldStr(armor.speedBar, armor.speedBarAddend);

        Color color = currentItem.duration < 1 && (data.durability > 0) ? Color.red : Color.white;
        bulletProtectionBar.color = blastProtectionBar.color = armorBar.color = color;


        AssetLoader loader = GetLoader();

        com.syvanex.data.Item item = GameData.instance.getItem(data.id);
        info.text = item.info;

        string path = GameData.instance.GetIconPath(item);
        yield return loader.Load(path, true, true);
        Texture2D texture2d = AssetLoader.getResource<Texture2D>(path);
        weapon.mainTexture = texture2d;
    }

    public void onRepair()
    {
        if (this.data == null)
        {
            return;
        }

        EquipManager.RepairItem(this.data.id);

        com.syvanex.item.Item dyn = DepotManager.GetDynamic(this.data.id);
        com.syvanex.data.Item weap = GameData.instance.getItem(this.data.id);

		// The missing durability becomes the dialog's price: for example, durability 100 and
		// duration 40 give 60. A result of 0 shows a notice and opens no dialog.
		int repairDuration = weap.durability - dyn.duration;

        if (repairDuration == 0)
        {
            Callboard.Show(128);
            return;
        }

		RepairDialog dialog =(RepairDialog) DialogMgr.Load("Repair");

        if (dialog != null)
        {
            dialog.item = this.data;
            dialog.price = repairDuration;
            StartCoroutine(dialog.Render());
        }


    }
}
