/*
 * Pages through equipment sets, two per page, starting at page 0, and shows the details of the
 * picked set. Activating a page renders it and picks its first slot. A pick highlights the slot,
 * renders its scores in the BattleEquipDetail panel and passes the set index to
 * GameUIFacade.onPickEquip.
 */
using UnityEngine;

public class BattleEquipCarousel : MonoBehaviour
{
	private DynamicListCarousel mCarousel;

	public BattleEquipDetail equipDetail;
	
	private BattleEquipItemSlot curItemSlot;

	public void Start()
	{
		mCarousel = GetComponent<DynamicListCarousel>();
		
		mCarousel.onActivePosition += onActivePosition;

		// Every slot on every page gets the same click handler.
		foreach (GameObject item in mCarousel.items)
		{
			BattleEquipCarouselItem eci = item.GetComponent<BattleEquipCarouselItem>();
			
			foreach (BattleEquipItemSlot itemSlot in eci.itemSlot)
			{
				UIEventListener.Get(itemSlot.gameObject).onClick += onEquipPick;
			}
		}
	}
	
	public void Render ()
	{
		// Two sets per page, rounded up: 3 sets give 2 pages.
		mCarousel.SetItemCount((EquipManager.EquipCount + 1) / 2);
		mCarousel.SetActivePosition(0, true);
	}
	
	void onActivePosition(GameObject previous, GameObject selectedItem, int position)
	{
		BattleEquipCarouselItem item = selectedItem.GetComponent<BattleEquipCarouselItem>();
		// StartCoroutine runs the page render up to its first yield, and the slot render assigns
		// its tab before yielding, so slot 0 already has its set index when it is picked on the
		// next line.
		StartCoroutine(item.Render(position));
		onEquipPick(item.itemSlot[0].gameObject);
	}

	public void onEquipPick(GameObject sender)
	{
		BattleEquipItemSlot itemSlot = sender.GetComponent<BattleEquipItemSlot>();
		// Picking the current slot turns its highlight on again, because the shared highlight may
		// have been moved to a slot elsewhere.
		if (curItemSlot == itemSlot)
		{
			curItemSlot.ActiveHighlight(true);
			return;
		}
		if (curItemSlot != null)
		{
			curItemSlot.ActiveHighlight(false);
		}
		curItemSlot = itemSlot;
		curItemSlot.ActiveHighlight(true);
		
		// A slot without a set index still takes the highlight but shows no details and fires no
		// callback.
		if (itemSlot.tab < 0)
		{
			return;
		}
		
		equipDetail.Render(itemSlot.tab);
		
        if (GameUIFacade.onPickEquip != null)
        {
            GameUIFacade.onPickEquip(itemSlot.tab);
        }
	}

}
