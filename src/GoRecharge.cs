/*
 * Asks the player to go recharge. Confirm calls RechargeManager.GoRecharge and then hides the
 * dialog; quit only hides it.
 */
using UnityEngine;

public class GoRecharge : Dialog
{

    public UILabel content;
    public UIButton confirm;
    public UIButton quit;

	public override void Awake ()
	{
        base.Awake();
        UIEventListener.Get(confirm.gameObject).onClick += onConfirm;
        UIEventListener.Get(quit.gameObject).onClick += onQuit;
	}

    private void onQuit(GameObject e)
    {
        DialogMgr.Hide(this);
    }

    private void onConfirm(GameObject e)
    {
        RechargeManager.GoRecharge();
        DialogMgr.Hide(this);
    }
}
