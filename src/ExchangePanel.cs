/*
 * Base for panels that list exchange offers as RechargeItem rows. OnShow binds each row to its
 * index and this panel, fills its text, loads the icons behind a dimmer, then renders the rows.
 * Subclasses supply the offer data, icon paths, label text ids and the action that runs once a row
 * is confirmed.
 */
using System.Collections;
using UnityEngine;

public abstract class ExchangePanel : MonoBehaviour
{
	public RechargeItem[] rechageItems;
	protected bool rendering;

	protected ExchangePanel() {}

	public void OnShow()
	{
		StartCoroutine(Render());
	}
	
	public abstract void DoRecharge(int index);
	public abstract int costTextId { get; }
	public abstract int destTextId { get; }
	public abstract string GetIcon(int index);
	public abstract RechargeInfo[] GetRechargeInfo();

	public virtual void OnRecharge(int index)
	{
		RechargeInfo[] rechargeInfo = GetRechargeInfo();
		// The zero-based row index selects the offer; the prompt later calls DoRecharge with the
		// same index.
		RechargeInfo info = rechargeInfo[index];
		
		RechargePrompt prompt = (RechargePrompt)DialogMgr.Load("ConfirmRecharge");
		if (prompt != null)
		{
			prompt.exchangePanel = this;
			prompt.Show(costTextId, destTextId, info.payValue, info.destValue, index);
		}
	}

	protected virtual IEnumerator Render()
	{
		for (int i = 0; i < rechageItems.Length; ++i)
		{
			rechageItems[i].SetData(i, this);
			rechageItems[i].PreRender();
		}

		UIDimmer.instance.Show();
		rendering = true;

		AssetLoader loader = WindowMgr.current.loader;
		// Icon paths are 1-based, and rows share them in pairs through 1 + index / 2 in
		// RechargeItem.Render.
		for (int i = 1; i <= rechageItems.Length; ++i)
		{
			yield return loader.Load(GetIcon(i), true);
		}

		rendering = false;
		UIDimmer.instance.Hide();

		for (int i = 0; i < rechageItems.Length; ++i)
		{
			rechageItems[i].Render();
		}
	}

	public virtual void OnDisable()
	{
		// Hides the dimmer shown by Render when the panel is disabled while icons are still
		// loading.
		if(rendering)
		{
			UIDimmer.instance.Hide();
		}
	}
	
	public void Refresh()
	{
		for(int i = 0; i < rechageItems.Length; ++i)
		{
			rechageItems[i].PreRender();
		}
		for(int i = 0; i < rechageItems.Length; ++i)
		{
			rechageItems[i].Render();
		}
	}
}
