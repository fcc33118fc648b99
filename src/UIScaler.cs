/*
 * Pop-up scaling that runs on enable. The object tweens from a quarter of its Awake scale to 1.5
 * times it, settles back to that scale over timeIn, holds for timeLast, then shrinks to zero over
 * timeOut and deactivates. OnScalerShow and OnScalerHide messages are sent at the settle and
 * shrink points, and no receiver is required.
 */
using System.Collections;
using UnityEngine;

public class UIScaler : MonoBehaviour
{
    private Vector3 localScale;
    public float timeIn = 0.2f;
    public float timeLast = 1.0f;
    public float timeOut = 0.2f;

    public void Awake()
    {
        localScale = transform.localScale;
    }

    protected virtual void OnEnable()
    {
        StartCoroutine(Appearing());
    }

    protected virtual IEnumerator Appearing()
    {
        TweenScale.Begin(gameObject, timeIn, 0.25f * localScale, localScale * 1.5f);
        yield return new WaitForSeconds(timeIn);
        gameObject.SendMessage("OnScalerShow", SendMessageOptions.DontRequireReceiver);
        TweenScale.Begin(gameObject, timeIn, localScale);
        yield return new WaitForSeconds(timeLast);
        gameObject.SendMessage("OnScalerHide", SendMessageOptions.DontRequireReceiver);
        TweenScale.Begin(gameObject, timeOut, Vector3.zero);
        yield return new WaitForSeconds(timeOut);
        NGUITools.SetActive(gameObject, false);
    }
}
