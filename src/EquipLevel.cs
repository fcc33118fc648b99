/*
 * Shows an item's star level as a sprite tier plus a number, and hides the whole object when there
 * is no item or the level is below 1.
 */
using UnityEngine;
using System.Globalization;
using com.syvanex.data;

public class EquipLevel : MonoBehaviour {
    public const int Max = 9;
    public UISprite levelSprite;
    public UILabel levelLabel;

    void SetLevel(int level, bool trunc) {
        if (level < 1) {
            if (gameObject.activeSelf) {
                gameObject.SetActive(false);
            }
            return;
        }
        if (!gameObject.activeSelf) {
            gameObject.SetActive(true);
        }
        SetLevel(levelLabel, levelSprite, level, trunc);
    }

    public void SetLevel(Item item) {
        if (item != null) {
            // Items with a rarity above 0 may switch to the legend tier past nine stars.
            SetLevel(item.star, item.rarity > 0);
            return;
        }
        if (gameObject.activeSelf) {
            gameObject.SetActive(false);
        }
    }

    public static void SetLevel(UILabel level, UISprite star, int stars, bool trunc) {
        // Tiers run 1–3 bronze, 4–6 silver and 7–9 gold. From 10 up, trunc gives the legend sprite
        // with the count restarted past Max, so 12 stars shows legend 3. Without trunc the sprite
        // is gold with the full number.
        if (stars < 4) {
            star.spriteName = "Icon_BrozenStar";
        }
        else if (stars < 7) {
            star.spriteName = "Icon_SilverStar";
        }
        else if (stars < 10) {
            star.spriteName = "Icon_GoldenStar";
        }
        else {
            if (trunc) {
                star.spriteName = "Icon_LegendStar";
                stars = stars - Max;
            }
            else {
                star.spriteName = "Icon_GoldenStar";
            }
        }
        // The invariant culture keeps the digits unaffected by the device locale.
        level.text = stars.ToString(CultureInfo.InvariantCulture);
    }
}
