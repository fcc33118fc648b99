/*
 * Lists owned parts with a name, stack count and icon. PartListData pairs an owned item with its
 * item and part config, PartListItem renders one row, and PartListMgr looks rows up by item id and
 * updates their counts. Both components store object references in an array on a ResourceHolder
 * component, and the manager also writes scalar settings to the stream; unmarshal must read both
 * back in the same order marshal wrote them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.io;

public class PartListData
{
    public com.syvanex.item.Item item;
    public com.syvanex.data.Item itemCfg;
    public com.syvanex.data.Componet partCfg;

    public static string GetName(PartListData data)
    {
        return data.itemCfg.name;
    }
}

public class PartListItem : BaseListItem<PartListData>, IMarshalableBehavior, IMarshalableBehaviorPrev1219, IMarshalableBehaviorPrev0126
{
    public const int MarshalId = 0x37;

    public UILabel nameLabel;
    public UILabel countLabel;
    public UITexture partTex;

    protected override IEnumerator RenderTask()
    {
        partTex.mainTexture = null;

        string level;
        string name;
        // Only level is used; the name from GetPartNameLevel is not read, and itemCfg.name is
        // shown instead.
        GameData.instance.GetPartNameLevel(data.itemCfg.id, out name, out level);

        nameLabel.text = TextPool.Get(851, level, data.itemCfg.name);
        // Counts of 0 or 1 show no text; a stack of 3 shows text 641 filled with "3".
        countLabel.text = data.item.subcount > 1 ? TextPool.Get(641, data.item.subcount.ToString()) : string.Empty;

        string path = "UI/Images/Icon/Item/" + data.itemCfg.spriteName;
        yield return WindowMgr.current.loader.Load(path);
        partTex.transform.localScale = new Vector3(260, 110, 1);
        partTex.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }

    public void ChangeCount(int count)
    {
        // The label text reads the count argument, which also decides whether to show it.
        countLabel.text = count > 1 ? TextPool.Get(641, count.ToString()) : string.Empty;
    }

    public void OnDisable()
    {
        partTex.mainTexture = null;
    }

    #region marshal

    public OctetsStream marshal(OctetsStream os)
    {
        ResourceHolder holder = GetComponent<ResourceHolder>();
        if (holder == null) holder = gameObject.AddComponent<ResourceHolder>();

        // Array length and slot order define the layout unmarshal expects: 0 name label, 1 count
        // label, 2 texture.
        int i = 0, count = 3;
        holder.holdedResource = new UnityEngine.Object[count];
        holder.holdedResource[i++] = nameLabel;
        holder.holdedResource[i++] = countLabel;
        holder.holdedResource[i++] = partTex;
        return os;
    }

    public OctetsStream unmarshal(OctetsStream os)
    {
        ResourceHolder holder = GetComponent<ResourceHolder>();
        // Without a holder nothing was stored, so the fields keep their current values.
        if (holder == null)
            return os;

        int i = 0;
        nameLabel = holder.holdedResource[i++] as UILabel;
        countLabel = holder.holdedResource[i++] as UILabel;
        partTex = holder.holdedResource[i++] as UITexture;

        return os;
    }

    #endregion
}

public class PartListMgr : ListComponent<PartListData>, IMarshalableBehavior, IMarshalableBehaviorPrev1219, IMarshalableBehaviorPrev0126
{
    public const int MarshalId = 0x34;

    /// <summary>
    /// Linear search over mData by config id; returns the first match or null.
    /// </summary>
    public PartListData GetData(int itemId)
    {
        foreach (PartListData data in mData)
        {
            if (data.itemCfg.id == itemId)
                return data;
        }
        return null;
    }

    /// <summary>
    /// For each changed item, finds the rendered row with the same config id and updates only its
    /// count label; items with no rendered row are skipped.
    /// </summary>
    public void Change(LinkedList<com.syvanex.item.Item> items)
    {
        foreach (com.syvanex.item.Item item in items)
        {
            foreach (BaseListItem<PartListData> data in renderedItems)
            {
                if (data.data.itemCfg.id == item.id)
                {
                    (data as PartListItem).ChangeCount(item.subcount);
                    break;
                }
            }
        }
    }

    #region marshal

    public OctetsStream marshal(OctetsStream os)
    {
        ResourceHolder holder = GetComponent<ResourceHolder>();
        if (holder == null) holder = gameObject.AddComponent<ResourceHolder>();

        int i = 0, count = 3;
        holder.holdedResource = new UnityEngine.Object[count];
        holder.holdedResource[i++] = grid;
        holder.holdedResource[i++] = listItemPrefab;
        holder.holdedResource[i++] = highlightPrefab;

        // unmarshal reads these five values in exactly this order, so adding or reordering one
        // needs the same change on both sides.
        os.marshal(loadThreshold);
        os.marshal(useSpawner);
        os.marshal(showDimmerWhileLoading);
        os.marshal(autoSelectFirst);
        os.marshal((int)animType);
        return os;
    }

    public OctetsStream unmarshal(OctetsStream os)
    {
        ResourceHolder holder = GetComponent<ResourceHolder>();
        // Returns before reading the stream, so none of the scalars are consumed when no holder
        // exists.
        if (holder == null)
            return os;

        int i = 0;
        grid = holder.holdedResource[i++] as UIGrid;
        listItemPrefab = holder.holdedResource[i++] as GameObject;
        highlightPrefab = holder.holdedResource[i++] as GameObject;

        loadThreshold = os.unmarshal_int();
        useSpawner = os.unmarshal_boolean();
        showDimmerWhileLoading = os.unmarshal_boolean();
        autoSelectFirst = os.unmarshal_boolean();

        // The enum travels as its int value and is cast back here.
        animType = (UIGrid.AnimationType)os.unmarshal_int();
        return os;
    }

    #endregion
}
