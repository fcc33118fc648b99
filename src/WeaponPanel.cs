/*
 * Weapon selection popup. Awake hides the panel, registers click handlers and publishes the
 * instance. Show opens the panel and enables each button based on the hero's equipment and guide
 * state. Clicking a weapon passes its slot number to GameUIFacade.SelectWeapon and closes the
 * panel.
 */
using UnityEngine;
using client;
using client.data;

public class WeaponPanel : MonoBehaviour
{
    public GameObject panel;
    public GameObject close;
    public GameObject mainWeapon;
    public GameObject viceWeapon;
    public GameObject dagger;
    public GameObject grenade;
    public GameObject flash;
    /// <summary>
    /// Static access to the most recently awakened panel; it is cleared on destroy.
    /// </summary>
    public static WeaponPanel Instance { get; private set; }

    public void Awake()
    {
        Instance = this;
        NGUITools.SetActive(panel, false);
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(mainWeapon).onClick += OnMainWeapon;
        UIEventListener.Get(viceWeapon).onClick += OnViceWeapon;
        UIEventListener.Get(dagger).onClick += OnDagger;
        UIEventListener.Get(grenade).onClick += OnGrenade;
        UIEventListener.Get(flash).onClick += OnFlash;
    }

    public void Show(bool visible)
    {
        NGUITools.SetActive(panel, visible);
        if (visible)
        {
            EnableWeapons();
        }
    }

    public bool IsVisible { get { return panel.activeSelf; } }

    public void OnDestroy()
    {
        Instance = null;
    }

    private void EnableWeapons()
    {
        PlayerData hero = DataPool.HeroData;

        // A button is enabled only when GetEquipID doesn't return -1. Slot 11 also allows
        // AGreenGuider.HasTakeIn before IsDone, while every other slot requires
        // AGreenGuider.IsDone.
        int mainWeaponId = hero.GetEquipID(11);
        mainWeapon.GetComponent<UIButton>().isEnabled = mainWeaponId != -1 && (AGreenGuider.IsDone || AGreenGuider.HasTakeIn);

        int viceWeaponId = hero.GetEquipID(12);
        viceWeapon.GetComponent<UIButton>().isEnabled = AGreenGuider.IsDone && viceWeaponId != -1;

        int daggerId = hero.GetEquipID(50); // smallknife
        dagger.GetComponent<UIButton>().isEnabled = AGreenGuider.IsDone && daggerId != -1;

        int grenadeId = hero.GetEquipID(41); // grenade
        // Slots 41 and 42 also need ammo in their clip, so a grenade in slot 41 with 0 ammo keeps
        // its button disabled.
        grenade.GetComponent<UIButton>().isEnabled = AGreenGuider.IsDone && grenadeId != -1 && hero.GetAmmoInClip(41) > 0;

        int flashId = hero.GetEquipID(42); // flash
        flash.GetComponent<UIButton>().isEnabled = AGreenGuider.IsDone && flashId != -1 && hero.GetAmmoInClip(42) > 0;
    }

    private void OnClose(GameObject go)
    {
        NGUITools.SetActive(panel, false);
    }

    private void OnMainWeapon(GameObject go)
    {
        SelectWeapon(11);
    }

    private void OnViceWeapon(GameObject go)
    {
        SelectWeapon(12);
    }

    private void OnDagger(GameObject go)
    {
        SelectWeapon(50);
    }

    private void OnGrenade(GameObject go)
    {
        SelectWeapon(41);
    }

    private void OnFlash(GameObject go)
    {
        SelectWeapon(42);
    }

    /// <summary>
    /// Selecting a weapon always closes the panel; the slot numbers match those checked in
    /// EnableWeapons.
    /// </summary>
    private void SelectWeapon(int weaponpos)
    {
        GameUIFacade.SelectWeapon(weaponpos);
        NGUITools.SetActive(panel, false);
    }
}
