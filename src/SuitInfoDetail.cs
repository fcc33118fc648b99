/*
 * Shows the item set an item belongs to: the names of its members, the item's info text and its
 * icon, which scales up from a tenth of its size. Render looks up the item's subjoin record and
 * then its set, stopping early if either is missing. marshal and unmarshal store the labels and
 * texture in a ResourceHolder array.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.io;

public class SuitInfoDetail : DetailComponent<com.syvanex.data.Item>, IMarshalableBehavior
{
    public const int MarshalId = 0x0B;

    public UILabel[] suitNames;
    public UILabel info;
    public UITexture texture;

    public override void Awake()
    {
        base.Awake();
    }

    public void OnDisable()
    {
        foreach (UILabel label in suitNames)
            label.text = string.Empty;
        info.text = string.Empty;
    }

    public override IEnumerator Render()
    {
        var subJoin = GameData.instance.GetSubjoin(data.id);
        if (subJoin == null)
            yield break;
        var suit = GameData.instance.GetSuitInfo(subJoin.suit);
        if (suit == null)
            yield break;
        int i = 0;
        // Assumes the set has no more members than suitNames has labels; labels beyond the set
        // count are cleared.
        foreach (int itemId in suit.suitItems)
        {
            var item = GameData.instance.getItem(itemId);
            suitNames[i++].text = (item != null) ? item.name : string.Empty;
        }
        for (; i < suitNames.Length; ++i)
            suitNames[i].text = string.Empty;
        info.text = data.info;

        string path = GameData.instance.GetIconPath(data);
        var loader = GetLoader();
        yield return loader.Load(path);
        Texture2D texture2d = AssetLoader.getResource<Texture2D>(path);
        texture.mainTexture = texture2d;
        // Starts the icon small and tweens it over half a second to DepotWindow.textureScale; the
        // tween component is removed when it finishes.
        texture.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        TweenScale tween = TweenScale.Begin(texture.gameObject, 0.5f, DepotWindow.textureScale);
        tween.removeWhenFinished = true;
    }

    #region marshal
    
    public OctetsStream marshal(OctetsStream os)
    {
        ResourceHolder holder = GetComponent<ResourceHolder>();
        if (holder == null)
            holder = gameObject.AddComponent<ResourceHolder>();
        // Layout: slot 0 info, slot 1 texture, slots 2 onward the suit name labels in order, so 3
        // labels make an array of 5.
        holder.holdedResource = new UnityEngine.Object[suitNames.Length + 2];
        holder.holdedResource[0] = info;
        holder.holdedResource[1] = texture;
        for (int i = 0, j = 2; i < suitNames.Length; ++i, ++j)
        {
            holder.holdedResource[j] = suitNames[i];
        }
        return os;
    }

    public OctetsStream unmarshal(OctetsStream os)
    {
        ResourceHolder holder = GetComponent<ResourceHolder>();
        if (holder == null)
            return os;

        info = holder.holdedResource[0] as UILabel;
        texture = holder.holdedResource[1] as UITexture;
        // The label count is the array length minus the two fixed slots; an array of 5 restores 3
        // labels.
        suitNames = new UILabel[holder.holdedResource.Length - 2];
        for (int i = 0, j = 2; i < suitNames.Length; ++i, ++j)
        {
            suitNames[i] = holder.holdedResource[j] as UILabel;
        }
        return os;
    }

    #endregion
}
