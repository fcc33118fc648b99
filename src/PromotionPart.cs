/*
 * One slot in a part's refit progress track, keyed by refitid. Refresh compares the part's
 * progress count with refitid. It marks the slot complete, collecting (the next step, with its
 * price) or neither, and loads the finished or unfinished icon. When a progress event fills this
 * exact slot, it spawns a focus effect. The slot refreshes on enable and on browse, immediately on
 * progress, and PromoteTime seconds after a promotion.
 */
using UnityEngine;
using System.Collections;

public class PromotionPart : MonoBehaviour
{
    public const float PromoteTime = 1.5F;
    public const float ProgressTime = 0.5F;

    public GameObject focusEffect;
    private GameObject focusObj;

    private GameObject collecting;
    private GameObject complete;
    private UITexture texture;
    private UILabel price;
    private int renderIndex;

    /// <summary>
    /// The slot counts as done once progress reaches refitid. The same id selects the refit entry
    /// whose icon is shown.
    /// </summary>
    public int refitid = 1;

    public void Awake()
    {
        collecting = transform.FindChild("Collecting").gameObject;
        complete = transform.FindChild("Complete").gameObject;
        texture = transform.FindChild("Texture").GetComponent<UITexture>();
        price = transform.FindChild("Collecting/PointsVal").GetComponent<UILabel>();
    }

    protected void OnEnable()
    {
        this.Refresh();

        Strengthener.ProgressGun += this.OnProgressGun;
        Strengthener.PromoteGun += this.OnPromoteGun;
        Strengthener.BrowseGun += this.OnBrowseGun;
    }

    protected void OnDisable()
    {
        Strengthener.ProgressGun -= this.OnProgressGun;
        Strengthener.PromoteGun -= this.OnPromoteGun;
        Strengthener.BrowseGun -= this.OnBrowseGun;

        if(focusObj != null)
        {
            Destroy(focusObj);
            focusObj = null;
        }
    }

    private void OnProgressGun(int gunid, int progress)
    {
        this.Refresh(true);
    }

    private void OnPromoteGun(int gunid)
    {
        Invoke("Refresh", PromoteTime);
    }

    private void OnBrowseGun(int version)
    {
        this.Refresh();
    }

    private void Refresh()
    {
        this.Refresh(false);
    }

    private void Refresh(bool progressed)
    {
        var part = Strengthener.CurrentPart;
        if(part == null) return;

        var version = Strengthener.CurrentVersion;
        var maxVersion = ResearchData.GetMaxVersion(part.modelType);
        var isMaxVersion = maxVersion <= version;
        var prog = Strengthener.GetGunProgress(part.id);

        // finish is true when an earlier version is selected, when progress has reached this slot,
        // or when the current version is the maximum and is selected. For example, refitid 3 with
        // progress 2 on a selected non-max version gives finish false and nextProgress true, so
        // collecting shows with the price.
        var finish = version > Strengthener.VersionType || prog >= refitid || (isMaxVersion && version == Strengthener.VersionType);
        var nextProgress = !isMaxVersion && version == Strengthener.VersionType && prog == refitid - 1;

        // Only the slot just reached gets the focus effect. If progress moves from 2 to 3, slot 3
        // fires. Any previous effect is destroyed first.
        if(progressed && prog == refitid)
        {
            if(focusObj != null) Destroy(focusObj);
            focusObj = (GameObject)GameObject.Instantiate(focusEffect, texture.transform.position + Vector3.back, transform.rotation);
            focusObj.transform.parent = transform;
        }

        var entry = GameData.instance.GetRefitEntry(refitid);
        if(gameObject.activeInHierarchy)
            StartCoroutine(RenderTexture(entry.icon, finish));
        // At the maximum version both the complete and collecting markers stay hidden.
        complete.SetActive(!isMaxVersion && finish);
        collecting.SetActive(!isMaxVersion && !finish && nextProgress);

        if(!finish)
        {
            price.text = part.price.ToString();
        }
    }

    private IEnumerator RenderTexture(string path, bool finish)
    {
        yield return 0;
        // Each call takes a new index after the one-frame wait. Only the latest call applies its
        // texture, so a slower earlier load can't overwrite a newer icon.
        var tmpIndex = ++renderIndex;
        var loader = WindowMgr.current.loader;
        path = GameData.instance.GetPartPath(path, finish);
        yield return loader.Load(path, true);

        if(tmpIndex == renderIndex)
        {
            texture.mainTexture = AssetLoader.getResource<Texture2D>(path);
        }
    }
}
