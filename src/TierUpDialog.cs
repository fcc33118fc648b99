/*
 * When shown, looks up the tier for the current rank points, loads its icon through the dialog's
 * loader (created in Awake by InitLoader) and assigns the texture. marshal and unmarshal keep the
 * tier texture reference in slot 0 of a ResourceHolder.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;
using com.syvanex.io;

public class TierUpDialog : CloseDialog, IMarshalableBehavior, IMarshalableBehaviorPrev1219
{
    public const int MarshalId = 41;

    public UITexture tier;

    public override void Awake()
    {
        base.Awake();
        
        InitLoader();
    }

    IEnumerator RenderTask()
    {
        com.syvanex.data.Tier data = GameData.instance.GetTierByScore(UserManager.RankPoint);
        string path = GameData.instance.GetTierPath(data);

        // The load must finish before getResource is called, because getResource reads the loaded
        // asset by path.
        yield return loader.Load(path, true, true);

        tier.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }

    public void OnShowDialog()
    {
        StartCoroutine(RenderTask());
    }

    #region marshal helper
    public OctetsStream marshal(OctetsStream os)
    {
        ResourceHolder holder = GetComponent<ResourceHolder>();
        if (holder == null)
        {
            holder = gameObject.AddComponent<ResourceHolder>();
        }
        holder.holdedResource = new UnityEngine.Object[1];
        holder.holdedResource[0] = tier;
        return os;
    }

    public OctetsStream unmarshal(OctetsStream os)
    {
        ResourceHolder holder = GetComponent<ResourceHolder>();
        if (holder == null)
        {
            return os;
        }
        tier = holder.holdedResource[0] as UITexture;
        return os;
    }
    #endregion
}
