using UnityEngine;

/// <summary>
/// One row of a TalkContentList: the VIP badge, the speaker sprite of a laba line and the name
/// with the text as HTML. The list sizes the collider to the row after ForceRender, so rendering
/// happens at once. Clicking another player's row opens the shortcut modal on that sender.
/// </summary>
public class TalkContentItem : MonoBehaviour
{
    public UISprite channel;
    public VipLevel vipLevel;
    public NGUIHTML html;

    private BoxCollider mCollider;

    private TalkMessage data;

    /// <summary>
    /// Looked up on first use, so it works before Awake on an item that starts inactive.
    /// </summary>
    public BoxCollider cachedcollider
    {
        get
        {
            if (mCollider == null)
            {
                mCollider = collider as BoxCollider;
            }
            return mCollider;
        }
    }

    public void Awake()
    {
        UIEventListener.Get(gameObject).onClick += OnClicked;
    }

    public void SetDataSource(TalkMessage message)
    {
        data = message;
    }

    public void ForceRender()
    {
        if (data == null)
        {
            return;
        }

        if (channel != null)
        {
            channel.gameObject.SetActive(data.type == 1);
        }

        vipLevel.SetLevel(data.vip, false, false);
        // Same room for the VIP badge as TalkListItem leaves.
        var space = data.vip > 0 ? "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" : string.Empty;
        html.html = TalkListItem.ColorContent(data, space);
    }

    /// <summary>
    /// The text of the line alone as HTML, coloured as TalkListItem colours it (red with a month
    /// card, white without); the name is shown apart. The text is encoded, so it cannot inject
    /// tags.
    /// </summary>
    public static string FormContent(TalkMessage msg)
    {
        string text = string.IsNullOrEmpty(msg.content) ? msg.content : msg.content.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        return string.Format("<p align=left><font size=20 color={0}>{1}</font></p>", msg.monthcard > 0 ? "#ff2020ff" : "#ffffffff", text);
    }

    void OnClicked(GameObject go)
    {
        if (data != null && !UserManager.isOwner(data.roleid))
        {
            ChatShortcutModal.TalkRole = data;
            ModalMgr.Load("ChatShortcut", false);
        }
    }
}
