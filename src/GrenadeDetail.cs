/*
 * Shows a grenade's blast and range values as plain numbers, its bio damage bar, icon, description
 * and name, filled by the Render coroutine from the item id in data. OnDisable clears the text
 * labels and the icon.
 */
using System.Collections;
using com.syvanex.data;
using UnityEngine;

public class GrenadeDetail : DetailComponent<Item>
{
    public UILabel blaskSlider;

    public UILabel rangeSlider;

    public BioDamageBar bioBar;

    public UILabel infoLabel;

    public UITexture texture;

    public UILabel itemName;

    public override IEnumerator Render()
    {
        Grenade grenade = GameData.instance.GetGrenade(data.id);
        if (grenade == null)
            yield break;

        // Unlike the armor and ammo panels, these bars are written with ToString rather than the
        // leveled string helper.
        blaskSlider.text = grenade.bar.ToString();
        rangeSlider.text = grenade.impactRangeBar.ToString();

        bioBar.Set(grenade.bioBar);

        Item item = GameData.instance.getItem(data.id);
        string path = GameData.instance.GetIconPath(item);
        AssetLoader loader = GetLoader();
        yield return loader.Load(path);

        Texture2D texture2d = AssetLoader.getResource<Texture2D>(path);
        texture.mainTexture = texture2d;

        infoLabel.text = GameData.instance.getItem(data.id).info;

        // The icon pops from a tenth of its size to DepotWindow.textureScale in half a second.
        texture.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        TweenScale tween = TweenScale.Begin(texture.gameObject, 0.5f, DepotWindow.textureScale);
        tween.removeWhenFinished = true;

        itemName.text = item.name;
    }

    public void OnDisable()
    {
        blaskSlider.text = string.Empty;
        rangeSlider.text = string.Empty;
        infoLabel.text = string.Empty;
        itemName.text = string.Empty;
        texture.mainTexture = null;
    }
}
