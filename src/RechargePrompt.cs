/*
 * Opened by ExchangePanel.OnRecharge: Show writes cost and gain into text 168 and keeps the row
 * index, and confirm passes that index back to the panel's DoRecharge.
 */
using UnityEngine;

public class RechargePrompt : Dialog 
{
	[HideInInspector]
	public ExchangePanel exchangePanel;
	
	public UILabel prompt;
	
	private int index;
	
	public override void OnDisable()
	{
		base.OnDisable();
		exchangePanel = null;
	}

	public void onCancel()
	{
		DialogMgr.Hide(this);
	}

	public void Show(int costTextId, int destTextId, int cost, int dest, int index)
	{
		prompt.text = TextPool.Get(168, cost, TextPool.Get(costTextId), dest , TextPool.Get(destTextId));
		this.index = index;
	}

	public void onconfirm()
	{
		exchangePanel.DoRecharge(index);
		DialogMgr.Hide(this);
	}
}
