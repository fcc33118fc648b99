/*
 * On each enable, plays a random clip from clips on the legacy animation at a random speed in
 * [minSpeed, maxSpeed].
 */
using UnityEngine;
using System;

public class AnimRandomizer : MonoBehaviour {

    public AnimationClip[] clips;
    public float minSpeed;
    public float maxSpeed;

    public void OnEnable() {
        // The integer Range excludes its upper bound, so the index is 0..Length-1.
        int clipIDX = (int)Mathf.Round(UnityEngine.Random.Range(0, clips.Length));

        AnimationClip clip = clips[clipIDX];
        
        animation.Play(clip.name);
        
        animation[clip.name].speed= UnityEngine.Random.Range(minSpeed, maxSpeed);
    }
}
