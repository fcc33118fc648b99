/*
 * Drives a ListCarousel page by page from one data sequence. Render stores the loader and data,
 * sets the item count and activates position 0. Each activation event then starts a coroutine that
 * renders that page onto the selected item's CarouselItem. Render must run before any activation,
 * because the handler uses the stored loader and data.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class CarouselGroup : MonoBehaviour 
{
	public ListCarousel carousel;

	// Use this for initialization
	protected void Awake() 
	{
		carousel.onActivePosition += onActivePosition;
	}

	CarouselItem activeSlot;
	AssetLoader _loader;
	IEnumerable<object> _datas;

	public IEnumerator Render( AssetLoader loader, IEnumerable<object> datas)
	{
		_loader = loader;
		_datas = datas;

		// Count enumerates the whole sequence once; each page render enumerates it again.
		carousel.SetItemCount(Count(datas));
		carousel.SetActivePosition(0);
		yield break;
	}

	private void onActivePosition(GameObject previous, GameObject selectedItem, int position) 
	{
		StartCoroutine(RenderTab (selectedItem, position));
	}
	
	private IEnumerator RenderTab(GameObject selectedItem, int position)
	{
		activeSlot = selectedItem.GetComponent<CarouselItem>();
		yield return StartCoroutine (activeSlot.Render (_loader, _datas, position));
	}
	/// <summary>
	/// Counts by full enumeration, so an empty sequence gives 0.
	/// </summary>
	public static int Count(IEnumerable<object> data)
	{
		int count = 0;
		foreach (object seq in data){
			++count;
		}
		
		return count;
	}
}
