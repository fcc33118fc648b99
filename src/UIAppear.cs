/*
 * Slide animation that runs each time the object is enabled. The object jumps to yFrom above its
 * Awake position, eases linearly to yTo over inTime, holds for lastTime, slides back to yFrom over
 * outTime and then deactivates itself. Offsets are relative to the position captured in Awake, so
 * every enable starts from the same base.
 */
using System.Collections;
using UnityEngine;

public class UIAppear : MonoBehaviour
{
    public float yTo;
    public float inTime = 0.1f;
    public float lastTime = 0.85f;
    public float outTime = 0.05f;
    public float yFrom = 400;
    private Vector3 LocalPosition;

    protected void Awake()
    {
        LocalPosition = transform.localPosition;
    }

    protected virtual void OnEnable()
    {
        StartCoroutine(Appearing());
    }

    protected virtual IEnumerator Appearing()
    {
        var elapse = 0f;
        var tmpLocal = LocalPosition;
        var Y = tmpLocal.y;
        tmpLocal.y = Y + yFrom;
        transform.localPosition = tmpLocal;
        // A zero or negative inTime skips this phase and snaps straight to the end position, which
        // also avoids dividing by zero in the lerp; outTime below works the same way.
        if (inTime > 0)
        {
            while (elapse < inTime)
            {
                var lerp = elapse / inTime;
                tmpLocal.y = Y + Mathf.Lerp(yFrom, yTo, lerp);
                transform.localPosition = tmpLocal;
                yield return 0;
                elapse += Time.deltaTime;
            }
        }
        tmpLocal.y = Y + yTo;
        transform.localPosition = tmpLocal;
        yield return new WaitForSeconds(lastTime);
        if (outTime > 0)
        {
            elapse = 0;
            while (elapse < outTime)
            {
                var lerp = elapse / outTime;
                tmpLocal.y = Y + Mathf.Lerp(yTo, yFrom, lerp);
                transform.localPosition = tmpLocal;
                yield return 0;
                elapse += Time.deltaTime;
            }
        }
        tmpLocal.y = Y + yFrom;
        transform.localPosition = tmpLocal;
        NGUITools.SetActive(gameObject, false);
    }
}
