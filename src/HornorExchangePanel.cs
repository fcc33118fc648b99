/*
 * Honor exchange panel: offers come from RechargeManager.rechargeHonor, and confirmed rows call
 * ExchangeHonor. Its Render fills and renders the rows at once, with no icon loading and no
 * dimmer.
 */
using System.Collections;
using UnityEngine;

public class HornorExchangePanel : ExchangePanel
{
	private const string prefix = "UI/Images/Icon/Recharge/Icon_Gold_{0}";

	public override void DoRecharge(int index)
	{
		RechargeManager.ExchangeHonor(index);
	}

	public override int costTextId
	{
		get { return 151; }
	}
	
	public override int destTextId
	{
		get { return 454; }
	}

	public override string GetIcon(int index)
	{
		return string.Format(prefix, index);
	}
	
	public override RechargeInfo[] GetRechargeInfo()
	{
		return RechargeManager.rechargeHonor;
	}

	protected override IEnumerator Render()
	{
		for (int i = 0; i < rechageItems.Length; ++i)
		{
			rechageItems[i].SetData(i, this);
			rechageItems[i].PreRender();
		}

		for (int i = 0; i < rechageItems.Length; ++i)
		{
			rechageItems[i].Render();
		}
		yield break;
	}
}
