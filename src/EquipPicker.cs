/*
 * Displays one equipped item in a slot: icon, name, star level, level tag, durability bar and
 * remaining-time label. SetDataSource takes the static item definition and looks up the player's
 * own copy in DepotManager, and RenderGeneralInfo draws from both. Icon display is split into
 * PrepareResource, which loads through the current window's loader, and RenderPreparedResource,
 * which reads the loaded texture; Render chains the two for a single picker. Reset and OnDisable
 * return the slot to empty, restoring the label text captured in Awake.
 */
using System.Collections;
using UnityEngine;
using pbr = com.syvanex.data;

public class EquipPicker : MonoBehaviour {
    const float fulldurable = 100f; 
    public UISlider durable;
    public UISprite icon;
    public UITexture weapon;
    public EquipLevel starSprite;
    public UILabel itemName;
    public int position;
    public int group;
    pbr.Item mData;
    public UILabel leftTime; 
    public GameObject leftTimeObj; 
    public GameObject broken;
    public GameObject durableBar;
    public UISprite levelTag; 
    public UISprite partCountBgSpr; 
    public UISprite partCountSpr;
    /// <summary>
    /// Label text as found in Awake; Reset puts it back when the slot empties.
    /// </summary>
    private string ItemDesc;
    private com.syvanex.item.Item item;

    public bool valid {
        get { return mData != null; }
    }

    public void Awake() {
        // Children found by name fill in references not set in the inspector.
        if (partCountSpr == null && transform.FindChild("partCountSpr") != null) {
            partCountSpr = transform.FindChild("partCountSpr").GetComponent<UISprite>();
        }

        if (itemName == null) {
            Transform itemTrans = transform.FindChild("Label");
            if (itemTrans != null) {
                itemName = itemTrans.GetComponent<UILabel>();
            }
        }
        if (itemName != null) {
            ItemDesc = itemName.text;
        }

        if (durable != null) {
            durable.gameObject.SetActive(false);
        }
        if (durableBar == null) {
            Transform durabray = transform.FindChild("Durable");
            if (durabray != null) {
                durableBar = durabray.gameObject;
            }
        }
        if (durableBar != null) {
            durableBar.SetActive(true);
        }
        
        // weapon is dereferenced unconditionally here and elsewhere, so it must be assigned.
        Judger.GetLevelTag (weapon.transform.parent, ref levelTag);
    }

    public pbr.Item data {
        get { return mData; }
    }

    public void SetDataSource(pbr.Item dataSource) {
        mData = dataSource;
        // item stays null when the depot has no copy, and RenderGeneralInfo then skips durability
        // and expiry.
        item = mData != null ? DepotManager.GetDynamic(mData.id) : null;
    }

    public void RecuverDuration() {
        if (durable != null) {
            durable.sliderValue = 1f;
        }
    }

    public void RenderPreparedResource() {
        // Needs mData set and the texture already loaded by PrepareResource.
        string path = GameData.instance.GetIconPath(mData);
        Texture2D resource = AssetLoader.getResource<Texture2D>(path);
        weapon.mainTexture = resource;
		NGUITools.SetActive (weapon.gameObject, true);
        if (icon != null) {
            // The placeholder icon shows only when no texture was found.
            NGUITools.SetActive(icon.gameObject, resource == null);
        }
    }

    public IEnumerator PrepareResource() {
        string path = GameData.instance.GetIconPath(mData);
        AssetLoader loader = WindowMgr.current.loader;
        // The texture is loaded into the current window's loader, where AssetLoader.getResource
        // finds it later.
        yield return loader.Load(path, true, true);
    }

    public IEnumerator Render() {
        RenderGeneralInfo();
        yield return StartCoroutine(PrepareResource());
        RenderPreparedResource();
    }
    
    public void RenderGeneralInfo() {
        // Requires mData; callers check data before calling.
        Judger.SetLevelTag(levelTag, mData.levelTag);
        starSprite.SetLevel(mData);

        if (itemName != null) {
            itemName.text = mData.name;
        }

        // This branch returns without touching the durability bar.
        if (item == null) {
            NGUITools.SetActive(broken, false); //按照最新设计，无耐久值表现与可用无二 
            if (leftTimeObj != null) {
                leftTimeObj.SetActive(false);
            }
            if ((partCountBgSpr != null) && (partCountSpr != null)) {
                partCountBgSpr.gameObject.SetActive(false);
                partCountSpr.gameObject.SetActive(false);
            }
            return;
        }
        //标准化耐久值的表现 
        
        if (mData.durability > 0) { 
            // A duration below 1 counts as broken and hides the bar.
            if (item.duration < 1) {
                NGUITools.SetActive (broken, true);
                durable.gameObject.SetActive(false);
            }
            else {
                NGUITools.SetActive (broken, false);
                durable.gameObject.SetActive(true);
                // The slider value is derived by DepotManager from the current duration and the
                // item's maximum durability.
                durable.sliderValue = DepotManager.GetDisplayedDurationValue(item.duration, mData.durability);
            }
        }
        else {
            NGUITools.SetActive (broken, false);
            durable.gameObject.SetActive(false);
        }
        
        // A desttime below 1 means no expiry, so the time label is hidden.
        if (leftTimeObj != null) {
            if (item.desttime < 1)
                leftTimeObj.SetActive (false);
            else {
                leftTimeObj.SetActive (true);
                System.DateTime endTime = CalendarUtil.timeToServer (item.desttime);
                System.DateTime now = System.DateTime.Now;
                // Whole seconds left, negative once the end time has passed; for example, 90
                // seconds before expiry passes 90.
                int residue = (int)(endTime - now).TotalSeconds;
                leftTime.text = DepotManager.GetLeftTimeStr (residue);
            }
        }
    }

    /// <summary>
    /// Beyond Reset, this also clears the level tag.
    /// </summary>
    public void OnDisable() {
        Reset();
        weapon.mainTexture = null;
        Judger.SetLevelTag(levelTag, null);
    }

    /// <summary>
    /// After this valid is false, the weapon texture is hidden and the placeholder icon shown; the
    /// durability slider drops to 0 but stays visible.
    /// </summary>
    public void Reset() {
        mData = null;
        item = null;
        weapon.mainTexture = null;
        NGUITools.SetActive(weapon.gameObject, false);
        if (icon != null) {
            NGUITools.SetActive(icon.gameObject, true);
        }
        starSprite.gameObject.SetActive(false);
        if (broken != null) {
            broken.SetActive(false);
        }
        if (leftTimeObj != null) {
            leftTimeObj.SetActive(false);
        }
        if (durable != null) {
            durable.sliderValue = 0f;
        }
        if (itemName != null) {
            itemName.text = ItemDesc;
        }
        

    }
}
