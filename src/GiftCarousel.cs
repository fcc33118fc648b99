/*
 * Drives a swipeable carousel of gift tabs, one page per gift type, kept in step with
 * PackPanel.SelectedTab. Render sizes the carousel, moves it to the saved tab and renders that
 * page. When the carousel pre-activates a neighbour, that page is rendered without selecting a
 * pack and its position is recorded in preActivated. If that same position then becomes active,
 * only the selection is applied; otherwise the page is rendered in full.
 */
using UnityEngine;
using System.Collections;

public class GiftCarousel : MonoBehaviour {
	
	public DynamicListCarousel carousel;
	public PackPanel packPanel;
	
	GiftCarouselItem activeSlot;
	public GameObject prev;
	public GameObject next;
	/// <summary>
	/// -1 means no page is pre-rendered; Render resets it, and so does any activation that did not
	/// match.
	/// </summary>
	int preActivated = -1;
	
	public void Awake()
	{
		carousel.onActivePosition += this.onActivePosition;
		carousel.onPreActivate += this.onPreActivatePosition;
		
		if(prev != null)
		{
			UIEventListener.Get(prev).onClick += onPrev;
		}

		if(next != null)
		{
			UIEventListener.Get(next).onClick += onNext;
		}
	}
	
	void onPrev(GameObject go)
	{
		carousel.Swipe(false);
	}
	
	void onNext(GameObject go)
	{
		carousel.Swipe(true);
	}
	
	public IEnumerator Render()
	{
		preActivated = -1;
		
		carousel.SetItemCount(GameData.instance.GiftTypeCount);
		
		carousel.indicator.setCurrentIndicator(PackPanel.SelectedTab);
		
		carousel.SetActivePosition(PackPanel.SelectedTab, false);
		yield return StartCoroutine(RenderGift(carousel.current, PackPanel.SelectedTab));
	}
	
	void onActivePosition(GameObject previous, GameObject selectedItem, int position)
	{
		PackPanel.SelectedTab = position;
		
		// Example: after pre-activating position 2, activating 2 only calls RenderSelected, while
		// activating 3 renders page 3 fully.
		if(preActivated != position)
		{
			preActivated = -1;
			StartCoroutine(RenderGift(selectedItem, position));
		}
		else
		{
			activeSlot = selectedItem.GetComponent<GiftCarouselItem>();
			activeSlot.RenderSelected(position);
		}
	}
	
	void onPreActivatePosition(GameObject preItem, int position)
	{
		preActivated = position;
		
		preItem.SetActive(true);
		StartCoroutine(RenderGift(preItem, position, false));
	}
	
	IEnumerator RenderGift(GameObject selectedItem, int position, bool selected = true)
	{		
		// activeSlot is also set for pre-rendered pages, so it holds the last page rendered, which
		// is not always the one shown.
		activeSlot = selectedItem.GetComponent<GiftCarouselItem>();
		yield return StartCoroutine(activeSlot.Render(position, selected));
	}
}
