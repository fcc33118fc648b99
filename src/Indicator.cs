/*
 * Base for page indicators tied to a DynamicListCarousel. Render resets, rebuilds the marks
 * through the subclass hooks, then highlights the carousel's active index, or 0 when it is
 * negative. While enabled, each position change moves the highlight.
 */
using UnityEngine;

public abstract class Indicator : MonoBehaviour {
    public DynamicListCarousel carousel;

    public void Render(int count) {
        Reset();
        RenderTask(count);
        setCurrentIndicator(carousel.activeIndex < 0 ? 0 : carousel.activeIndex);
    }

    protected abstract void RenderTask(int count);
    public abstract void setCurrentIndicator(int position);
    protected virtual void Reset() {

    }


    public void OnEnable() {
        carousel.onActivePosition += new System.Action<GameObject, GameObject, int>(onActivePosition);
    }

    public void OnDisable() {
        // Guards against the carousel reference being gone at disable time.
        if (carousel != null) {
            carousel.onActivePosition -= new System.Action<GameObject, GameObject, int>(onActivePosition);
        }
    }

    void onActivePosition(GameObject previous, GameObject selectedItem, int position) {
        setCurrentIndicator(position);
    }
}
