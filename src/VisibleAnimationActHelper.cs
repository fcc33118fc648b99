/*
 * Samples the attached AnimationAct's animation once at start, then enables the act only while the
 * object is visible. act is hidden in the inspector, so code must assign it before Start.
 */
using UnityEngine;

public class VisibleAnimationActHelper : MonoBehaviour {

    [HideInInspector]
    public AnimationAct act;

    public void Start()
    {
        act.animation.Sample();
    }

    /// <summary>
    /// 动画对象可见, 则开始活动
    /// </summary>
    public void OnBecameVisible()
    {
        act.enabled = true;
    }

    /// <summary>
    /// 动画对象从可见变为不可见, 则停止活动
    /// </summary>
    public void OnBecameInvisible() 
    {
        act.enabled = false;
    }

}
