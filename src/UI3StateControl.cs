/*
 * Animates a two-layer fill bar. The foreground sprite jumps to the new value at once, while the
 * interlining sprite slides from its old fill to the new one. This leaves a trailing band that
 * shows the change.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class UI3StateControl : MonoBehaviour
{
    public enum Direction
    {
        Horizontal,
        Vertical
    }

    public Direction direction = Direction.Horizontal;

    public UISprite foreground;
    public UISprite interlining;
    public float fadeTime = 1f;

    private readonly LinkedList<FadeTask> tasks = new LinkedList<FadeTask>();

    /// <summary>
    /// Target fill polled by OnGUI; writing it triggers an animated Set.
    /// </summary>
    public float rawValue = 1f;
    public void OnGUI()
    {
        // While a fade runs, the foreground already equals its target, so a new rawValue is
        // ignored until that fade ends and the next OnGUI call starts another.
        if (!foreground.fillAmount.Equals(rawValue))
            Set(rawValue, false);
    }

    public void Set(float input, bool once)
    {
        // An immediate set, or any set while inactive, snaps both layers and cancels pending
        // fades, since coroutines cannot run on an inactive object.
        if (once || !gameObject.activeInHierarchy)
        {
            interlining.fillAmount = foreground.fillAmount = input;
            tasks.Clear();
            StopAllCoroutines();
        }
        else if (tasks.Count < 1)
        {
            tasks.AddLast(new FadeTask { from = interlining.fillAmount, dest = input });
            StartCoroutine(FadeRender());
        }
    }
    public void OnEnable()
    {
        interlining.fillAmount = foreground.fillAmount;
        tasks.Clear();
    }

    public void OnDisable()
    {
        interlining.fillAmount = foreground.fillAmount;
        tasks.Clear();
        StopAllCoroutines();
    }

    private IEnumerator FadeRender()
    {
        while (tasks.Count > 0)
        {
            FadeTask task = tasks.First.Value;

            foreground.fillAmount = task.dest;
            interlining.fillAmount = task.from;

            var time = 0f;
            // Duration scales with the distance moved. Example: from 0.8 to 0.3 with fadeTime 1
            // gives 0.5 seconds, and equal values skip the loop.
            var duration = Mathf.Abs(task.dest - task.from) * fadeTime;
            while (time < duration)
            {
                yield return null;
                time += Time.deltaTime;
                interlining.fillAmount = Mathf.Lerp(task.from, task.dest, time / duration);
            }
            interlining.fillAmount = task.dest;
            tasks.RemoveFirst();
        }
    }

    private struct FadeTask
    {
        public float from;
        public float dest;
    }
}
