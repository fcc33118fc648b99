/*
 * Shows one equipment piece: its icon, level and durability or broken state. SetDataSource must be
 * called before Render, because Render reads the stored item. Render loads the icon texture, swaps
 * the placeholder icon for it, sets the level, and then checks durability against the item's
 * dynamic record from DepotManager. Start and OnDisable hide the broken marker and durability
 * slider and clear the component slot, so a reused picker starts blank.
 */
using System.Collections;
using com.syvanex.data;
using com.syvanex.item;
using UnityEngine;
using Item = com.syvanex.data.Item;

public class BattleEquipPicker : MonoBehaviour
{
	public int position;

	public UITexture weapon;
	public DurableBar durable;
	public EquipLevel equipLevel;

	private Item mData;
    public GameObject brokenObj;
    public GameObject iconObj;

	public ComponentSlot cpntSlot;

	// Use this for initialization
	void Start ()
	{
		// References left unset in the inspector are looked up among the children.
		if (cpntSlot == null)
		{
			cpntSlot = GetComponentInChildren<ComponentSlot>();
		}
        brokenObj.SetActive(false);

        // The durability container stays active; only its inner slider is shown or hidden per
        // item.
        durable.gameObject.SetActive(true);
        durable.durable.gameObject.SetActive(false);
        
		if (iconObj == null)
		{
			Transform it = transform.FindChild("Icon");
			if (it != null)
			{
				iconObj = it.gameObject;
			}
		}
		if (cpntSlot != null)
		{
			cpntSlot.Clear();
		}
	}

    public void SetDataSource(Item data)
	{
		mData = data;
	}

	public void OnDisable()
	{
		if (weapon != null)
		{
            weapon.mainTexture = null;
            NGUITools.SetActive(weapon.gameObject, false);
		}
        if (equipLevel != null)
        {
            NGUITools.SetActive(equipLevel.gameObject, false);
        }
        brokenObj.SetActive(false);
        durable.durable.gameObject.SetActive(false);
		if (iconObj != null)
		{
			// Brings the placeholder icon back, which Render hides once a real icon loads.
			iconObj.SetActive(true);
		}
		if (cpntSlot != null)
		{
			cpntSlot.Clear();
		}
	}

	public IEnumerator Render()
    {
        string path = GameData.instance.GetIconPath(mData);

        AssetLoader loader = WindowMgr.current.loader;

        yield return loader.Load(path, true, true);

		Texture2D texture = AssetLoader.getResource<Texture2D>(path);

		weapon.mainTexture = texture;
        NGUITools.SetActive(weapon.gameObject, true);
		if (iconObj != null)
		{
			iconObj.SetActive(false);
		}
        equipLevel.SetLevel(mData);

        // Level and icon are already shown; durability display is skipped when no bar is attached.
        if (durable == null)
        {
            yield break;
        }

        com.syvanex.item.Item item = DepotManager.GetDynamic(mData.id);
        // Only items with positive durability wear out: a missing dynamic record or a duration
        // below 1 shows the broken marker, otherwise the slider shows the value scaled by
        // DepotManager.
        if (mData.durability > 0)
        {
            if (item == null || item.duration < 1)
            {
                durable.durable.gameObject.SetActive(false);
                brokenObj.SetActive(true);
            }
            else
            {
                durable.durable.gameObject.SetActive(true);
                durable.durable.sliderValue = DepotManager.GetDisplayedDurationValue(item.duration, mData.durability);
                brokenObj.SetActive(false);
            }
        }
        else
        {
            durable.durable.gameObject.SetActive(false);
            brokenObj.SetActive(false);
        }
	}
}
