/*
 * Shows one prop in the carousel. Render stores the prop as Data, fills the name and price, and
 * loads the icon in a coroutine. Clear empties the slot and hides its parts. SetOwned switches the
 * owned marker and the background sprite together; it is called on render and again whenever
 * FightManager reports a buff change for the owner.
 */
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;

public class PVEPropCarouselItemCell : MonoBehaviour
{
    private const string Normal = "BG_RoomItem";
    private const string Select = "BG_RoomItem3";

    public GameObject bgObj;
    public GameObject prizeObj;

    public UITexture Icon;
    public UILabel Name;
    public GameObject Owned;
    public UISprite BG;
    public UISprite currency;
    public UILabel price;

    /// <summary>
    /// Null means the slot is empty; the carousel's click handler relies on this to ignore empty
    /// cells.
    /// </summary>
    public InitialProp Data { get; private set; }

    protected void Awake()
    {
        if (BG == null)
        {
            // BG comes from the inspector or, if unset, from the UISprite on bgObj; Clear and
            // SetOwned both tolerate a null BG.
            BG = bgObj.GetComponent<UISprite>();
        }
        Clear();
    }

    public void Render(InitialProp prop)
    {
        this.Data = prop;
        this.Name.text = prop.name;
        bgObj.SetActive(true);
        prizeObj.SetActive(true);
        // The initial owned state comes from the room, so a prop already bought shows as selected
        // at once.
        SetOwned(CurrentRoom.instance.ContainBuff(prop.Id));
        GameData.SetIconPrice(currency, price, prop.gem, prop.bloodGem, prop.gold, 0, 0);
        StartCoroutine(RenderTask());
    }

    protected void OnEnable()
    {
        FightManager.BuffChanged += OnBuffChanged;
    }

    protected void OnDisable()
    {
        // Disabling empties the slot, so a re-enabled cell stays blank until Render is called
        // again.
        Clear();
        FightManager.BuffChanged -= OnBuffChanged;
    }

    void OnBuffChanged(int roleid, int buffid, bool add)
    {
        // Only changes for this cell's prop and for the owner's role are applied; add true shows
        // the owned look, false the normal one.
        if (Data != null && Data.Id == buffid && UserManager.isOwner(roleid))
        {
            SetOwned(add);
        }
    }

    public void Clear()
    {
        this.Data = null;
        this.Name.text = string.Empty;
        this.Icon.mainTexture = null;
        if (BG != null)
        {
            BG.spriteName = Normal;
        }
        this.Owned.SetActive(false);
        bgObj.SetActive(false);
        prizeObj.SetActive(false);
    }

    public void SetOwned(bool own = true)
    {
        this.Owned.SetActive(own);
        if (BG != null)
        {
            BG.spriteName = own ? Select : Normal;
        }
    }

    IEnumerator RenderTask()
    {
        // Waits one frame before reading Data and starting the icon load.
        yield return 0;
        var loader = WindowMgr.current.loader;
        var path = GameData.GetInitialPropPath(Data.icon);
        // The texture is applied only after the loader finishes, fetched from AssetLoader by the
        // same path.
        yield return loader.Load(path, true, true);
        Icon.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }
}
