/*
 * Shows a weapon's sketch image, name, type and star text for an item id, and can switch its
 * background between pressed and normal. The sketch texture loads asynchronously and is applied in
 * a callback, while the text fields are filled at once. An id unknown to GameData hides the sketch
 * and blanks the text.
 */
using UnityEngine;
using com.syvanex.data;

public class SketchGrid : MonoBehaviour
{
    private const string BG_Normal = "BTN_Ammo";
    private const string BG_Pressed = "BTN_Ammo_Selected";

    public UITexture sketch;
    public UILabel sName;
    public UISprite bg;
    public UILabel sketchType;
    public UILabel star;

    public void SetDetail(int itemid, bool pressed, bool bgUpdate = true)
    {
        com.syvanex.data.Item item = GameData.instance.getItem(itemid);

        if (item != null)
        {
            Level.Instance.AssetLoader.Load("UI/Images/GunSketch/" + item.sketchSprite, 
                (tex) =>
                {
                    // The callback may run after the load completes, so the sketch reference is
                    // checked at that time.
                    if (sketch != null)
                    {   
                        sketch.gameObject.SetActive(true);

                        sketch.mainTexture = tex.getResource<Texture2D>();
                    }
                }, 
                true);

            if (sketchType != null)
            {
                sketchType.text = item.sketchType;
            }
            if (sName != null)
            {
                sName.text = item.name;
            }
            if (star != null)
            {
                // The star line is built from a TextPool entry formatted with the item's star
                // value.
                star.text = TextPool.Get(324, item.star);
            }
        }
        else
        {
            sketch.gameObject.SetActive(false);

            if (sketchType != null)
            {
                sketchType.text = string.Empty;
            }
            if (sName != null)
            {
                sName.text = string.Empty;
            }
            if (star != null)
            {
                star.text = string.Empty;
            }
        }

        // With bgUpdate false the background keeps its current look; pressed gives the selected
        // sprite at full colour, otherwise the normal sprite at half transparency.
        if (bgUpdate && bg != null)
        {
            bg.spriteName = pressed ? BG_Pressed : BG_Normal;
            bg.color = pressed ? Color.white : Colors.HalfTransparent;
        }
    }
}
