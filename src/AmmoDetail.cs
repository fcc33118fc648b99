/*
 * Shows an ammo item's three stat bars, icon, description and name in a detail panel, filled by
 * the Render coroutine from the item id in data. OnDisable empties the bars, name and icon so a
 * reused panel shows no stale values.
 */
using System.Collections;
using com.syvanex.data;
using UnityEngine;

public class AmmoDetail : DetailComponent<Item>
{
    public UILabel damageSlider;
    public UILabel penetrationSlider;
    public UILabel rangeSlider;

    public UITexture texture;

    public UILabel info;

    public UILabel itemName;

    public override IEnumerator Render()
    {
        Ammo ammo = GameData.instance.GetAmmo(data.id);
        // An id with no ammo record stops the coroutine here, leaving the labels as they were and
        // no icon loaded.
        if (ammo == null)
            yield break;

        damageSlider.text = Util.GetLeveldStr(ammo.damagePlusBar);
        penetrationSlider.text = Util.GetLeveldStr(ammo.penetrationPlusBar);
        rangeSlider.text = Util.GetLeveldStr(ammo.rangePlusBar);

        AssetLoader loader = GetLoader();

        Item item = GameData.instance.getItem(data.id);

        string path = GameData.instance.GetIconPath(item);
        yield return loader.Load(path);

        Texture2D texture2d = AssetLoader.getResource<Texture2D>(path);
        texture.mainTexture = texture2d;

        info.text = item.info;

        // The icon starts at a tenth of its size and grows to DepotWindow.textureScale over half a
        // second, and the tween removes itself when done.
        texture.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        TweenScale tween = TweenScale.Begin(texture.gameObject, 0.5f, DepotWindow.textureScale);
        tween.removeWhenFinished = true;

        itemName.text = item.name;
    }

    public void OnDisable()
    {
        damageSlider.text = string.Empty;
        penetrationSlider.text = string.Empty;
        rangeSlider.text = string.Empty;
        itemName.text = string.Empty;
        texture.mainTexture = null;
    }
}
