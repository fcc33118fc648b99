/*
 * One indicator mark that swaps between two sprites by highlight. Setting highlight repaints at
 * once, while setting repaintNow defers the repaint to the next Update, which then clears the
 * flag.
 */
using UnityEngine;

public class IndicatorItem : MonoBehaviour {
    public UISprite indicator;
    bool mHighlight;
    public bool repaintNow;

    public bool highlight {
        get {
            return mHighlight;
        }
        set {
            mHighlight = value;
            UpdateImage();
        }
    }

    void UpdateImage() {
        indicator.spriteName = mHighlight ? "Bar_next2" : "Bar_next";
    }

	public void Update() {
        if (!repaintNow) {
            return;
        }
        UpdateImage();
        repaintNow = false;
    }
}
