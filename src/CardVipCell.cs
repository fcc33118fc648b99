/*
 * Fills a VIP card display: icon and name from the card, a bonus tip with exp, gold and the day
 * count, and optional honor and gold tips.
 */
using UnityEngine;
using com.syvanex.data;

public class CardVipCell : MonoBehaviour {
	public UISprite icon;
	public UILabel addName;
	public UILabel addTip;

	public UILabel honorTip;
	public UILabel goldTip;

	public void Awake() {
		// goldTip is replaced in Awake by the label at Gold/AddLabel under the parent, so that
		// path must exist.
		goldTip = transform.parent.Find("Gold/AddLabel").GetComponent<UILabel>();
	}

	public void SetInfo( com.syvanex.data.Card card ){
		icon.spriteName = ActivityManager.GetCardIcon( card.id );
		addName.text = card.name;
		
		int day = ActivityManager.GetCardDays( card.id );		
		addTip.text = TextPool.Get(390, card.addExp, day, card.addGold, day );

		if( honorTip != null ){
			honorTip.text = card.honorTip;
		}
		
		if( goldTip != null ){
			goldTip.text = card.goldTip;
		}
	}
}
