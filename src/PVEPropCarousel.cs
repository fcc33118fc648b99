/*
 * Drives a carousel of PvE prop groups. Render sets the item count from GameData's
 * InitialPropGroup and activates position 0, and the prev and next buttons swipe. A pre-activated
 * item is rendered early. preActivated remembers its position so that activating that same
 * position doesn't render it again.
 */
using System.Collections;
using com.syvanex.data;
using UnityEngine;

public class PVEPropCarousel : MonoBehaviour
{
    public ListCarousel carousel;
    public GameObject prev;
    public GameObject next;

    PVEPropCarouselItem activeSlot;
    int preActivated = -1;
    public void Awake()
    {
        carousel.onActivePosition += onActivePosition;
        carousel.onPreActivate += onPreActivatePosition;

        UIEventListener.Get(prev).onClick += onPrev;
        UIEventListener.Get(next).onClick += onNext;
    }

    void onPrev(GameObject go)
    {
        carousel.Swipe(true);
    }

    void onNext(GameObject go)
    {
        carousel.Swipe(false);
    }

    public IEnumerator Render()
    {
        preActivated = -1;
        carousel.SetItemCount(GameData.instance.InitialPropGroup);
        carousel.SetActivePosition(0, true);
        yield break;
    }

    void onActivePosition(GameObject previous, GameObject selectedItem, int position)
    {
        // For example, pre-activating 2 and then activating 2 skips rendering; activating 3
        // instead renders the item and clears the mark.
        if(preActivated != position)
        {
            preActivated = -1;
            StartCoroutine(RenderTab(selectedItem, position));
        }
    }

    void onPreActivatePosition(GameObject preItem, int position)
    {
        preActivated = position;

        preItem.SetActive(true);
        PVEPropCarouselItem item = preItem.GetComponent<PVEPropCarouselItem>();
        StartCoroutine(item.Render(position));
    }

    IEnumerator RenderTab(GameObject selectedItem, int position)
    {
        activeSlot = selectedItem.GetComponent<PVEPropCarouselItem>();
        yield return StartCoroutine(activeSlot.Render(position));
    }
}
