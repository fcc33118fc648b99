/*
 * Fills one item cell with an item's icon and, for non-weapons, an "x" quantity, and resets the
 * cell when it is disabled.
 */
using System.Collections;
using UnityEngine;
using com.syvanex.data;

public class ItemPair : MonoBehaviour 
{
    public UILabel Name;
    public UITexture icon;
    public UILabel value;
    public UISprite bg;
    public string bg_normal = "BG_Attachment";
    public string bg_focus = "BG_Attachment2";
    
    public IEnumerator RenderTask(AssetLoader loader, int itemid, int num)
    {
        // The focus background is set before the lookup, so it stays set even when the item id is
        // unknown and the task stops.
        bg.spriteName = bg_focus;
        var itemdata = GameData.instance.getItem(itemid);
        if(itemdata == null)
            yield break;
        Name.text = string.Empty;
        if (!Judger.IsWeapon(itemdata))
        {
            value.text = string.Format("x{0}", num);
        }
        var path = GameData.instance.GetIconPath(itemdata);
        // Waits for the loader to finish before reading the texture from its cache.
        yield return loader.Load(path);
        icon.mainTexture = AssetLoader.getResource<Texture2D>(path);
        
    }

    /// <summary>
    /// Resets the cell so a reused cell shows nothing from its previous item.
    /// </summary>
    protected void OnDisable()
    {
        icon.mainTexture = null;
        value.text = string.Empty;
        bg.spriteName = bg_normal;
    }
}
