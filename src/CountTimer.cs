/*
 * Writes a ticking mm:ss value into the attached UILabel about once per second, counting from
 * begin toward end in whichever direction end lies, and invokes Completed when end is reached.
 * Setup stores the range and text and starts a counting coroutine. Each new start makes the
 * earlier run stop through a shared counter.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class CountTimer : MonoBehaviour
{
    public string prefix;
    public string suffix;
    public int begin;
    public int end;
    private UILabel label;
    private int countIndex;
    private readonly StringBuilder sb = new StringBuilder();
    public Action Completed;

    public void Awake()
    {
        label = gameObject.GetComponent<UILabel>();
    }

    public void Setup(int b, int e = 0, string pref = "", string suff = "")
    {
        if (label == null)
            label = gameObject.GetComponent<UILabel>();
        // When the object is inactive, Setup stores nothing and starts no coroutine.
        if (gameObject.activeInHierarchy)
        {
            begin = b;
            end = e;
            prefix = pref;
            suffix = suff;
            StartCoroutine(CountTask());
        }
    }

    private IEnumerator CountTask()
    {
        // Each run captures a fresh token; a later Setup bumps countIndex, so this loop sees a
        // mismatch and exits after its current wait.
        int tmpIndex = ++countIndex;
        bool down = end < begin;
        int value = begin;
        float time = Time.time;
        while (tmpIndex == countIndex)
        {
            sb.Remove(0, sb.Length).Append(prefix);
            // Example: value 125 gives mins 2 and secs 5, shown as 02:05 between prefix and
            // suffix.
            int mins = value / 60;
            int secs = value % 60;
            if (mins < 10)
                sb.Append("0");
            sb.Append(mins).Append(":");
            if (secs < 10)
                sb.Append("0");
            sb.Append(secs);
            sb.Append(suffix);
            label.text = sb.ToString();
            if (down && value <= end || !down && value >= end)
            {
                if (Completed != null)
                    Completed();
                yield break;
            }

            yield return new WaitForSeconds(1);
            float elapse = Time.time - time;
            // Steps by the whole seconds elapsed and keeps the remainder, so long frames do not make
            // the display fall behind.
            int steps = Mathf.FloorToInt(elapse);
            value += down ? -steps : steps;
            time += steps;
        }
    }
}
