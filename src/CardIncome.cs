using UnityEngine;
using com.syvanex.data;

/// <summary>
/// Shows one card's gold and experience bonus, its remaining time and a gained sprite, grayed while
/// the card's left time is not positive. It refreshes on enable and on CardObtain events carrying
/// its own cardid, and enables the EffectHolder only while the card is active.
/// </summary>
public class CardIncome : MonoBehaviour 
{
	public int cardid;
	public UISprite gained;
	public UILabel leftTime;
	
	private UILabel gold;
	private UILabel exp;
	private EffectHolder holder;
	
	public void Awake()
	{
		// Requires child objects named GoldVal and ExpVal with UILabel components.
		this.gold = transform.FindChild("GoldVal").GetComponent<UILabel>();
		this.exp = transform.FindChild("ExpVal").GetComponent<UILabel>();
		
		this.holder = gameObject.GetComponent<EffectHolder>();
		if(this.holder != null)
		{
			this.holder.enabled = false;
		}
		
		this.gained.color = Color.gray;
	}
	
	public void OnEnable()
	{
		this.Refresh();
		ActivityManager.CardObtain += this.OnGiftObtain;
	}
	
	public void OnDisable()
	{
		ActivityManager.CardObtain -= this.OnGiftObtain;
	}
	
	private void OnGiftObtain(int cardId)
	{
		if(cardId == cardid)
		{
			this.Refresh();
		}
	}
	
	private void Refresh()
	{
		int leftTime = ActivityManager.GetCardLeftTime(this.cardid);
		bool valid = leftTime > 0;
		Card card = GameData.instance.GetCard(this.cardid);
		this.gained.color = valid ? Color.white : Color.gray;
		// When GetCard returns null the labels keep their previous text, while the sprite color
		// and the effect still follow validity.
		if(card != null)
		{
			string str = valid ? "+{0}%" : "[808080]+{0}%[-]";
			gold.text = string.Format(str, card.addGold);
			exp.text = string.Format(str, card.addExp);
			this.leftTime.text = valid ? DepotManager.GetLeftTimeStr(leftTime) : string.Empty;
		}
		
		if(this.holder != null)
		{
			this.holder.enabled = valid;
		}
	}
}
