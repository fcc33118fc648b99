/*
 * Holds one season's score and draws it as a list row. RenderTask picks the row title from the
 * season. It then shows either a no-tier text for a negative score or a tier text. Finally it
 * loads that tier's icon through the current window's loader and assigns it.
 */
using System.Collections;
using com.syvanex.data;
using com.syvanex.io;
using UnityEngine;

public class HistoryTierItemData
{
    public int season;
    public int score;

    /// <summary>
    /// Same ordering as HistoryTierDialog.Compare, with later seasons first.
    /// </summary>
    public int CompareTo(HistoryTierItemData other)
    {
        return other.season - season;
    }
}

public class HistoryTierItem : BaseListItem<HistoryTierItemData>, IMarshalableBehavior, IMarshalableBehaviorPrev1219
{
    new public const int MarshalId = 39;

    public UILabel title;
    public UILabel tier;
    public UILabel score;
    public UITexture icon;

    public override void Awake()
    {
        score.text = string.Empty;
    }

    protected override IEnumerator RenderTask()
    {
        // Title text ids are offset by the season, so season 3 reads text 100003.
        title.text = TextPool.Get(100000 + data.season);

        // A negative score means no tier: text 832 is shown, the icon is cleared and no asset is
        // loaded.
        if (data.score < 0)
        {
            tier.text = TextPool.Get(832);
            icon.mainTexture = null;
            yield break;
        }

        Tier src = GameData.instance.GetTierByScore(data.score);
        // Season 1 shows the raw score through text 834; every other season shows the tier name
        // through text 833.
        if (data.season == 1)
            tier.text = TextPool.Get(834, data.score);
        else
            tier.text = TextPool.Get(833, src.name);

        string path = GameData.instance.GetTierPath(src);
        AssetLoader loader = WindowMgr.current.loader;
        // The texture is read only after Load has finished, so getResource runs on an asset that
        // has been loaded.
        yield return loader.Load(path);
        icon.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }

    public OctetsStream marshal(OctetsStream os)
    {
        ResourceHolder sh = GetComponent<ResourceHolder>();
        if (sh == null)
            sh = gameObject.AddComponent<ResourceHolder>();

        sh.holdedResource = new Object[4];
        sh.holdedResource[0] = title;
        sh.holdedResource[1] = tier;
        sh.holdedResource[2] = score;
        sh.holdedResource[3] = icon;

        return os;
    }

    public OctetsStream unmarshal(OctetsStream os)
    {
        ResourceHolder sh = GetComponent<ResourceHolder>();
        if (sh == null)
            return os;

        title = (UILabel)sh.holdedResource[0];
        tier = (UILabel)sh.holdedResource[1];
        score = (UILabel)sh.holdedResource[2];
        icon = (UITexture)sh.holdedResource[3];

        return os;
    }
}
