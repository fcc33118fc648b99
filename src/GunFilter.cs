/*
 * A weapon-category filter with one button per category, each passing a fixed numeric model code
 * to `ModelFilter.FilterType`; the window's currency filter is kept unchanged. `Focus` performs
 * the reverse mapping, from the window's current `FilterModel` code to the button that should
 * appear pressed. The codes in the click handlers and in `Focus` must stay identical, or the
 * highlighted button will not match the active filter.
 */
using UnityEngine;
using com.syvanex.data;
using com.syvanex.io;


public class GunFilter : ModelFilter
{

    public GameObject pistol;
    public GameObject shotgun;
    public GameObject submachine;
    public GameObject rifle;
    public GameObject machine;
    public GameObject snipe;
    public GameObject rocket;
    public GameObject melee;

    public override void Awake()
    {
        base.Awake();
        FilterControl.AddClickListener(pistol, OnPistorl);
        FilterControl.AddClickListener(shotgun, OnShotgun);
        FilterControl.AddClickListener(submachine, OnSubmachine);
        FilterControl.AddClickListener(rifle, OnRifle);
        FilterControl.AddClickListener(machine, OnMachine);
        FilterControl.AddClickListener(snipe, OnSnipe);
        FilterControl.AddClickListener(rocket, OnRocket);
        FilterControl.AddClickListener(melee, OnMelee);
    }

    protected override bool Focus()
    {
        // Code 0 highlights the inherited `all` button; the other codes match the handlers below,
        // e.g. 14 presses `rifle`.
        switch(window.FilterModel)
        {
            case 0: SetPressedState(all); break;
            case 11 : SetPressedState(pistol); break;
            case 12 : SetPressedState(shotgun); break;
            case 13 : SetPressedState(submachine); break;
            case 14 : SetPressedState(rifle); break;
            case 15 : SetPressedState(machine); break;
            case 16 : SetPressedState(snipe); break;
            case 40 : SetPressedState(rocket); break;
            case 10 : SetPressedState(melee); break;
            // An unrecognised code returns false without highlighting anything and without calling
            // the base `Focus`.
            default : return false;
        }
        return base.Focus();
    }

    private void OnPistorl(GameObject go)
    {
        FilterType(go, 11);
    }

    private void OnShotgun(GameObject go)
    {
        FilterType(go, 12);
    }

    private void OnSubmachine(GameObject go)
    {
        FilterType(go, 13);
    }

    private void OnRifle(GameObject go)
    {
        FilterType(go, 14);
    }

    private void OnMachine(GameObject go)
    {
        FilterType(go, 15);
    }

    private void OnSnipe(GameObject go)
    {
        FilterType(go, 16);
    }

    private void OnRocket(GameObject go)
    {
        FilterType(go, 40);
    }

    private void OnMelee(GameObject go)
    {
        FilterType(go, 10);
    }

}
