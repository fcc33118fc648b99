/*
 * Makes a GameObject pulse between two colors. A coroutine starts a one-second TweenColor toward
 * to, waits interval seconds, tweens back to from, and repeats while enabled. Twincle adds or
 * reuses the component and starts the loop; Stop ends it.
 */
using System.Collections;
using UnityEngine;

public class PromoteHighlight : MonoBehaviour {
    public Color32 from;
    public Color32 to;
    public float interval;
    private TweenColor tween;

    IEnumerator AnimatedColor() {
        while (enabled) {
            this.tween = TweenColor.Begin(gameObject, 1, to);
            yield return new WaitForSeconds(interval);
            this.tween = TweenColor.Begin(gameObject, 1, from);
            yield return new WaitForSeconds(interval);
        }
    }

    public void OnDisable() {
        enabled = false;
    }

    /// <summary>
    /// Does nothing but add the component when the object is inactive in the hierarchy, since a
    /// coroutine cannot be started there.
    /// </summary>
    public static void Twincle(GameObject go, Color from, Color to, float interval) {
        PromoteHighlight highlight = go.GetComponent<PromoteHighlight>();
        if (highlight == null) highlight = go.AddComponent<PromoteHighlight>();
        if (go.activeInHierarchy) {
            highlight.from = from;
            highlight.to = to;
            highlight.interval = interval;
            highlight.enabled = true;
            highlight.StartCoroutine(highlight.AnimatedColor());
        }
    }

    public static void Stop(GameObject go, Color color) {
        PromoteHighlight highlight = go.GetComponent<PromoteHighlight>();
        if (highlight != null) {
            // Deactivating stops the coroutine and OnDisable clears enabled, so the loop stays off
            // after reactivation.
            highlight.gameObject.SetActive(false);
            if (highlight.tween != null) {
                highlight.tween.color = color;
            }
            highlight.gameObject.SetActive(true);
        }
    }

}
