/*
 * Fills one carousel page from a slice of part ids. A first pass draws the text of every slot it
 * fills and shows it. A second pass loads their icons one by one, pausing 0.05 seconds between
 * them.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;

public class PartsCarouselItem : MonoBehaviour
{
	public PartItemSolt[] itemSlots;
	
	public IEnumerator Render(int[] partIds, int startIndex)
	{
		// Stops at the end of the id list or at the slot count, whichever comes first. Example: 19
		// ids starting at 16 with 8 slots fill 3 slots.
		for (int index = startIndex, imax = Mathf.Min(partIds.Length, startIndex + itemSlots.Length), offset = 0; index < imax; index++, offset++)
		{
			PartItemSolt itemSlot = itemSlots[offset];
			itemSlot.SetDataSource(partIds[index]);
			itemSlot.Render();
            NGUITools.SetActive(itemSlot.gameObject, true);
		}
		
		for (int index = startIndex, imax = Mathf.Min(partIds.Length, startIndex + itemSlots.Length), offset = 0; index < imax; index++, offset++)
        {
            PartItemSolt itemSlot = itemSlots[offset];
			yield return StartCoroutine(itemSlot.PostRender());
			yield return new WaitForSeconds(0.05f);
        }
	}

    public void OnDisable()
    {
        // Hides every slot; Render shows again only the slots it fills.
        for (int i=0, max=itemSlots.Length; i<max; ++i)
        {
            itemSlots[i].gameObject.SetActive(false);
        }
    }
}
