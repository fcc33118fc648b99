/*
 * Shows text 581, and its confirm button opens recharge through GoRecharge(false); both buttons
 * hide the dialog.
 */
using UnityEngine;
	
public class FirstRechargeDialog : Dialog
{
	public GameObject confirm;
	public GameObject close;
	public UILabel content;
	
	public override void Awake()
	{
		UIEventListener.Get(confirm).onClick += onConfirm;
		UIEventListener.Get(close).onClick += onClose;
		
		content.text = TextPool.Get(581);
	}
	
	public void onConfirm(GameObject sender)
	{
		RechargeManager.GoRecharge(false);
		DialogMgr.Hide(this);
	}
	
	public void onClose(GameObject sender)
	{
		DialogMgr.Hide(this);
	}
}
