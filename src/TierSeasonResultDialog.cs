/*
 * Shows the season-reset result: the previous point total, the tier for the current score, and the
 * points above that tier's floor. The icon loads asynchronously through the dialog's loader, which
 * InitLoader creates in Awake. OnDisable clears the icon and text. marshal stores close, icon and
 * info in that order in a ResourceHolder, and unmarshal reads them back in the same order, so the
 * two must change together.
 */
using UnityEngine;

public class TierSeasonResultDialog : CloseDialog, com.syvanex.io.IMarshalableBehavior, com.syvanex.io.IMarshalableBehaviorPrev1219, com.syvanex.io.IMarshalableBehaviorPrev0126
{
    public const int MarshalId = 65;

    public UITexture icon;

    public UILabel info;

    public override void Awake()
    {
        base.Awake();

        InitLoader();
    }

    public void OnShowDialog()
    {
        int prevscore = FightManager.ResetPoint.prevpoint;
        int currentscore = FightManager.ResetPoint.currpoint;

        com.syvanex.data.Tier prevtier = GameData.instance.GetTierByScore(currentscore);

        // Clamped at zero. Example: a current score of 900 against a tier floor of 1000 would give
        // -100 and is shown as 0.
        int remianScore = currentscore - prevtier.score;

        if (remianScore < 0)
        {
            remianScore = 0;
        }

        info.text = TextPool.Get(3002, prevscore, prevtier.name, remianScore);

        // The icon is set in the load callback, once the texture is ready.
        loader.Load(GameData.instance.GetTierPath(prevtier),
            item =>
            {
                icon.mainTexture = item.getResource<Texture2D>();
            });

    }

    public override void OnDisable()
    {
        base.OnDisable();

        icon.mainTexture = null;

        info.text = string.Empty;
    }

    public com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream os)
    {
        int i = 0;
        int count = 3;
        ResourceHolder holder = GetComponent<ResourceHolder>();
        if (holder == null) holder = gameObject.AddComponent<ResourceHolder>();
        holder.holdedResource    = new UnityEngine.Object[count];
        holder.holdedResource[i++] = close;
        holder.holdedResource[i++] = icon;
        holder.holdedResource[i++] = info;
        return os;
    }

    public com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream os)
    {
        ResourceHolder holder = GetComponent<ResourceHolder>();

        if (holder == null)
        {
            return os;
        }

        int i = 0;
        close = (holder.holdedResource[i++] as GameObject);
        icon  = (holder.holdedResource[i++] as UITexture);
        info  = (holder.holdedResource[i++] as UILabel);
        return os;
    }
}
