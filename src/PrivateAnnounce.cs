/*
 * Plays a bounce-in scale animation on this object each time a private kill notice event arrives,
 * from Awake until destruction. A separate coroutine can show HTML text for two seconds and then
 * blank it.
 */
using System.Collections;
using UnityEngine;

public class PrivateAnnounce : MonoBehaviour
{
    public const float duration = 2f;

    private NGUIHTML selfKillInfo;

    public void Awake()
    {
        selfKillInfo = GetComponent<NGUIHTML>();
        EventManager.AddListener(BattleEvent.Notice_Private, onNoticePrivate);
    }

    private void onNoticePrivate(GameEvent evt)
    {
        client.PrivateKillNotice data = (client.PrivateKillNotice)evt.data;
        // Resetting to zero scale makes every notice replay the full 0.6 s bounce up to normal
        // size.
        transform.localScale = Vector3.zero;
        TweenScale tweenScale = TweenScale.Begin(gameObject, 0.6f, Vector3.one);
        tweenScale.method = UITweener.Method.BounceIn;
    }

    public void OnDestroy()
    {
        EventManager.RemoveListener(BattleEvent.Notice_Private, onNoticePrivate);
    }

    IEnumerator UpdateDisplay(string content)
    {
        selfKillInfo.html = content;
        yield return new WaitForSeconds(duration);


        selfKillInfo.html = string.Empty;
    }

    public void OnEnable()
    {
        // Deactivation stops coroutines, so text shown by UpdateDisplay would stay up; this blanks
        // it on re-enable.
        if (!string.IsNullOrEmpty(selfKillInfo.html))
        {
            selfKillInfo.html = string.Empty;
        }
    }
}
