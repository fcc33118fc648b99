/*
 * Fills an armor detail panel from the item id in data: four protection and speed bars with their
 * addends, the icon, description, name and level tag. Awake finds the level tag sprite once.
 * Render loads the icon before the texture and text are set. OnDisable clears every shown field,
 * level tag included.
 */
using System.Collections;
using com.syvanex.data;
using UnityEngine;

public class ArmorDetail : DetailComponent<Item>
{
    public UILabel bulletProtectionBar;
    public UILabel blastProtectionBar;
    public UILabel armorBar;
    public UILabel speedBar;
    public UILabel info;

    public UITexture texture;

    public UILabel itemName;

    public UISprite levelTag;

    public override void Awake()
    {
        base.Awake();
        // The level tag is looked up under the texture's parent and stored by ref, so Render and
        // OnDisable both use the same sprite.
        Judger.GetLevelTag(texture.transform.parent, ref levelTag);
    }

    public override IEnumerator Render()
    {
        Armor armor = GameData.instance.GetArmor(data.id);
        // An unknown armor id ends the coroutine before any label changes.
        if (armor == null)
            yield break;

        bulletProtectionBar.text = Util.GetLeveldStr(armor.bulletProtectionBar, armor.bulletProtectionBarAddend, false, true);
        blastProtectionBar.text = Util.GetLeveldStr(armor.blastProtectionBar, armor.blastProtectionBarAddend, false, true);
        armorBar.text = Util.GetLeveldStr(armor.ArmorBar, armor.ArmorBarAddend, false, true);
        speedBar.text = Util.GetLeveldStr(armor.speedBar, armor.speedBarAddend, false, true);

        AssetLoader loader = GetLoader();
        Item item = GameData.instance.getItem(data.id);

        string path = GameData.instance.GetIconPath(item);
        // Render waits here until the loader finishes, so getResource below reads the icon only
        // after its load completes.
        yield return loader.Load(path);

        Texture2D texture2d = AssetLoader.getResource<Texture2D>(path);
        info.text = item.info;
        texture.mainTexture = texture2d;

        texture.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        TweenScale tween = TweenScale.Begin(texture.gameObject, 0.5f, DepotWindow.textureScale);
        tween.removeWhenFinished = true;

        itemName.text = item.name;

        Judger.SetLevelTag(levelTag, item.levelTag);
    }

    public void OnDisable()
    {
        bulletProtectionBar.text = string.Empty;
        blastProtectionBar.text = string.Empty;
        armorBar.text = string.Empty;
        speedBar.text = string.Empty;
        info.text = string.Empty;
        itemName.text = string.Empty;
        texture.mainTexture = null;
        Judger.SetLevelTag(levelTag, null);
    }
}
