using System.Collections;
using com.syvanex.equip;
using UnityEngine;

/// <summary>
/// Shows two pages of appearance items in a carousel: page 0 is the police side and page 1 the
/// terrist side. Render sets the carousel to two pages and draws page 0. It then starts a loop that
/// swipes the carousel every five seconds for as long as this component is enabled. Each page
/// change, by hand or by the timer, redraws the ViewSubjoinGroup on the newly active page.
/// </summary>
public class ViewSubjoinCarousel : MonoBehaviour
{
    private DynamicListCarousel carousel;
    private ViewSubjoinGroup activeGroup;

    private ViewModal viewModal;

    public void Awake()
    {
        viewModal = NGUITools.FindInParents<ViewModal>(gameObject);
        carousel = NGUITools.GetInChild<DynamicListCarousel>(gameObject);
        carousel.onActivePosition += onActivePosition;
    }

    public IEnumerator Render()
    {
        carousel.SetItemCount(2);
        carousel.indicator.setCurrentIndicator(0);
        carousel.SetActivePosition(0, false);
        yield return StartCoroutine(RenderSubjoin(carousel.current, 0));
        StartCoroutine(Swipping());
    }

    private void onActivePosition(GameObject previous, GameObject selectedItem, int position)
    {
        StartCoroutine(RenderSubjoin(selectedItem, position));
    }

    private IEnumerator RenderSubjoin(GameObject selectedItem, int position)
    {
        activeGroup = selectedItem.GetComponent<ViewSubjoinGroup>();
        // The police flag comes only from the page index: position 0 is police and any other
        // position is terrist.
        activeGroup.Show(viewModal.Loader,position == 0);
        yield break;
    }

    /// <summary>
    /// The check runs only after each 5 second wait, so it ends at the first wake-up after the
    /// component is disabled.
    /// </summary>
    private IEnumerator Swipping()
    {
        while (this.enabled)
        {
            yield return new WaitForSeconds(5.0f);
            carousel.Swipe(false);
        }
    }
}
