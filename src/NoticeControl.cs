/*
 * Shows a notice text from TextPool for a few seconds, optionally with a per-second countdown.
 * elapseIndex acts as a generation counter: each new message or cancel increments it, and older
 * countdown coroutines stop and skip clearing once their stored value no longer matches.
 */
using UnityEngine;
using System.Collections;

public class NoticeControl : MonoBehaviour
{
    public UILabel content;
    protected int elapseIndex = 0;
    public int time_default = 3;
    protected virtual void OnEnable()
    {
        Clear();
    }

    protected virtual void OnDisable()
    {
        Clear();
    }

    protected virtual void Clear()
    {
        content.text = string.Empty;
    }

    protected virtual void OnMessage( int textid , int duration  )
    {
        
        // A negative textid or a duration over 100 cancels. Advancing elapseIndex makes running
        // countdowns see a mismatch and stop.
        if( textid < 0 || duration > 100 )
        {
            elapseIndex++;
            content.text = string.Empty;
        }
        else
        {
            StartCoroutine(ElaspeTask(textid,duration));
        }
    }

    protected virtual IEnumerator ElaspeTask( int textid , int duration)
    {
        int tmpIndex = ++elapseIndex;
        // A non-positive duration shows the plain text for time_default seconds. A positive one
        // shows text formatted with the remaining seconds. Example: duration 3 shows the values 3,
        // 2, 1 a second apart, then clears.
        if (duration <= 0)
        {
            duration = time_default;
            content.text = TextPool.Get(textid);
            while (tmpIndex == elapseIndex && duration > 0 )
            {
                yield return new WaitForSeconds(1f);
                duration--;
            }
        }
        else
        {
            while (tmpIndex == elapseIndex && duration > 0)
            {
                content.text = TextPool.Get(textid, duration);
                yield return new WaitForSeconds(1f);
                duration--;
            }
        }

        // Only the newest message clears the label, so an older task cannot wipe text that a later
        // message has shown.
        if( tmpIndex == elapseIndex )
        {
            Clear();
        }
    }
}
