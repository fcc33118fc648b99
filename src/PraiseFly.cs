/*
 * Plays the fly animation for a new cheer: the icon pops in, an effect plays, then the praise
 * transform scales and slides toward one of the dest anchors. Each Fly call increments flyIndex,
 * so an older coroutine that sees a newer index stops early but still invokes Complete with its
 * own count. Complete is how the HUD learns it can repaint its cheer icons.
 */
using UnityEngine;
using System.Collections;
using System;

public class PraiseFly : MonoBehaviour 
{
    public Transform praise;
    public Transform[] dest;
    public UISprite praiseIcon;
    public Vector3 size_from;
    public Vector3 size_dest;
    public EffectController effect_silver;
    public EffectController effect_golden;
    public Action<int, bool> Complete;
    const float FadeTime = 0.1f;
    const float DelayTime = 1.5f;
    const float FlyTime = 0.4f;
    private int flyIndex = 0;

    void OnEnable()
    {
        praiseIcon.gameObject.SetActive(false);
    }

    public void Fly(int count, bool isGold)
    {
        StartCoroutine(FlyTask(count, isGold));
    }

    IEnumerator FlyTask(int count, bool isGold)
    {
        // Token for this run; a later Fly increments flyIndex and supersedes this run.
        int tmpIndex = ++flyIndex;
        praiseIcon.gameObject.SetActive(true);
        praiseIcon.spriteName = isGold ? "Icon_GoldCheer" : "Icon_SilverCheer";
        TweenScale.Begin(praiseIcon.gameObject, FadeTime, size_dest, size_from);
        yield return new WaitForSeconds(FadeTime);
        if (tmpIndex != flyIndex) {
            if (Complete != null)
                Complete(count, isGold);
            yield break;
        }
        AudioTools.PlayAudio(132, true, false);
        if (isGold) {
            effect_golden.Play(true, DelayTime, 1f);
        } else {
            effect_silver.Play(true, DelayTime, 1f);
        }
        yield return new WaitForSeconds(DelayTime);
        if (tmpIndex != flyIndex) {
            if (Complete != null)
                Complete(count, isGold);
            yield break;
        }
        float time = 0;
        Vector3 pos = praise.position;
        // The target cycles through dest by count: with 4 anchors, count 5 flies to dest[0].
        Vector3 des = dest[(count - 1)%dest.Length].position;
        // The loop also ends early when a newer fly supersedes this one.
        while (tmpIndex == flyIndex && time < FlyTime) {
            yield return 0;
            time += Time.deltaTime;
            float lerp = time / FlyTime;
            // lerp can slightly exceed 1 on the last frame because time grows by whole deltaTime
            // steps.
            praise.localScale = Vector3.Slerp(size_from, size_dest, lerp);
            praise.position = Vector3.Slerp(pos, des, lerp);
            Vector3 local = praise.localPosition;
            // Flattens z in local space after the world-space Slerp.
            local.z = 0;
            praise.localPosition = local;
        }
        if (Complete != null)
            Complete(count, isGold);
        // Only the latest run hides and resets the praise transform, so a newer fly is not cut
        // short.
        if (tmpIndex == flyIndex) {
            praise.gameObject.SetActive(false);
            praise.localPosition = Vector3.zero;
        }
    }
}
