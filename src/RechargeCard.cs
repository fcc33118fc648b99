/*
 * One card offer on the gem panel, identified by cardId. PreRender stores the panel and writes the
 * price label. The buy button passes cardId to the panel, and tapping the image opens the card
 * window with this card selected.
 */
using System.Collections;
using UnityEngine;
using com.syvanex.data;

/// <summary>
/// 充值月卡
/// </summary>
public class RechargeCard : MonoBehaviour
{

	public UILabel costCount;
	public UIButton recharge;
	public UISprite texture;
	public int cardId;

	private GemExchangePanel manager;

	public void Awake(){
		UIEventListener.Get (recharge.gameObject).onClick += onRecharge;

		UIEventListener.Get (texture.gameObject).onClick += onShowInfo;


	}

	private void onShowInfo(GameObject sender)
	{
		WeekCardWindow window = (WeekCardWindow)WindowMgr.GetWindow("WeekCardWindow");
		window.selectCardId = cardId;
		WindowMgr.Show(window);

	}

	private void onRecharge(GameObject sender)
	{
		// 处理发包 和页面交互的 
		if (this.manager) {
			this.manager.OnBuyCard(cardId);

		}
	}
	
	public void PreRender(GemExchangePanel manager){
		this.manager = manager;

		Card card = GameData.instance.GetCard (this.cardId);

		// 花费总价
		if(card.id != 2)
		{
			// The price is divided by 100 and shown with two decimals, so 1800 shows as 18.00.
			costCount.text = TextPool.Get(184, (card.price / 100.0f).ToString("#0.00"));
		}
		else
		{
			int leftTime = ActivityManager.leftWeekCardATime();
			// Card 2 shows 70 while leftWeekCardATime is positive and 90 otherwise; Refresh
			// re-reads this every second.
			costCount.text = TextPool.Get(604, leftTime>0?70:90);
			
			// StartCoroutine cannot run on an inactive object, so the refresh loop starts only
			// when the card is active.
			if(this.gameObject.activeSelf)
			{
				StartCoroutine(Refresh());
			}
		}
	}
		
	private IEnumerator Refresh() 
	{
		// Stops once the component is disabled, and like any coroutine it also stops when the
		// object is deactivated.
		while(this.enabled)
		{
			int leftTime = ActivityManager.leftWeekCardATime();
			costCount.text = TextPool.Get(609, leftTime>0?70:90);
			
			yield return new WaitForSeconds(1);
		}
	}
}
