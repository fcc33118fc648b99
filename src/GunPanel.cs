/*
 * Runs a popup with five weapon slots. Awake wires each slot's click and hides the panel. Show
 * decides whether the guide state allows opening or closing it, then calls EnableWeapons.
 * EnableWeapons turns each slot on or off from the hero's equipment and places the grid above or
 * below the parent. A click passes that slot's number to GameUIFacade.SelectWeapon and closes the
 * panel. The static Instance is set in Awake and cleared in OnDestroy.
 */
using System;
using UnityEngine;
using client.data;

[Serializable]
public class GunPanel : MonoBehaviour
{
    public GameObject panel;
    public SketchGrid mainSketch;
    public SketchGrid viceSketch;
    public SketchGrid daggerSketch;
    public SketchGrid grenadeSketch;
    public SketchGrid specialSketch;
    public GunLayout gunLayout;

    /// <summary>
    /// Set to the parent in Awake. EnableWeapons reads its local y to choose which way the grid
    /// opens.
    /// </summary>
    private Transform weaponTrans = null;

    /// <summary>
    /// Distance of the grid from the panel centre. It is negated when the grid opens downward.
    /// </summary>
    public float Offset = 42F;

    public static GunPanel Instance
    {
        get;
        private set;
    }

    public void Awake()
    {
        Instance = this;
        weaponTrans = transform.parent;

        // The panel starts hidden, and each slot's type marker is switched off until SetDetail
        // runs.
        NGUITools.SetActive(panel, false);
        UIEventListener.Get(mainSketch.gameObject).onClick += OnMainWeapon;
        UIEventListener.Get(viceSketch.gameObject).onClick += OnViceWeapon;
        UIEventListener.Get(daggerSketch.gameObject).onClick += OnDagger;
        UIEventListener.Get(grenadeSketch.gameObject).onClick += OnGrenade;
        UIEventListener.Get(specialSketch.gameObject).onClick += OnSpecial;
        mainSketch.sketchType.gameObject.SetActive(false);
        viceSketch.sketchType.gameObject.SetActive(false);
        daggerSketch.sketchType.gameObject.SetActive(false);
        grenadeSketch.sketchType.gameObject.SetActive(false);
        specialSketch.sketchType.gameObject.SetActive(false);
    }

    /// <summary>
    /// 显示/隐藏UI事件
    /// </summary>

    public bool Show(bool visible)
    {
        // While the guide is undone and not yet taken in, the request is refused and the panel is
        // left as it is.
        if (AGreenGuider.IsUndone && !AGreenGuider.HasTakeIn)
        {
            return false;
        }

        // In guide mode, hiding is refused. Showing points the guide indicator at the main slot.
        if (AGreenGuider.GuideMass)
        {
            if (!visible)
            {
                return false;
            }

            com.syvanex.data.GameGuide guide = GuideConfigs.Instance.GetGuide(AGreenGuider.CurrentID);
            GreenPanel.Instance.Indicate(mainSketch.gameObject, guide.indicator);
        }

        NGUITools.SetActive(panel, visible);

        if (visible)
        {
            EnableWeapons();
        }

        return true;
    }

    public bool IsVisible
    {
        get
        {
            return panel.activeSelf;
        }
    }

    public void OnDestroy()
    {
        Instance = null;
    }

    void EnableWeapons()
    {
        PlayerData heroData = client.DataPool.HeroData;
        if (heroData == null)
        {
            return;
        }

        // The main slot opens once the guide is done or taken in. The other slots need the guide
        // done. Grenade and special slots also need more than zero ammo in the clip of the same
        // slot number.
        int mainid = heroData.GetEquipID(11);
        bool mainbool = mainid != -1 && (AGreenGuider.IsDone || AGreenGuider.HasTakeIn);
        AvailWeapon(mainbool, mainSketch, mainid, heroData.weaponid);

        int viceid = heroData.GetEquipID(12);
        bool vicebool = AGreenGuider.IsDone && viceid != -1;
        AvailWeapon(vicebool, viceSketch, viceid, heroData.weaponid);

        int knifeid = heroData.GetEquipID(50);
        bool knifebool = AGreenGuider.IsDone && knifeid != -1;
        AvailWeapon(knifebool, daggerSketch, knifeid, heroData.weaponid);

        int grenadeid = heroData.GetEquipID(41);
        bool grenadebool = AGreenGuider.IsDone && grenadeid != -1 && heroData.GetAmmoInClip(41) > 0;
        AvailWeapon(grenadebool, grenadeSketch, grenadeid, heroData.weaponid);

        int specialid = heroData.GetEquipID(42);
        bool specialbool = AGreenGuider.IsDone && specialid != -1 && heroData.GetAmmoInClip(42) > 0;
        AvailWeapon(specialbool, specialSketch, specialid, heroData.weaponid);

        // 布局武器面板
        float position = Offset;
        GunLayout.Direction dir = GunLayout.Direction.Up;
        if (weaponTrans.localPosition.y > 0)
        {
            dir = GunLayout.Direction.Down;
            position = -Offset;
        }

        Vector3 itr = gunLayout.transform.localPosition;
        gunLayout.transform.localPosition = new Vector3(itr.x, position, itr.z);
        gunLayout.direction = dir;
        gunLayout.Reposition();
    }

    /// <summary>
    /// A slot that is not available is both hidden and has its button disabled. SetDetail runs only
    /// for available slots, and its second argument marks the slot whose item id equals the weapon
    /// being held.
    /// </summary>
    static void AvailWeapon(bool avail, SketchGrid sketch, int itemid, int holdweapon)
    {
        sketch.gameObject.SetActive(avail);
        sketch.GetComponent<UIButton>().isEnabled = avail;
        if (avail)
        {
            sketch.SetDetail(itemid, itemid == holdweapon, true);
        }
    }

    /// <summary>
    /// UI脚本相关操作
    /// </summary>

    void OnMainWeapon(GameObject go)
    {
        // The slot number sent matches the one passed to GetEquipID in EnableWeapons.
        SelectWeapon(11);

        // 新手引导相关处理
        if (AGreenGuider.GuideMass)
        {
            // Clears the guide pointer that Show placed on the main slot.
            GreenPanel.Instance.Indicate(null, string.Empty);
        }
    }

    void OnViceWeapon(GameObject go)
    {
        SelectWeapon(12);
    }

	void OnDagger(GameObject go)
	{
        SelectWeapon(50);
	}

	void OnGrenade(GameObject go)
	{
        SelectWeapon(41);
	}

	void OnSpecial(GameObject go)
	{
        SelectWeapon(42);
	}

    void SelectWeapon(int weaponpos)
    {
        GameUIFacade.SelectWeapon(weaponpos);
        // Any selection closes the panel, whether or not the weapon changed.
        NGUITools.SetActive(panel, false);
    }
}
