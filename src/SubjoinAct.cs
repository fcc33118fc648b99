/*
 * Makes the Animation component's default clip loop, plays it whenever the component is enabled
 * and it is not already playing, and stops it when the component is disabled.
 */
using UnityEngine;


public class SubjoinAct : MonoBehaviour
{
    Animation cachedAnimation;

    public void Awake()
    {
        cachedAnimation = animation;

        if (cachedAnimation != null && cachedAnimation.clip != null)
        {
            AnimationClip clip = cachedAnimation.clip;

            // Sets the wrap mode on the clip itself, which is then played through Play in
            // OnEnable.
            clip.wrapMode = WrapMode.Loop;
        }
    }

    public void OnEnable()
    {
        if (cachedAnimation != null && !cachedAnimation.isPlaying)
        {
            cachedAnimation.Play();
        }
    }

    public void OnDisable()
    {
        if (cachedAnimation != null)
        {
            cachedAnimation.Stop();
        }
    }
}
