/*
 * Weapon display built on TweenGameObject. Awake marks the performance panel as reached, hides the
 * star level and shows the upgrade button. OnDisable clears the name and icon.
 */
using com.syvanex.data;
using UnityEngine;

public class LegendPrototype : TweenGameObject
{
    public UILabel weaponName;
    public UITexture weaponIcon;
    public GunPerformance performance;
    public GameObject starLevel;
    public GameObject finalIcon;
    public GameObject upgrade;

    public void Awake()
    {
        performance.unreached = false;
        starLevel.SetActive(false);
        upgrade.SetActive(true);
    }

    public void OnDisable()
    {
        weaponName.text = string.Empty;
        weaponIcon.mainTexture = null;
    }

    /// <summary>
    /// Overridden with an empty body, so this component does nothing on trigger-in.
    /// </summary>
    protected override void TriggerIn(UITweener tweener)
    {

    }
}
