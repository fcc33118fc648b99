/*
 * Opens the store window pre-set to the current picker's equip group, then hides this dialog.
 */
using UnityEngine;

public class GoShop : Dialog
{

    public void onGoShop()
    {
        StoreWindow sw = (StoreWindow)WindowMgr.GetWindow("StoreWindow");
        sw.SetSelectedState(CurrentPicker.instance.equipGroup);
        WindowMgr.Show(sw);
        DialogMgr.Hide(this);
    }
}
