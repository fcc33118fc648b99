/*
 * Maps each store tab handler to a ShopType group and re-renders the store window for that group.
 */
using UnityEngine;
using com.syvanex.data;

public class StoreTabBar : ITabToolbar
{
    public StoreWindow window;

    public void onHot()
    {
        SelectGroup((int)ShopType.HOT);
    }

    public void onWeapon()
    {
        SelectGroup((int)ShopType.WEAPONS);
    }

    public void onRole()
    {
        SelectGroup((int)ShopType.CHARCTERS);
    }

    public void onArmor()
    {
        SelectGroup((int)ShopType.ARMOR);
    }

    public void onGrenade()
    {
        SelectGroup((int)ShopType.GRENADEGROUP);
    }

    public void onAmmo()
    {
        SelectGroup((int)ShopType.GOODS);
    }

    void SelectGroup(int itemGroup)
    {
        // Setting ItemGroup first resets the filters and hides the filter panels. The render
        // coroutine then runs on this tab bar, not on the window.
        window.ItemGroup = itemGroup;
        StartCoroutine(window.Render());
    }
}
