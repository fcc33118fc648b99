/*
 * Shows a melee item's stats and icon in the depot detail pane. Awake finds the level tag and an
 * optional PvE damage label under either of two child paths, Render fills the stat labels and
 * loads the icon, and OnDisable clears them.
 */
using UnityEngine;
using System.Collections;

public class KnifeDetail : DetailComponent<com.syvanex.data.Item> {
    public UILabel damageBar;
    public UILabel atkSpeedBar;
    public UILabel rangeBar;
    public BioDamageBar bioBar;
    public EquipLevel starGroup;
    public UITexture weapon;
    public UILabel info;
    public UILabel title;
    public UISprite levelTag;
    UILabel pveDmg;

    public override void Awake()
    {
        base.Awake();
        Judger.GetLevelTag(weapon.transform.parent, ref levelTag);
        // Looks under PvEDMG/Val first and falls back to PvEDMG/DMGVal; if neither is found,
        // pveDmg stays null and each use of it is skipped.
        Transform t = transform.FindChild("PvEDMG/Val");
        if (t == null)
            t = transform.FindChild("PvEDMG/DMGVal");
        if (t != null)
        {
            pveDmg = t.GetComponent<UILabel>();
        }
    }
    
    public void OnDisable()
    {
        damageBar.text = string.Empty;
        atkSpeedBar.text = string.Empty;
        rangeBar.text = string.Empty;
        weapon.mainTexture = null;
        if (pveDmg != null)
            pveDmg.text = string.Empty;
        Judger.SetLevelTag(levelTag, null);
    }

    public override IEnumerator Render()
    {
        if (starGroup != null)
            starGroup.SetLevel(data);
        // Data with no melee entry stops here, after the stars are set, so the labels keep their
        // earlier text.
        var grenade = GameData.instance.GetMelee(data.id);
        if (grenade == null)
            yield break;
        damageBar.text = grenade.damageBar.ToString();
        atkSpeedBar.text = grenade.atkSpeedBar.ToString();
        rangeBar.text = grenade.rangeBar.ToString();
        bioBar.Set(grenade.bioBar);
        if (pveDmg != null)
            pveDmg.text = grenade.heroDamageBar.ToString();
        // Name, info and level tag come from the item record for the same id, separate from the
        // melee stats.
        var item = GameData.instance.getItem(data.id);
        if (title != null)
            title.text = item.name;
        info.text = item.info;
        Judger.SetLevelTag(levelTag, item.levelTag);
        var loader = GetLoader();
        string path = GameData.instance.GetIconPath(item);
        yield return loader.Load(path);
        Texture2D texture = AssetLoader.getResource<Texture2D>(path);
        weapon.mainTexture = texture;
    }
}
