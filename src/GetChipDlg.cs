/*
 * Announces the most recently obtained VIP gift. OnEnable takes the last id in
 * ActivityManager.mygifts and shows that gift's VIP icon and description. It then fills before and
 * after bonus labels from VipAddition computed over the gift list. Check opens MyVipDialog and
 * close hides this dialog.
 */
using UnityEngine;


public class GetChipDlg : Dialog {

	public UISprite chipSprite;
	public UILabel desc;
	public UILabel numBefore, goldBefore, expBefore;	
	public UILabel numAfter, goldAfter, expAfter;
	public UIButton check, close;
	
	public override void Awake()
	{
		base.Awake();
		
		UIEventListener.Get(check.gameObject).onClick += OnCheck;
		UIEventListener.Get(close.gameObject).onClick += OnClose;
	}
	
	public override void OnEnable()
	{
		base.OnEnable();
		
		var mygifts = ActivityManager.mygifts;
		// Nothing is filled when the list is empty or the newest id has no gift data, so the
		// labels keep their previous text.
		if(mygifts.Count > 0)
		{
			var giftId = mygifts[mygifts.Count - 1];
			var gift = GameData.instance.GetGift(giftId);
			if(gift == null) return;
			
			chipSprite.spriteName = ActivityManager.VIPIcon(gift.vip);

			desc.text = TextPool.Get(337, gift.vip);
			
			// The two calls differ only in the bound, Count - 1 versus Count, which gives the
			// values without and with the newest gift; with three gifts, the bounds are 2 and 3.
			Assign(VipAddition.From(mygifts, mygifts.Count - 1), numBefore, goldBefore, expBefore);
			Assign(VipAddition.From(mygifts, mygifts.Count), numAfter, goldAfter, expAfter);
		}
	}
	
	void Assign(VipAddition add, UILabel num, UILabel gold, UILabel exp)
	{
		num.text = add.vips.ToString();
		gold.text = Formatter.ToPercent(add.golds);
		exp.text = Formatter.ToPercent(add.exps);
	}
	
	void OnCheck(GameObject go)
	{
		DialogMgr.Load("MyVipDialog");
	}

	void OnClose(GameObject go)
	{
		DialogMgr.Hide(this);
	}
}
