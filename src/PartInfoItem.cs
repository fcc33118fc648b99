/*
 * Fills one row of part information. RenderItem looks the part id up in the part and item config
 * maps, loads the item icon through the given loader, and sets the level sprite, name and info
 * text. marshal and unmarshal keep the four UI references in a ResourceHolder in a fixed order.
 */
using System.Collections;
using com.syvanex.io;
using UnityEngine;

public class PartInfoItem : MonoBehaviour, IMarshalableBehavior, IMarshalableBehaviorPrev1219, IMarshalableBehaviorPrev0126 {
    public const int MarshalId = 56;
    
    public UITexture partTex;
    public UISprite partLevelSpr;
    public UILabel partNameLabel;
    public UILabel partInfoLabel;
    
    /// <summary>
    /// A missing config only logs a warning. Rendering then continues with no texture, the empty
    /// level sprite at index 0 and empty strings, so an unknown id still yields a row. The icon is
    /// assigned only after its load finishes, so a caller that yields on this gets a completed row.
    /// </summary>
    public IEnumerator RenderItem(AssetLoader loader, int partId) {
        com.syvanex.data.Componet partCfg;
        if (!GameData.instance.partMap.TryGetValue(partId, out partCfg)) {
            Debug.LogWarning("not found partId(" + partId + ") in partMap");
        }
        com.syvanex.data.Item itemCfg;
        if (!GameData.instance.itemMap.TryGetValue(partId, out itemCfg)) {
            Debug.LogWarning("not found partId(" + partId + ") in itemMap");
        }
        if (itemCfg != null) {
            string path = "UI/Images/Icon/Item/" + itemCfg.spriteName;
            yield return loader.Load(path, true, true);
            partTex.transform.localScale = new Vector3(260, 110, 1);
            partTex.mainTexture = AssetLoader.getResource<Texture2D>(path);
        } else {
            partTex.mainTexture = null;
        }
        partLevelSpr.spriteName = PartItem.LEVEL_SPR_NAMES[partCfg != null ? partCfg.level : 0];
        partNameLabel.text = itemCfg != null ? itemCfg.name : string.Empty;
        // The first line is the item info; the second is desc1 inside an NGUI color tag. Either
        // side is empty when its config is missing.
        partInfoLabel.text = string.Format("{0}\n[8c8c8c]{1}", itemCfg != null ? itemCfg.info : string.Empty, partCfg != null ? partCfg.desc1 : string.Empty);
    }
    
    public OctetsStream marshal(OctetsStream os) {
        ResourceHolder rh = GetComponent<ResourceHolder>();
        if (rh == null) rh = gameObject.AddComponent<ResourceHolder>();
        int idx = 0, length = 4;
        rh.holdedResource = new Object[length];
        rh.holdedResource[idx++] = partTex;
        rh.holdedResource[idx++] = partLevelSpr;
        rh.holdedResource[idx++] = partNameLabel;
        rh.holdedResource[idx++] = partInfoLabel;
        return os;
    }
    
    public OctetsStream unmarshal(OctetsStream os) {
        ResourceHolder rh = GetComponent<ResourceHolder>();
        if (rh == null) {
            return os;
        }
        int idx = 0;
        partTex = (UITexture)rh.holdedResource[idx++];
        partLevelSpr = (UISprite)rh.holdedResource[idx++];
        partNameLabel = (UILabel)rh.holdedResource[idx++];
        partInfoLabel = (UILabel)rh.holdedResource[idx++];
        return os;
    }
}
