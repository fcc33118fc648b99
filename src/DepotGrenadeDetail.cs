/*
 * Fills the grenade detail view. Render sets the stars first, even when the id has no grenade
 * stats. It then writes the two bar values, the bio-damage bar and the item info, and finally
 * loads and assigns the icon. OnDisable blanks the labels and the texture but leaves the bio bar
 * as it was last set.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using com.syvanex.data;
public class DepotGrenadeDetail : DetailComponent<com.syvanex.data.Item>
{
    public UILabel bar;

    public UILabel impactRangebar;

    public BioDamageBar bioBar;

    public EquipLevel starGroup;

    public UITexture weapon;

    public UILabel info;

    public void OnDisable()
    {
        this.bar.text = string.Empty;
        this.impactRangebar.text = string.Empty;
        this.info.text = string.Empty;
        weapon.mainTexture = null;
    }

    public override IEnumerator Render()
    {
        this.starGroup.SetLevel(this.data);

        com.syvanex.data.Grenade grenade = GameData.instance.GetGrenade(data.id);
        if (grenade == null)
        {
            yield break;
        }

        bar.text = grenade.bar.ToString();
        impactRangebar.text = grenade.impactRangeBar.ToString();
        bioBar.Set(grenade.bioBar);
        info.text = GameData.instance.getItem(data.id).info;

        AssetLoader loader = GetLoader();

        string path = GameData.instance.GetIconPath(GameData.instance.getItem(this.data.id));
        yield return loader.Load(path, true, true);
        Texture2D texture2d = AssetLoader.getResource<Texture2D>(path);
        weapon.mainTexture = texture2d;
    }
}
