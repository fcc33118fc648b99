/*
 * Queues the localized text of each public notice and releases the messages one at a time in
 * FixedUpdate, at least half a second apart, spawning a rising message object for each.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// UI 全局公告
/// </summary>
public class PublicNotice : MonoBehaviour
{
    private const float msgGap = 0.5f;

    /// <summary>
    /// Static, so the queue and its last release time are shared by every instance; enabling or
    /// disabling any instance empties it.
    /// </summary>
    private static readonly List<string> msgs = new List<string>();
    /// <summary>
    /// Starting at float.MinValue lets the first queued message go out without waiting.
    /// </summary>
    private static float msgtime = float.MinValue;
    public Object noticeMsg;

    protected void OnEnable()
    {
        msgs.Clear();

        EventManager.AddListener(BattleEvent.Notice_Public, onNoticePublic);
    }

    protected void OnDisable()
    {
        msgs.Clear();

        EventManager.RemoveListener(BattleEvent.Notice_Public, onNoticePublic);
    }

    protected void FixedUpdate()
    {
        if (msgs.Count > 0)
        {
            float time = Time.time;
            if (time > msgtime + msgGap)
            {
                msgtime = time;
                // Oldest first: index 0 is released and removed.
                AddMessage(msgs[0]);
                msgs.RemoveAt(0);
            }
        }
    }

    private void onNoticePublic(GameEvent evt)
    {
        client.MessageNotice notice = (client.MessageNotice)evt.data;
        msgs.Add(TextPool.Get(notice.msgid, notice.detail));
    }

    /// <summary>
    /// 添加一条消息
    /// </summary>
    /// <param name="message"></param>
    private void AddMessage(string message)
    {
        GameObject gameObject = Spawner.Create(noticeMsg);

        Transform trans = gameObject.transform;
        trans.parent = transform;
        trans.localPosition = new Vector3(0, 0, -0.1f);
        trans.localRotation = Quaternion.identity;
        trans.localScale = new Vector3(24, 24, 1);

        PublicNoticeMsg notice = gameObject.GetComponent<PublicNoticeMsg>();
        notice.Rise(message);
    }
}
