/*
 * Lets the player pick a head icon. On enable, it fills the table with every logo id, preselects
 * the player's current icon and shows a wait icon while the table renders. Confirm sends
 * ChangeIcon for the selected head and closes.
 */
using System.Collections;
using System.Collections.Generic;

using com.syvanex.data;
using com.syvanex.user;

using UnityEngine;
public class HeadIconSelectDialog : RenderableDialog
{
    public HeadIconTableComponent headIconTable;
    public GameObject waitIcon;

    public override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine(Render());
    }

    protected override IEnumerator RenderTask()
    {
        this.waitIcon.SetActive(true);
        this.headIconTable.SetDataSouce(CsUserLogoMgr.instance.getLogoIdSet());
        int curId = UserManager.userInfo.pro.iconid;
        // Preselects the icon the player currently uses.
        this.headIconTable.selectedData = CsUserLogoMgr.instance.GetLogo(curId);
        // render body tasks
        yield return StartCoroutine(headIconTable.RenderTask());
        this.waitIcon.SetActive(false); 
    }

    public void onConfirm()
    {
        GsServer.Instance.Send(new ChangeIcon(headIconTable.selectedData.id));
        onClose();
    }
}
