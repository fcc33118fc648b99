/*
 * Slot showing one part's icon, level sprite, count and name, used both in the part list and as
 * the combine window's source and target slots. SetItem loads everything from config for a part
 * id, ChangeItemCount updates only the count and its look, and ClearItem resets the slot to empty
 * with PartId 0. Clicks go to the onClick delegate.
 */
using System.Collections;
using System.Collections.Generic;
using com.syvanex.io;
using UnityEngine;

public class PartItem : MonoBehaviour, IMarshalableBehavior, IMarshalableBehaviorPrev1219, IMarshalableBehaviorPrev0126 {
    public const int MarshalId = 54;

    public const string LEVEL_SPR_NAME_PREFIX = "Icon_PartsRank";
    public const string LEVEL_SPR_NAME_E = "Icon_PartsRankE";
    public const string LEVEL_SPR_NAME_D = "Icon_PartsRankD";
    public const string LEVEL_SPR_NAME_C = "Icon_PartsRankC";
    public const string LEVEL_SPR_NAME_B = "Icon_PartsRankB";
    public const string LEVEL_SPR_NAME_A = "Icon_PartsRankA";
    public const string LEVEL_SPR_NAME_S = "Icon_PartsRankS";
    /// <summary>
    /// Indexed by the config level: 0 is the empty name used when the part config is missing, and
    /// levels 1 to 6 map to E through S. LEVEL_NAMES uses the same index for the letter alone.
    /// </summary>
    public static readonly string[] LEVEL_SPR_NAMES = {
        string.Empty, LEVEL_SPR_NAME_E, LEVEL_SPR_NAME_D, LEVEL_SPR_NAME_C, LEVEL_SPR_NAME_B, LEVEL_SPR_NAME_A, LEVEL_SPR_NAME_S
    };
    
    public static readonly string[] LEVEL_NAMES = {
        string.Empty, "E", "D", "C", "B", "A", "S"
    };
    
    public UISprite bgSpr;
    public UITexture partTex;
    public UISprite partLevelSpr;
    public UILabel countLabel;
    public UILabel partLabel;
    public UISprite redPointSpr;
    
    /// <summary>
    /// 0 means the slot is empty; the combine window refuses to combine while PartId &lt;= 0.
    /// </summary>
    public int PartId { get; private set;}
    public int Count { get; private set;}
    
    public com.syvanex.data.Item ItemCfg { get; private set;}
    public com.syvanex.data.Componet PartCfg { get; private set;}
    
    public bool ShowCombinedRedPoint { get; set; }

    public System.Action<PartItem> onClick;
    
    public void ClearItem() {
        PartId = 0;
        Count = 0;
        ItemCfg = null;
        PartCfg = null;
        partTex.mainTexture = null;
        partLevelSpr.spriteName = null;
        partLevelSpr.gameObject.SetActive(false);
        countLabel.text = string.Empty;
        partLabel.text = string.Empty;
    }
    
    /// <summary>
    /// A missing config only logs a warning and leaves the matching property null. PartId and Count
    /// are set only after the icon load, so while the coroutine waits, the slot still reports its
    /// old part.
    /// </summary>
    public IEnumerator SetItem(AssetLoader loader, int partId, int count = 1) {
        com.syvanex.data.Componet partCfg;
        if (!GameData.instance.partMap.TryGetValue(partId, out partCfg)) {
            Debug.LogWarning("not found partId(" + partId + ") in partMap");
        }
        PartCfg = partCfg;
        com.syvanex.data.Item itemCfg;
        if (!GameData.instance.itemMap.TryGetValue(partId, out itemCfg)) {
            Debug.LogWarning("not found partId(" + partId + ") in itemMap");
        }
        ItemCfg = itemCfg;
        if (itemCfg != null) {
            string path = "UI/Images/Icon/Item/" + itemCfg.spriteName;
            yield return loader.Load(path, true, true);
            partTex.mainTexture = AssetLoader.getResource<Texture2D>(path);
        } else {
            partTex.mainTexture = null;
        }
        partLevelSpr.gameObject.SetActive(true);
        partLevelSpr.spriteName = LEVEL_SPR_NAMES[partCfg != null ? partCfg.level : 0];
        countLabel.text = count.ToString();
        partLabel.text = itemCfg != null ? itemCfg.name : string.Empty;
        this.PartId = partId;
        this.Count = count;
        if (redPointSpr != null) {
            // Shown from a count of five up when ShowCombinedRedPoint is set, so 4 hides it and 5
            // shows it. Five is the source count for one combine in the combine window.
            redPointSpr.gameObject.SetActive(ShowCombinedRedPoint && !(count < 5));
        }
        // A zero count greys out the background and the icon.
        bgSpr.color = count > 0 ? Color.white : Color.gray;
        partTex.color = count > 0 ? Color.white : Color.gray;
        partTex.transform.localScale = new Vector3(208, 88, 1);
    }

    public void ChangeItemCount(int count) {
        // Count never goes below zero.
        this.Count = count > 0 ? count : 0;
        countLabel.text = count.ToString();
        if (redPointSpr != null) {
            redPointSpr.gameObject.SetActive(ShowCombinedRedPoint && !(count < 5));
        }
        bgSpr.color = count > 0 ? Color.white : Color.gray;
        partTex.color = count > 0 ? Color.white : Color.gray;
    }

    public void ChangeSeleted(bool seleted) {
        // Swaps the background sprite to mark the slot as selected.
        bgSpr.spriteName = seleted ? "BG_PartsWindow2" : "BG_PartsWindow";
    }
    
    /// <summary>
    /// Called by NGUI's OnClick message; forwards to onClick when one is set.
    /// </summary>
    private void OnClick() {
        if (onClick != null) {
            onClick(this);
        }
    }
    
    /// <summary>
    /// Six UI references go into fixed slots that unmarshal reads back by the same positions;
    /// nothing is written to the stream.
    /// </summary>
    public OctetsStream marshal(OctetsStream os) {
        ResourceHolder rh = GetComponent<ResourceHolder>();
        if (rh == null) rh = gameObject.AddComponent<ResourceHolder>();
        int idx = 0, length = 6;
        rh.holdedResource = new Object[length];
        rh.holdedResource[idx++] = bgSpr;
        rh.holdedResource[idx++] = partTex;
        rh.holdedResource[idx++] = partLevelSpr;
        rh.holdedResource[idx++] = countLabel;
        rh.holdedResource[idx++] = partLabel;
        rh.holdedResource[idx++] = redPointSpr;
        return os;
    }
    
    public OctetsStream unmarshal(OctetsStream os) {
        ResourceHolder rh = GetComponent<ResourceHolder>();
        if (rh == null) {
            return os;
        }
        int idx = 0;
        bgSpr = (UISprite)rh.holdedResource[idx++];
        partTex = (UITexture)rh.holdedResource[idx++];
        partLevelSpr = (UISprite)rh.holdedResource[idx++];
        countLabel = (UILabel)rh.holdedResource[idx++];
        partLabel = (UILabel)rh.holdedResource[idx++];
        redPointSpr = (UISprite)rh.holdedResource[idx++];
        return os;
    }
}
