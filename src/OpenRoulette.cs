/*
 * Its confirm button opens recharge through GoRecharge(false) and hides the dialog, while close
 * only hides it; either button may be unassigned.
 */
using UnityEngine;

public class OpenRoulette : Dialog
{
	public GameObject confirm;
	public GameObject close;
	
	public override void Awake()
	{
		if(confirm != null)
        {
            UIEventListener.Get(confirm).onClick += onRecharge;
        }
		if(close != null)
		{
			UIEventListener.Get(close).onClick += onClose;
		}
	}

	public void onRecharge(GameObject sender)
    {
        RechargeManager.GoRecharge(false);
		DialogMgr.Hide(this);
	}

	public void onClose(GameObject sender)
	{
		DialogMgr.Hide(this);
	}
}
