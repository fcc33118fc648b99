/*
 * Shows the gold and experience bonus of the highest-numbered card in the inclusive id range
 * cardid_from..cardid_end that still has time left, and grays the widget when none does. It
 * refreshes on enable and on every ActivityManager.CardObtain event while enabled, whatever card
 * id the event carries. The EffectHolder, if present, is on only while such a card exists.
 */
using UnityEngine;

public class CardAddition : MonoBehaviour
{
	public int cardid_from;
	public int cardid_end;
	public UISprite icon;
	
	public UILabel gold;
	public UILabel exp;
	
	private EffectHolder holder;
	private Color goldColor = Color.white;
	private Color expColor = Color.white;
	
	public void Awake()
	{
		holder = gameObject.GetComponent<EffectHolder>();
		if(holder != null)
		{
			holder.enabled = false;
		}
		
		// Captured once so Refresh always grays from, and restores to, the authored label colors.
		goldColor = gold.color;
		expColor = exp.color;
	}
	
	public void OnEnable()
	{
		Refresh();
		ActivityManager.CardObtain += OnGiftObtain;
	}
	
	public void OnDisable()
	{
		ActivityManager.CardObtain -= OnGiftObtain;
	}
	
	private void OnGiftObtain(int cardId)
	{
		Refresh();
	}
	
	private void Refresh()
	{
		int card = -1;
		// Scans downward so the first hit is the highest id; e.g. range 3..5 with cards 3 and 4
		// active picks 4. If from is greater than end the loop never runs and card stays -1.
		for(int i = cardid_end; i >= cardid_from; i--)
		{
			int leftTime = ActivityManager.GetCardLeftTime(i);
			if(leftTime > 0)
			{
				card = i;
				break;
			}
		}
		
		bool valid = card != -1;
		
		if(valid)
		{
			com.syvanex.data.Card cardData = GameData.instance.GetCard(card);
			gold.text = string.Format("+{0}%",cardData.addGold);
			exp.text = string.Format("+{0}%",cardData.addExp);
		}
		else
		{
			gold.text = exp.text = "[808080]+0%[-]";
		}

		// The true argument includes inactive children, so hidden sprites are recolored too.
		UISprite[] sprites = gameObject.GetComponentsInChildren<UISprite>(true);
		foreach (var s in sprites)
		{
			s.color = Colors.Gray(Color.white,!valid,false);
		}
		
		gold.color = Colors.Gray(goldColor,!valid,false);
		exp.color = Colors.Gray(expColor,!valid,false);
		
		if(holder != null)
		{
			holder.enabled = valid;
		}
	}
}
