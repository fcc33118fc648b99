/*
 * Fades a window's UIPanels in from nearly transparent to fully opaque over duration seconds, then
 * disables itself and tells the Window on the same object through OnAnimationFinished. Play must
 * be called first: it resets the scale and hides the panels. The first Update after Play only
 * restarts the clock, so a slow frame spent opening the window does not eat into the fade.
 */
using UnityEngine;

public class WindowAnimator : MonoBehaviour
{
    [HideInInspector]
    public float duration = 0;                  //动画时间

    readonly Vector3 startSize = Vector3.one*0.9f;   //开启的缩放尺寸

    float mStartTime = 0;          //记录时间
    bool isFinished = false;        //结束标识

    Transform mActiveTransform;     //动画变换组件
    UIPanel[] uipanel = null;                //动画面板组件
    bool started = false;

    public void Play()
    {
        enabled = true;
        transform.localScale = Vector3.one;
        if (uipanel == null)
            uipanel = GetComponentsInChildren<UIPanel>();
        for (int i = uipanel.Length - 1; i >= 0; --i)
        {
            uipanel[i].Refresh();
            uipanel[i].disableRefreshing = true;
            // Refreshed once, then frozen with refreshing disabled and alpha 0.01 until the fade
            // ends.
            uipanel[i].alpha = 0.01f;
        }

        mStartTime = Time.time;
        mActiveTransform = transform;
        isFinished = false;
        started = true;
    }

    public void Update()
    {
        if (started)
        {
            started = false;
            mStartTime = Time.time;
            return;
        }

        // Set one Update after alpha reaches 1, so the window is notified a frame after the fade
        // is complete.
        if (isFinished)
        {
            enabled = false;
            Window win = GetComponent<Window>();
            win.OnAnimationFinished();
            return;
        }

        //计算时间比例
        float gameTime = Time.time;
        float passTime = gameTime - mStartTime;
        // Elapsed time over duration gives the alpha: with duration 0.5 and 0.25 seconds elapsed,
        // factor is 0.5; at or past 0.5 seconds it is clamped to 1.
        float factor = passTime / duration;
        bool finished = (factor >= 1);
        if (finished) factor = 1f;

        float size = factor;

        if (finished)
        {
            isFinished = true;
            for (int i = 0; i < uipanel.Length; ++i)
            {
                uipanel[i].alpha = 1f;
                uipanel[i].disableRefreshing = false;
            }
        }
        else
        {
            for (int i = 0; i < uipanel.Length; ++i)
            {
                uipanel[i].alpha = size;
            }
        }
    }
}
