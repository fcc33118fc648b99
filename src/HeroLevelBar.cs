/*
 * Shows a hero level number and hides the whole object for any negative level.
 */
using System.Globalization;
using UnityEngine;

public class HeroLevelBar : MonoBehaviour
{
    public UILabel level;
    public void Awake()
    {
        level.text = "0";
    }

    public void SetLevel(int lvl)
    {
        if (lvl < 0)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
            // Invariant culture keeps the digits the same whatever the device locale.
            level.text = lvl.ToString(CultureInfo.InvariantCulture);
        }
    }
}
