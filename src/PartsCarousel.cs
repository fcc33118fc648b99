/*
 * Splits a list of part ids into pages of eight and feeds each page to the PartsCarouselItem that
 * a ListCarousel activates. Render sets the page count and jumps to Strengthener.currentPage. The
 * carousel's pre-activate and activate callbacks both record the page and render it.
 */
using UnityEngine;

public class PartsCarousel : MonoBehaviour
{
    private const int PART_ITEM_SLOT = 8;

    ListCarousel mCarousel;
    int[] partIds;
    /// <summary>
    /// Page already rendered by onPreActivePosition, so the matching onActivePosition skips a
    /// second render. -1 means no page is pending.
    /// </summary>
    int preActivated = -1;

    public void Awake()
    {
        mCarousel = NGUITools.GetInChild<ListCarousel>(gameObject);
        mCarousel.onActivePosition += onActivePosition;
        mCarousel.onPreActivate += onPreActivePosition;
    }

    public void Render(int[] partIds)
    {
        preActivated = -1;
        
        // Ceiling division: 17 ids give (17 + 7) / 8 = 3 pages.
        mCarousel.SetItemCount((partIds.Length + PART_ITEM_SLOT - 1) / PART_ITEM_SLOT);
        
        this.partIds = partIds;
        mCarousel.SetActivePosition(Strengthener.currentPage, true);
    }

    public void OnDisable()
    {
        mCarousel.index.Clear();
    }

    void onActivePosition(GameObject previous, GameObject selectedItem, int position)
    {
        if (preActivated != position)
        {
            preActivated = -1;
            Strengthener.currentPage = position;
            PartsCarouselItem item = selectedItem.GetComponent<PartsCarouselItem>();
            item.StartCoroutine(item.Render(partIds, position * PART_ITEM_SLOT));
        }
    }

    void onPreActivePosition(GameObject actived, int position)
    {

        preActivated = position;

        Strengthener.currentPage = position;
        PartsCarouselItem item = actived.GetComponent<PartsCarouselItem>();
        item.StartCoroutine(item.Render(partIds, position * PART_ITEM_SLOT));
    }
}
