/*
 * Pages the seek weapon groups through a carousel, NumOfEquip groups per page. Render sets the
 * page count and activates page 0, and each activation renders that page's SeekEquipSlot.
 */
using System.Collections;
using com.syvanex.data;
using UnityEngine;

public class SeekEquipCarousel : MonoBehaviour 
{
    public ListCarousel carousel;
    private SeekEquipSlot activeSlot;
    
    public void Awake()
    {
        carousel.onActivePosition += onActivePosition;
    }
    
    public IEnumerator Render()
    {
        // Ceiling division: e.g. 9 groups at 4 per page give 3 pages.
        carousel.SetItemCount((GameData.instance.SeekWeaponGroupCount + SeekEquipSlot.NumOfEquip - 1) / SeekEquipSlot.NumOfEquip);
        carousel.SetActivePosition(0, true);
        yield break;
    }

    void onActivePosition(GameObject previous, GameObject selectedItem, int position)
    {
        StartCoroutine(RenderTab(selectedItem, position));
    }

    IEnumerator RenderTab(GameObject selectedItem, int position)
    {
        activeSlot = selectedItem.GetComponent<SeekEquipSlot>();
        yield return StartCoroutine(activeSlot.Render(position));
    }
}
