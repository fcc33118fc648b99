/*
 * Renders one carousel page: slot 0 shows set page*2, and slot 1 shows page*2+1 only when that set
 * exists. With EquipCount 3 and page 1, tab is 2 and 3 <= 3 holds, so only slot 0 renders.
 */
using System.Collections;
using UnityEngine;

public class BattleEquipCarouselItem : MonoBehaviour
{
	public BattleEquipItemSlot[] itemSlot;
	
	public IEnumerator Render (int page)
	{
		int tab = page * 2;
		
		if (EquipManager.EquipCount <= tab + 1)
		{
			yield return StartCoroutine(itemSlot[0].Render(tab));
		}
		else
		{
			yield return StartCoroutine(itemSlot[0].Render(tab));
			
			yield return StartCoroutine(itemSlot[1].Render(tab + 1));
		}
	}
}
