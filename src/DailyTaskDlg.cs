/*
 * Dialog with a claim button that asks ActivityManager for the liveness reward and a close button
 * that hides the dialog through DialogMgr.
 */
using UnityEngine;

public class DailyTaskDlg : Dialog {
    public UIButton getPrize;
    public UIButton btnClose;
    public UISlider liveProgress;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(getPrize.gameObject).onClick += OnGetPrize;
        UIEventListener.Get(btnClose.gameObject).onClick += OnClose;
    }

    void OnGetPrize(GameObject go)
    {
        ActivityManager.GoGetLivenessReward();
    }

    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this);
    }
}
