/*
 * Fills the icon, name and description for a gift id, and hides the chip when
 * GameData.SetGiftDetail returns false.
 */
using UnityEngine;

public class GiftChip : MonoBehaviour {
    public UISprite icon;
    public UILabel nameLabel;
    public UILabel descLabel;

    public void SetGift(int giftid) {
        bool b = GameData.SetGiftDetail(icon, nameLabel, descLabel, giftid);
        gameObject.SetActive(b);
    }
}
