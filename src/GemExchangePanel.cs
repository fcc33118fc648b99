/*
 * Gem purchase panel: offers come from RechargeManager.rechargeGems, and a row click goes straight
 * to RechargeManager.Recharge with no confirmation prompt. It also prepares the month card and
 * loads two card icons along with the row icons. While enabled it is the manager's single change
 * callback.
 */
using System.Collections;
using UnityEngine;
using com.syvanex.data;

public class GemExchangePanel : ExchangePanel
{
	private const string cardPrefix = "UI/Images/Icon/Recharge/Icon_Card_{0}";
	private const string prefix = "UI/Images/Icon/Recharge/Icon_Gem_{0}";

	public RechargeCard monthCard;

	public void Awake()
	{
		if (GlobalConfigs.isInReview) {
			monthCard.gameObject.SetActive(false);
		}
	}
	private void onFirstRecharge(GameObject sender)
	{
		DialogMgr.Load("FirstRechargeInfo");
	}

	protected override IEnumerator Render()
	{
		for (int i = 0; i < rechageItems.Length; ++i)
		{
			rechageItems[i].SetData(i, this);
			rechageItems[i].PreRender();
		}
		// The card is prepared only when the flag that hid it in Awake is clear, but both card
		// icons are loaded either way.
		if(!GlobalConfigs.isInReview) {
			monthCard.PreRender (this);
		}
		UIDimmer.instance.Show();
		rendering = true;
		
		AssetLoader loader = WindowMgr.current.loader;
		for (int i = 1; i <= rechageItems.Length; ++i)
		{
			yield return loader.Load(GetIcon(i), true);
		}
		yield return loader.Load(GetCardIcon(1), true);
		yield return loader.Load(GetCardIcon(2), true);
		rendering = false;
		UIDimmer.instance.Hide();
		
		for (int i = 0; i < rechageItems.Length; ++i)
		{
			rechageItems[i].Render();
		}
	}
	
	public override void DoRecharge(int index)
	{
		RechargeManager.Recharge(index);
	}
	
	public override void OnRecharge(int index)
	{
		// Bypasses the base class prompt, so the purchase starts on the first click.
		DoRecharge(index);
	}
	
	public override int costTextId
	{
		get { return 152; }
	}

	public override int destTextId
	{
		get { return 151; }
	}

	public override string GetIcon(int index)
	{
		return string.Format(prefix, index);
	}

	public string GetCardIcon(int index) {
		return string.Format (cardPrefix, index);
	}
	
	public override RechargeInfo[] GetRechargeInfo()
	{
		return RechargeManager.rechargeGems;
	}

	public void OnEnable()
	{
		// Plain assignment replaces any other listener; OnDisable clears it.
		RechargeManager.rechargeInfoChanged = Refresh;
	}
	
	public override void OnDisable()
	{
		base.OnDisable();
		RechargeManager.rechargeInfoChanged = null;
	}
	

	public void OnBuyCard(int cardId) {
		Card card = GameData.instance.GetCard (cardId);
		ActivityManager.GoBuyCard (card);
	}

}
