/*
 * Shows the name, owned count and icon of one ammo type. Like EquipPicker, it draws text first,
 * then loads the icon through the current window's loader, then reads the loaded texture; Render
 * chains all three steps.
 */
using System.Collections;
using UnityEngine;
using com.syvanex.data;

public class GunBulletSlot : MonoBehaviour {
    public UILabel name;
    public UILabel count;
    public UITexture icon;

    public void RenderGeneralInfo(int bulletId) {
        var bullet = GameData.instance.getItem(bulletId);
        // An unknown id blanks both labels and leaves the icon as it was.
        if (bullet == null) {
            name.text = count.text = string.Empty;
            return;
        }
        name.text = bullet.name;
        var item = DepotManager.GetDynamic(bulletId);
        // With no depot copy the count reads 0.
        if (item == null) {
            count.text = "0";
        }
        else if (item.subcount > 9999) {
            count.text = item.subcount / 10000 + "W";
        }
        else {
            count.text = item.subcount.ToString();
        }
    }

    public IEnumerator PrepareResources(int bulletId) {
        var itemInfo = GameData.instance.getItem(bulletId);
        if (itemInfo == null) {
            yield break;
        }
        string path = GameData.instance.GetIconPath(itemInfo);
        AssetLoader loader = WindowMgr.current.loader;
        yield return loader.Load(path, true, true);
    }

    public void RenderPreparedResources(int bulletId) {
        var itemInfo = GameData.instance.getItem(bulletId);
        if (itemInfo == null) {
            return;
        }
        string path = GameData.instance.GetIconPath(itemInfo);
        icon.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }

    public IEnumerator Render(int bulletId) {
        RenderGeneralInfo(bulletId);
        yield return StartCoroutine(PrepareResources(bulletId));
        RenderPreparedResources(bulletId);
    }

    public void OnDisable() {
        // Drops the texture reference when the slot is disabled.
        icon.mainTexture = null;
    }
}
