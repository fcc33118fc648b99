/*
 * Shows room chat and online-status messages as notices that slide from the right edge to
 * off-screen left. Pushed messages wait in two queues, VIP first, and FixedUpdate starts at most
 * one notice every 1.25 s. Finished notice objects are deactivated and kept in a list for reuse,
 * and Instance exposes the live component.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// UI 全局公告
/// </summary>
public class RoomNotice : MonoBehaviour
{
    private const float TimeMsgGap = 1.25f;

    private static float timeTween = 8f;

    private static float TimeTween
    {
        get { return RoomNotice.timeTween; }
    }

    public static RoomNotice Instance
    {
        get;
        private set;
    }

    public class Msg
    {
        public int roleid;
        public string name;
        public string content;
        public int monthcard;
        public int viplevel;
        public bool talk = true;
    }

    public UnityEngine.Object noticeMsg;
    public Transform activePos;
    public Transform inactivePos;

    private float time;
    private readonly Queue<Msg> queues = new Queue<Msg>();
    private readonly Queue<Msg> vipqueue = new Queue<Msg>();
    private readonly LinkedList<GameObject> noticeObjs = new LinkedList<GameObject>();

    public void Awake()
    {
        Instance = this;
        // The tween lasts 8 s when Screen.width times LLayout.Height equals Screen.height times
        // 1024, and longer on relatively wider screens.
        timeTween = (Screen.width * LLayout.Height) / (Screen.height * 1024) * 8;
        float hWidth = LLayout.Width * 0.5f;
        this.activePos.localPosition = Vector3.right * hWidth;
        // The slide starts at the right half-width and ends 300 units past the left half-width.
        this.inactivePos.localPosition = -Vector3.right * (hWidth + 300);
    }

    public void OnDestroy()
    {
        Instance = null;
    }

    public void OnDisable()
    {
        this.queues.Clear();
        this.vipqueue.Clear();
    }

    public void FixedUpdate()
    {
        if (Time.time - time > TimeMsgGap)
        {
            time = Time.time;
            if (vipqueue.Count > 0)
            {
                NewNotice(vipqueue.Dequeue());
            }
            else if (queues.Count > 0)
            {
                NewNotice(queues.Dequeue());
            }
        }
    }

    public Msg Push(int id, string n, string c, int m, int vip)
    {
        Msg msg = new Msg() { roleid = id, name = n, content = c, monthcard = m, viplevel = vip, talk = true };
        // Any positive vip level goes to vipqueue, which FixedUpdate drains before queues.
        if (vip > 0)
        {
            vipqueue.Enqueue(msg);
        }
        else
        {
            queues.Enqueue(msg);
        }
        return msg;
    }

    public Msg Push(int id, string n, int m, int vip, int online)
    {
        // Status notice: concept text 65 when online is 0, otherwise 66. talk is false, so
        // RoomNoticeMsg picks a status template.
        Msg msg = Push(id, n, TextPool.GetConcept(online == 0 ? 65 : 66), m, vip);
        msg.talk = false;
        return msg;
    }

    private void NewNotice(Msg msg)
    {
        GameObject gameObject;
        // Reuses the oldest parked object before instantiating a new one.
        if (noticeObjs.Count > 0)
        {
            gameObject = noticeObjs.First.Value;
            gameObject.SetActive(true);
            noticeObjs.RemoveFirst();
        }
        else
        {
            gameObject = (GameObject)Instantiate(noticeMsg);
        }

        RoomNoticeMsg notice = gameObject.GetComponent<RoomNoticeMsg>();
        notice.transform.parent = transform;
        notice.transform.localScale = Vector3.one;

        notice.Rise(msg);

        TweenTransform tween = TweenTransform.Begin(notice.gameObject, TimeTween, activePos, inactivePos);
        tween.method = UITweener.Method.EaseIn;
        tween.onFinished += OnTweenFinished;
    }

    void OnTweenFinished(UITweener tween)
    {
        // Unsubscribing keeps a reused object from collecting duplicate handlers.
        tween.onFinished -= OnTweenFinished;
        noticeObjs.AddLast(tween.gameObject);
        tween.gameObject.SetActive(false);
    }
}
