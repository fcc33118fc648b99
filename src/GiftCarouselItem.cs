/*
 * One carousel page that lists the gifts of a tab in its fixed pack slots. Render fills the slots
 * from GameData.GetGifts, clears leftover slots, and selects the pack whose giftLevel matches
 * PackPanel.SelectedGiftId, or the first slot if none matches. RenderSelected repeats only that
 * selection for a page already rendered. Clicking a pack forwards its giftLevel to the parent
 * PackPanel.
 */
using UnityEngine;
using System.Collections;

using com.syvanex.data;

public class GiftCarouselItem : MonoBehaviour
{
	public GiftCarouselItemPack[] packs;
	private PackPanel packPanel;
	
	public void Awake()
	{
		packPanel = NGUITools.FindInParents<PackPanel>(gameObject);
		
		foreach(var pack in packs)
		{
			UIEventListener.Get(pack.gameObject).onClick += OnPackSelected;
		}
	}

	void OnPackSelected(GameObject go)
	{
		var pack = go.GetComponent<GiftCarouselItemPack>();
		if(pack != null && pack.gift != null)
		{
			packPanel.SelectPack(go, pack.gift.giftLevel);
		}
	}

	public IEnumerator Render(int tab, bool selected = true)
	{
		var id = 0;
		var index = 0;
		// Tab 0 asks GetGifts for 1, tab 1 for 2, and so on.
		var gifts = GameData.instance.GetGifts(tab + 1);
		if(gifts != null)
		{
			foreach(var gift in gifts)
			{
				if(gift.giftLevel == PackPanel.SelectedGiftId)
				{
					id = index;
				}
				
				packs[index++].Render(gift);
			}
		}
		
		// Slots past the last gift are emptied so they show nothing from an earlier tab.
		while(index < packs.Length)
		{
			packs[index++].Render(null);
		}
		
		// id stays 0 when nothing matches, so the first slot is selected if it holds a gift;
		// selected is false for pre-rendered pages, so they leave the current selection alone.
		if(selected && packs.Length > id && packs[id].gift != null)
		{
			packPanel.SelectPack(packs[id].gameObject, packs[id].gift.giftLevel);
		}
		
		yield break;
	}
	
	public void RenderSelected(int tab)
	{
		var id = 0;
		var index = 0;
		var gifts = GameData.instance.GetGifts(tab + 1);
		if(gifts != null)
		{
			foreach(var gift in gifts)
			{
				if(gift.giftLevel == PackPanel.SelectedGiftId)
				{
					id = index;
					break;
				}
				
				index++;
			}
		}
		
		// The slot index follows gift order, matching how Render filled the slots.
		if(packs.Length > id && packs[id].gift != null)
		{
			packPanel.SelectPack(packs[id].gameObject, packs[id].gift.giftLevel);
		}
	}
}
