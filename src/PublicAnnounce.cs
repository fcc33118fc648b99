/*
 * Bounces this object in and, for each public notice that has a detail, shows its localized text
 * for two seconds before blanking it.
 */
using System.Collections;
using UnityEngine;

public class PublicAnnounce : MonoBehaviour
{
    public const float duration = 2f;


    NGUIHTML publicKillInfo;
    public void Awake()
    {
        publicKillInfo = GetComponent<NGUIHTML>();
        EventManager.AddListener(BattleEvent.Notice_Public, onNoticePublic);
    }


    private void onNoticePublic(GameEvent evt)
    {
        client.MessageNotice notice = (client.MessageNotice)evt.data;

        if (notice.detail == null)
        {
            return;
        }
        // Stopping earlier coroutines keeps a previous two-second timer from blanking this newer
        // message early.
        StopAllCoroutines();
        publicKillInfo.transform.localScale = Vector3.zero;
        TweenScale tweenScale = TweenScale.Begin(gameObject, 0.6f, Vector3.one);
        tweenScale.method = UITweener.Method.BounceIn;
        StartCoroutine(UpdateDisplay(TextPool.Get(notice.msgid, notice.detail)));
    }

    IEnumerator UpdateDisplay(string content)
    {
        publicKillInfo.html = content;
        yield return new WaitForSeconds(duration);


        publicKillInfo.html = string.Empty;
    }

    public void OnEnable()
    {
        // Coroutines stop on deactivation, so text left by an interrupted display is blanked on
        // re-enable.
        if (!string.IsNullOrEmpty(publicKillInfo.html))
        {
            publicKillInfo.html = string.Empty;
        }
    }

    public void OnDestroy()
    {
        EventManager.RemoveListener(BattleEvent.Notice_Public, onNoticePublic);
    }
}
