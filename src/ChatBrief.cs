/*
 * Compact world-chat ticker. While enabled it subscribes to TalkManager.WorldMessage and lays out
 * the latest message on one line as a channel icon, VIP badge, sender name and HTML content. The
 * static expanded flag keeps the expand or shrink state across instances and enable cycles, and
 * Switch shows or hides the matching objects. Clicking the background opens the full chat on the
 * world channel.
 */
using System;
using UnityEngine;

public class ChatBrief : MonoBehaviour
{
    /// <summary>
    /// Total width of the line; the HTML content gets whatever remains after the prefix.
    /// </summary>
    public const int MaxLength = 530;
    /// <summary>
    /// Starting x offset for the prefix: LaBaOn when the channel icon shows, LaBaOff for system
    /// messages.
    /// </summary>
    public const int LaBaOn = 40;
    public const int LaBaOff = 4;

    static internal bool expanded = true;

    /// <summary>
    /// Switch can run before Awake, and then it only records the state; Clear does nothing until
    /// Awake has run.
    /// </summary>
    bool awaked;

    public void Awake()
    {
        awaked = true;

        Switch(expanded);

        UIEventListener.Get(expand).onClick += OnExpand;
        UIEventListener.Get(shrink).onClick += OnShrink;
        UIEventListener.Get(bg).onClick += OnBG;

        talkName.supportEncoding = false;
        vipLevel.vipLevel.transform.localScale = new Vector3(47, 22);
    }

    public void OnEnable()
    {
        Clear();
        Switch(expanded);

        TalkManager.WorldMessage += OnWorldMessage;
    }

    public void OnDisable()
    {
        TalkManager.WorldMessage -= OnWorldMessage;
    }

    void OnExpand(GameObject go)
    {
        Switch(true);
    }

    void OnShrink(GameObject go)
    {
        Switch(false);
    }

    void OnBG(GameObject go)
    {
        ChatContainer.instance.Show(TalkChannel.World);
    }

    void OnWorldMessage(TalkMessage msg)
    {
        // The panel is reopened only when the expanded state says it should be visible.
        if (expanded && !panel.activeSelf)
        {
            panel.SetActive(true);
        }
        
        channel.gameObject.SetActive(msg.type != ChatType.System);
        vipLevel.SetLevel(msg.vip > 0 ? msg.vip : -1, false, true);
        talkName.text = TextPool.Get(567, msg.rolename);

        talkName.font.MarkAsDirty(talkName.text);
        talkName.ProcessText();

        // Layout example: a non-system message from a VIP with a name 60 wide puts the badge at
        // 40, the name at 87, and the content at 40 + 47 + 60 + 8 = 155, which leaves 530 - 155 =
        // 375 for the HTML.
        int pos = msg.vip > 0 ? 47 : 0;
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(transform, talkName.transform);

        int offset = msg.type != ChatType.System ? LaBaOn : LaBaOff;

        vipLevel.transform.localPosition = Vector3.right * offset;
        talkName.transform.localPosition = Vector3.right * (pos + offset);
        offset += pos + (int)bounds.size.x + 8;

        html.maxLineWidth = MaxLength - offset;
        content.transform.localPosition = offset * Vector3.right;

        // If formatting the content fails, the content is left empty instead of the exception
        // leaving the event handler.
        try
        {
            html.html = TalkContentItem.FormContent(msg);
        }
        catch (Exception)
        {
            html.html = String.Empty;
        }
    }

    public void Switch(bool expanding)
    {
        expanded = expanding;

        if (!awaked)
        {
            return;
        }

        if (bg != null)
        {
            bg.SetActive(expanded);
        }

        if (panel != null)
        {
            panel.SetActive(expanded);
        }

        if (expand != null)
        {
            expand.SetActive(!expanded);
        }

        if (shrink != null)
        {
            shrink.SetActive(expanded);
        }
    }

    /// <summary>
    /// Only force clears the HTML content, so OnEnable's call keeps the last message's content
    /// visible.
    /// </summary>
    void Clear(bool force = false)
    {
        if (!awaked)
        {
            return;
        }

        talkName.text = string.Empty;

        if (force && html != null)
        {
            html.html = string.Empty;
        }

        if (channel != null)
        {
            channel.gameObject.SetActive(false);
        }

        if (vipLevel != null)
        {
            vipLevel.gameObject.SetActive(false);
        }
    }

    public UISprite channel;
    public VipLevel vipLevel;
    public UILabel talkName;
    public GameObject content;
    public NGUIHTML html;
    public GameObject expand;
    public GameObject shrink;
    public GameObject panel;
    public GameObject bg;
}
