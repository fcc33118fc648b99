/*
 * Hides itself and opens the recharge window when its child named "Button" is clicked; without
 * that child, nothing is wired.
 */
using UnityEngine;

public class RechargeRewardDialog : Dialog 
{
    public override void Awake()
    {
        base.Awake();
        var btn = transform.FindChild("Button");
        if (btn != null)
        {
            UIEventListener.Get(btn.gameObject).onClick += onButton;
        }
    }
    void onButton(GameObject go)
    {
        DialogMgr.Hide(this);
        WindowMgr.LoadWindow("RechargeWindow");
    }
}
