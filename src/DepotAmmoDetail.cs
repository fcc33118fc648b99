/*
 * Fills the ammo detail view for the selected depot item. Render looks up the ammo stats by the
 * item's id, writes three levelled bars and the name, and sets the stars. It then loads the icon
 * asynchronously and assigns it. OnDisable blanks the labels and the texture, so a reused view
 * shows no earlier item.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using com.syvanex.data;
public class DepotAmmoDetail : DetailComponent<com.syvanex.data.Item>
{
    public UITexture weapon;

    public EquipLevel stars;

    public UILabel weaponName;
    public UILabel damagePlusBar;
    public UILabel penetrationPlusBar;
    public UILabel rangePlusBar;

    private DepotWindow _depotWindow;

    /// <summary>
    /// Searched for in the parent chain on first use and cached; a null result is searched for
    /// again on the next access.
    /// </summary>
    private DepotWindow depotWindow
    {
        get
        {
            if (_depotWindow == null)
            {
                _depotWindow = NGUITools.FindInParents<DepotWindow>(this.gameObject);
            }

            return _depotWindow;
        }
    }

    public void OnDisable()
    {
        weaponName.text = string.Empty;
        damagePlusBar.text = string.Empty;
        penetrationPlusBar.text = string.Empty;
        rangePlusBar.text = string.Empty;

        weapon.mainTexture = null;
    }

    public override IEnumerator Render()
    {
        com.syvanex.data.Ammo ammo = GameData.instance.GetAmmo(data.id);
        if (ammo == null)
        {
            // An id with no ammo stats stops here, leaving the labels as OnDisable last cleared
            // them.
            yield break;
        }

        damagePlusBar.text = Util.GetLeveldStr(ammo.damagePlusBar);
        penetrationPlusBar.text = Util.GetLeveldStr(ammo.penetrationPlusBar);
        rangePlusBar.text = Util.GetLeveldStr(ammo.rangePlusBar);
        weaponName.text = data.name;

        stars.SetLevel(data);

        AssetLoader loader = GetLoader();

        string path = GameData.instance.GetIconPath(GameData.instance.getItem(this.data.id));
        yield return loader.Load(path, true, true);
        Texture2D texture2d = AssetLoader.getResource<Texture2D>(path);
        weapon.mainTexture = texture2d;
    }

    public void onEquip()
    {
        // Passes null to the window's pickEquip; this view sends no item of its own.
        this.depotWindow.pickEquip(null);
    }
}
