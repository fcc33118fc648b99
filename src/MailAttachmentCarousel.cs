/*
 * Pages a mail's attachments through a carousel, four per page. Render sets the page count and
 * jumps to page 0; each page change renders that page through its MailAttachmentCarouselItem.
 */
using System.Collections;

using UnityEngine;

using com.syvanex.data;
using com.syvanex.mail;

public class MailAttachmentCarousel : MonoBehaviour {

    public ListCarousel carousel;
    MailAttachmentCarouselItem activeSlot;

    protected void Awake() {
        carousel.onActivePosition += onActivePosition;
    }

    public IEnumerator Render() {
        // Page count is ceiling(count / 4) with a minimum of one: 0 attachments give 1 page, 4
        // give 1, and 5 give 2.
        carousel.SetItemCount(1+(MailManager.MailDetail.attachlist.Count-1)/4);
        carousel.SetActivePosition(0, true);
        yield break;
    }

    void onActivePosition(GameObject previous, GameObject selectedItem, int position) {
        StartCoroutine(RenderTab(selectedItem, position));
    }

    IEnumerator RenderTab(GameObject selectedItem, int position) {
        activeSlot = selectedItem.GetComponent<MailAttachmentCarouselItem>();
        yield return StartCoroutine(activeSlot.Render(position));
    }
}
