/*
 * Shows the seconds left in the attached UILabel, formatted by CalendarUtil.timeToString. StartJob
 * records a start time and runs a coroutine that recomputes the seconds left from the clock each
 * tick. If StartJob is called before Awake, it only sets autoPlay, so Start begins the run
 * instead. Text assigned through the text property replaces the initial time text in Start.
 * Enabling the object again restarts the coroutine while running is still set.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class Countdown: MonoBehaviour
{
    public int time = 0;
    public bool autoPlay = false;

    private UILabel mLabel;
    private bool running = false;
    private float startTime;
    private float stopTime;
    private bool awaked = false;
    private bool fixText = false;

    public bool Running
    {
        get
        {
            return running;
        }
    }

    public Color rawColor { get; private set; }

    public Color EffectColor
    {
        get { return mLabel.effectColor; }
        set { mLabel.effectColor = value; }
    }

    public void StartJob()
    {
        if (awaked && !running)
        {
            fixText = false;
            running = true;
            startTime = Time.time;
            if (enabled && gameObject.activeInHierarchy)
                StartCoroutine(doJob());
        }
        else if (!awaked)
        {
            autoPlay = true;
            startTime = Time.time;
        }
    }

    public void StopJob()
    {
        if (running)
        {
            running = false;
            StopAllCoroutines();
        }
    }

    public void Awake()
    {
        awaked = true;
        mLabel = GetComponent<UILabel>();
        rawColor = mLabel.effectColor;
    }

    public string text
    {
        get
        {
            return mLabel.text;
        }
        set
        {
            fixText = true;
            mLabel.text = value;
        }
    }

    public void Start()
    {
        if (!fixText)
            mLabel.text = CalendarUtil.timeToString(time);
        if (autoPlay)
        {
            fixText = false;
            running = true;
            startTime = Time.time;
            StartCoroutine(doJob());
        }
    }

    public void Reset(int stime)
    {
        stime = Mathf.Max(0, stime);
        time = stime;
        running = false;
        if (mLabel != null)
            mLabel.text = CalendarUtil.timeToString(stime);
    }

    public int leftTime
    {
        get
        {
            // Rounded up, so 4.2 seconds left reads as 5, and the loop in doJob ends only once the
            // stop time has passed.
            return Mathf.CeilToInt(stopTime - Time.time);
        }
    }

    IEnumerator doJob()
    {
        mLabel.effectColor = rawColor;
        // The stop time is derived from startTime, so a run restarted by OnEnable keeps counting
        // against the original start rather than beginning the full time again.
        stopTime = startTime + time;
        int left = leftTime;
        while (left > 0)
        {
            mLabel.text = CalendarUtil.timeToString(left);
            yield return new WaitForSeconds(1 - Time.deltaTime * 0.5f);
            left = leftTime;
        }
        mLabel.text = CalendarUtil.timeToString(0f);
        running = false;
    }

    protected void OnEnable()
    {
        if (running)
            StartCoroutine(doJob());
    }

    protected void OnDisable()
    {

    }
}
