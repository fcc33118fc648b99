/*
 * Overlay reached through the static Instance, which Awake sets and OnDestroy clears. It shows
 * either a tip layout, with time and tips labels, or a key layout. Show and Rechoose run
 * per-second countdowns that hide the object when they reach zero, RoundStart hides it after 4
 * seconds, and Final shows text with no timer. Every coroutine takes a new timeIndex, and Final
 * bumps it too, so only the latest call may change the text or hide the object. OnDisable clears
 * the labels and both layouts.
 */
using System.Collections;
using UnityEngine;

public class SeekerWaiting : MonoBehaviour 
{
    public static SeekerWaiting Instance { get; private set; }

    public GameObject tipObj;
    public UILabel time;
    public UILabel tips;
    public GameObject keyObj;
    public UILabel key;

    protected void Awake()
    {
        Instance = this;
    }

    protected void OnDestroy()
    {
        Instance = null;
    }

    protected void OnDisable()
    {
        time.text = tips.text = string.Empty;
        tipObj.SetActive(false);
        keyObj.SetActive(false);
    }

    private int timeIndex;
    public void Show(int sec)
    {
        // A countdown under one second hides the overlay straight away.
        if (sec < 1)
        {
            gameObject.SetActive(false);
        }
        else
        {
            NGUITools.SetActive(gameObject, true);
            // HeroIn picks which label counts down: time in the tip layout, or key in the key
            // layout.
            if (HideSeek.HeroIn)
            {
                tipObj.SetActive(true);
                keyObj.SetActive(false);
                tips.text = TextPool.Get(752);
                StartCoroutine(Timing(time, 743, sec));
            }
            else
            {
                keyObj.SetActive(true);
                tipObj.SetActive(false);
                tips.text = string.Empty;
                StartCoroutine(Timing(key, 743, sec));
            }
        }
    }

    public void Final(int sec, bool heroIsProp)
    {
        // Bumping timeIndex stops any running countdown or delayed close from hiding this final
        // message.
        ++timeIndex;
        NGUITools.SetActive(gameObject, true);
        if (heroIsProp)
        {
            keyObj.SetActive(true);
            tipObj.SetActive(false);
            tips.text = string.Empty;
            key.text = TextPool.Get(753);
        }
        else
        {
            tipObj.SetActive(true);
            keyObj.SetActive(false);
            time.text = TextPool.Get(753);
            tips.text = TextPool.Get(751);
        }
    }

    public void RoundStart()
    {
        NGUITools.SetActive(gameObject, true);
        if (HideSeek.HeroIn)
        {
            keyObj.SetActive(true);
            tipObj.SetActive(false);
            key.text = TextPool.Get(754);
            time.text = tips.text = string.Empty;
        }
        else
        {
            tipObj.SetActive(true);
            keyObj.SetActive(false);
            key.text = string.Empty;
            time.text = TextPool.Get(795);
            tips.text = TextPool.Get(744);
        }
        StartCoroutine(DelayClose(4));
    }

    public void Rechoose(int sec)
    {
        NGUITools.SetActive(gameObject, true);
        keyObj.SetActive(true);
        tipObj.SetActive(false);
        key.text = TextPool.Get(755, sec);
        StartCoroutine(Timing(key, 755, sec));
    }

    private IEnumerator Timing(UILabel label, int tipid, int sec)
    {
        var tmpIndex = ++timeIndex;
        // e.g. sec 3 shows 3, 2 and 1 for a second each, then hides the object.
        while (tmpIndex == timeIndex && sec > 0)
        {
            label.text = TextPool.Get(tipid, sec);
            yield return new WaitForSeconds(1.0f);
            sec -= 1;
        }
        if (tmpIndex == timeIndex)
        {
            gameObject.SetActive(false);
        }
    }

    private IEnumerator DelayClose(int sec)
    {
        var tmpIndex = ++timeIndex;
        yield return new WaitForSeconds(sec);
        if (tmpIndex == timeIndex)
        {
            gameObject.SetActive(false);
        }
    }
}
