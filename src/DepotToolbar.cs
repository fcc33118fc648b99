/*
 * Tab handlers that set the picker's equipment group and rebuild the depot list for groups 1, 2
 * and 4 with no position filter. TryLockAction enables every toolbar button when unlocked and
 * disables them all when locked.
 */
using System.Collections.Generic;
using com.syvanex.data;
public class DepotToolbar : TabToolbar
{
    public void onWeapon()
    {
        CurrentPicker.instance.equipGroup = 1;
        CurrentDepot.ChangeWeaponGroup(1);
    }

    public void onArmor()
    {
        CurrentPicker.instance.equipGroup = 2;
        CurrentDepot.ChangeWeaponGroup(2);
    }

    public void onAmmo()
    {
        CurrentPicker.instance.equipGroup = 4;
        CurrentDepot.ChangeWeaponGroup(4);
    }

    public void TryLockAction(bool isLocked)
    {
        bool action = !isLocked;
        foreach (KeyValuePair<string, UIImageButton> kvPair in ToolbarButtons)
            kvPair.Value.isEnabled = action;
    }
}
