/*
 * Shows the total gold and exp income bonuses. The total is the VIP bonus from all owned gifts,
 * plus card 1 while leftMonthCardTime is positive and card 2 while leftWeekCardATime is positive.
 * The totals are drawn on enable and recomputed whenever a gift or card obtain event fires, until
 * disable unsubscribes.
 */
using UnityEngine;


using com.syvanex.data;

public class MyVipDialog : Dialog{
	
	public UILabel incomeExp;
	public UILabel incomeGold;
	public VipIncome[] vipIncomes;
	
	public UIImageButton close;
	
	public override void Awake()
	{
		base.Awake();
		
		UIEventListener.Get(close.gameObject).onClick += OnClose;
	}
	
	void OnClose(GameObject go)
	{
		DialogMgr.Hide(this);
	}
	
	public override void OnEnable()
	{
		base.OnEnable();
		
		// The recompute ignores its id, so -1 just triggers the first draw.
		OnIncomeObtain(-1);
		
		ActivityManager.GiftObtain += OnIncomeObtain;
		ActivityManager.CardObtain += OnIncomeObtain;
	}
	
	public override void OnDisable()
	{
		base.OnDisable();
		
		ActivityManager.GiftObtain -= OnIncomeObtain;
		ActivityManager.CardObtain -= OnIncomeObtain;
	}
	
	void OnIncomeObtain(int id)
	{
		var mygifts = ActivityManager.mygifts;
		// The sums start from VipAddition over every gift, and card bonuses are added on top: gift
		// exps plus month card addExp plus week card addExp.
		var vipAdd = VipAddition.From(mygifts, mygifts.Count);
		
		var monthCard = ActivityManager.leftMonthCardTime();
		if(monthCard > 0)
		{
			var card = GameData.instance.GetCard(1);
			vipAdd.exps += card.addExp;
			vipAdd.golds += card.addGold;
		}
		
		var weekCard = ActivityManager.leftWeekCardATime();
		if(weekCard > 0)
		{
			var card = GameData.instance.GetCard(2);
			vipAdd.exps += card.addExp;
			vipAdd.golds += card.addGold;
		}
		
		incomeGold.text = Formatter.ToPercentTotal(vipAdd.golds);
		incomeExp.text = Formatter.ToPercentTotal(vipAdd.exps);
	}
}
