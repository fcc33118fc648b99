/*
 * Base chat input panel: it wires the send button, the input's submit event and the emotion
 * picker, filters and checks the typed text, and queues accepted messages to TalkManager. Send is
 * the virtual check that subclasses extend, and it returns true only when the message should be
 * queued. OnMessageChanged keeps imageCount in step with the input, and that count caps how many
 * emotion images can be inserted. goalid, which subclasses override, is copied into each queued
 * message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChatBoard : MonoBehaviour
{
    /// <summary>
    /// Maximum number of embedded images per message.
    /// </summary>
    public const int ImageMax = 2;

    protected virtual int goalid { get; set; }

    public virtual void Awake()
    {
        UIEventListener.Get(send).onClick += OnSendMessage;
        UIEventListener.Get(openEmotion.gameObject).onClick += onOpenEmotion;
        input.onmessage += OnSendMessage;

        input.OnChanged += OnMessageChanged;
    }

    public virtual void OnEnable()
    {
        if (emotion != null)
        {
            emotion.emotionSelected = OnEmotionInputed;
        }

		// For one platform value, the Android delegate is told that the main UI is being left;
		// OnDisable makes the matching call to start it again.
		if (ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe"))
		{
		    ((AndroidDelegate)ThirdPartyDelegate.Instance).OnLeaveMainUI();	
		}
    }

    public virtual void OnDisable()
    {
        if (emotion != null)
        {
            emotion.emotionSelected = null;
            emotion.Hide();
        }
		
		if (ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe"))
		{
		    ((AndroidDelegate)ThirdPartyDelegate.Instance).OnStartMainUI();	
		}
    }

    public virtual void Refresh()
    {
    }

    /// <summary>
    /// Rejects empty messages, messages that TalkManager reports as in cooldown, and messages whose
    /// counted length is over 50. As a side effect it refreshes imageCount.
    /// </summary>
    protected virtual bool Send(string msg)
    {
        if (string.IsNullOrEmpty(msg))
        {
            return false;
        }

        if (TalkManager.InCD(msg))
        {
            return false;
        }

        // Each image tag counts as one character; see GetLength.
        int count = GetLength(msg, out imageCount);
        if (count > 50)
        {
            Callboard.Show(480, 50);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Adds up the text length, counting each span from ImgHead to ImgTail as one character and
    /// counting the spans in imgs. Example: for "ab&lt;img src=x&gt;&lt;/img&gt;c", start is 2 so
    /// length becomes 3, the rest "c" adds 1, giving 4 with imgs = 1.
    /// </summary>
    private int GetLength(string msg, out int imgs)
    {
        imgs = 0;
        var str = msg;
        int length = 0;
        while (true)
        {
            int start = str.IndexOf(ImgHead, 0);
            int end = str.IndexOf(ImgTail, 0);
            // A head with no tail, or a tail that comes before the head, ends the scan, and the
            // rest is counted as plain text.
            if (0 <= start && start < end)
            {
                imgs++;
                length += start + 1;
                str = str.Substring(end + ImgTail.Length);
            }
            else
            {
                length += str.Length;
                break;
            }
        }

        return length;
    }

    void OnEmotionInputed(EmotionItem emotionItem)
    {
        // Blocks the pick once the input already holds ImageMax images.
        if (imageCount >= ImageMax)
        {
            Callboard.Show(662);
            return;
        }

        input.onEmotion(emotionItem);
    }

    void OnSendMessage(GameObject sender)
    {
        // The text is filtered before the check here, and filtered again with different flags in
        // Queue.
        string msg = Formatter.Filter(input.value, true, true);
        if (Send(msg))
        {
            Queue(msg);
        }

        // The input is cleared and the count reset whether or not the send was accepted.
        input.clear();
        imageCount = 0;
    }

    void onOpenEmotion(GameObject sender)
    {
        emotion.Toggle();
    }

    /// <summary>
    /// Same flow as the button handler, for text delivered by the input's onmessage event.
    /// </summary>
    void OnSendMessage(String message)
    {
        string msg = Formatter.Filter(message, true, true);
        if (Send(msg))
        {
            Queue(msg);
        }

        input.clear();
        imageCount = 0;
    }

    void OnMessageChanged()
    {
        GetLength(input.value, out imageCount);
    }

    /// <summary>
    /// Builds a TalkMessage from the current user's profile and the current channel, marks it as
    /// read, and hands it to TalkManager's queue.
    /// </summary>
    void Queue(string msg)
    {
        msg = Formatter.Filter(msg, false, false);

        var pro = UserManager.userInfo.pro;

        TalkMessage message = new TalkMessage()
            {
                channel = TalkManager.Channel,
                roleid = UserManager.GetUserId(),
                rolename = pro.name,
                vip = pro.vipstatus,
                content = msg,
                readed = true,
                goalid = goalid,
                monthcard = pro.monthcard,
                icon = pro.iconid,
                rank = pro.rank,
                clanRank = SocietyManager.ClanRank
            };

        TalkManager.QueueFPSMsg(message);
    }

    protected int imageCount;

    private const string ImgHead = "<img src=";
    private const string ImgTail = "</img>";

    public GameObject send;
    public ChatUIInput input;
    public Emotion emotion;
    public UISprite openEmotion;
}
