/*
 * Lists the roles from EquipManager.AvailRoles and opens the role purchase window for the one
 * picked. Awake finds the RoleListMgr child and subscribes to its selection event. RenderTask
 * gives the role list to that manager and waits for it to draw. When a role is picked, it is
 * stored in EquipManager.purchasingActor and the matching camp texture is shown on the purchase
 * window. The window is then loaded one frame later.
 */
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;

public class BarrackWindow : Window
{
    private RoleListMgr mListMgr;

    public override void Awake()
    {
        base.Awake();
        mListMgr = NGUITools.GetInChild<RoleListMgr>(gameObject);
        mListMgr.onItemSelected += onRoleSelected;
    }

    private void onRoleSelected(BaseListItem<Role> role)
    {
        EquipManager.purchasingActor = role.data;

        RolePurchaseWindow purchaseWindow = (RolePurchaseWindow)WindowMgr.GetWindow("RolePurchase");

        // Only the Police and Terrist camps turn on a texture. Any other camp value leaves both
        // textures as they are.
        switch (role.data.camp)
        {
            case (int)AHeadMark.Camp.Police:
                NGUITools.SetActive(purchaseWindow.policeTexture.gameObject, true);
                break;
            case (int)AHeadMark.Camp.Terrist:
                NGUITools.SetActive(purchaseWindow.terristTexture.gameObject, true);
                break;
        }

        StartCoroutine(DelayShowRoles());
    }

    private IEnumerator DelayShowRoles()
    {
        // Waiting one frame means the window is loaded on the next frame, after the camp texture
        // has been switched on.
        yield return 0;
        WindowMgr.LoadWindow("RolePurchase");
    }

    protected override IEnumerator RenderTask()
    {
        List<Role> actors = EquipManager.AvailRoles;

        mListMgr.SetDataSouce(actors);
        yield return StartCoroutine(mListMgr.RenderTask());
    }
}
