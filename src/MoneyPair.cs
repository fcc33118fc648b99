/*
 * Shows an icon sprite beside a text amount and activates itself when set.
 */
using System.Globalization;
using UnityEngine;

public class MoneyPair : MonoBehaviour
{
    public UISprite icon;
    public UILabel level;

    public void Set(string sprite, int num)
    {
        // Invariant culture keeps digits unaffected by the device locale.
        Set(sprite,num.ToString(CultureInfo.InvariantCulture));
    }

    public void Set(string sprite, string num)
    {
        gameObject.SetActive(true);
		icon.spriteName = sprite;
		level.text = num;
    }
}
