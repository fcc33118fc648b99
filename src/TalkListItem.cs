/*
 * List item for a chat message. It shows a channel marker for type 1 messages and the sender's VIP
 * level, and it renders the HTML-escaped name and text in an HTML label. After rendering, it
 * resizes its box collider to the rendered text height so the row can be clicked. Clicking another
 * player's message opens the chat shortcut modal for that message.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TalkListItem : BaseListItem<TalkMessage>
{
    public UISprite channel;
    public UISprite gender;
    public VipLevel vipLevel;
    public NGUIHTML content;

    BoxCollider boxCollider;
    
    public Vector3 Size { get { return boxCollider.size; } }


    public override void Awake()
    {
        boxCollider = GetComponent<BoxCollider>();
        gender.gameObject.SetActive(false);

        UIEventListener.Get(gameObject).onClick += OnClicked;
    }

    #region static helper
    /// <summary>
    /// Placeholders: 0 is the gap before the name, 1 the name colour, 2 the name, 3 the text
    /// colour, 4 the gap before the text and 5 the text.
    /// </summary>
    const string htmlFormat = "<p align=left>{0}<font size=20 color={1}>[{2}]:</font>&nbsp;</p><p align=left><font size=20 color={3}>{4}{5}</font></p>";
    public static string ColorContent(int monthcard, string gap, string name, string content)
    {
        // A month card (monthcard > 0) selects gold/red colours; otherwise pink/white.
        return monthcard > 0 ? string.Format(htmlFormat, gap, "#ffc030ff", name, "#ff2020ff", gap, content) : string.Format(htmlFormat, gap, "#ffc0c0ff", name, "#ffffffff", gap, content);
    }
    
    public static string ColorContent(TalkMessage msg,string gap="")
    {
        return ColorContent(msg.monthcard,gap, HtmlEncode(msg.rolename), HtmlEncode(msg.content));
    }

    /// <summary>
    /// Escapes &amp;, &lt;, &gt; and " so that user text cannot add markup to the template; &amp;
    /// is replaced first so the other entities are not escaped twice. Null or empty text is
    /// returned unchanged.
    /// </summary>
    static string HtmlEncode(string text)
    {
        if (string.IsNullOrEmpty(text)) return text;
        return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
    }
    #endregion


    protected override IEnumerator RenderTask()
    {
        if (channel != null)
        {
            channel.gameObject.SetActive(data.type == 1);
        }

        vipLevel.SetLevel(data.vip, false, false);
        bool vip = data.vip > 0;

        // When vip > 0, ten non-breaking spaces indent both the name and the text.
        var space = vip ? "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" : string.Empty ;
        
        content.html = ColorContent(data, space);


        //update collider
        var newSize = boxCollider.size;
        var bounds = NGUIMath.CalculateRelativeWidgetBounds(transform, content.transform);
        // Only the height is taken from the rendered content; width and depth keep the collider's
        // values.
        newSize.y = bounds.size.y;

        // The children are shifted up by half the new height, and the collider is then centred at
        // zero; e.g. content 40 high moves each child up 20.
        var halfHight = 0.5f * newSize.y;

        if (channel != null)
        {
            channel.transform.localPosition += halfHight * Vector3.up;
        }
        gender.transform.localPosition += halfHight * Vector3.up ;
        vipLevel.transform.localPosition += halfHight * Vector3.up;
        content.transform.localPosition += halfHight * Vector3.up;
        
        
        boxCollider.center = Vector3.zero ;
        boxCollider.size = newSize;


        yield break;
    }

    void OnClicked(GameObject go)
    {
        // Clicking your own message does nothing.
        if (!UserManager.isOwner(data.roleid))
        {
            ChatShortcutModal.TalkRole = data;
            ModalMgr.Load("ChatShortcut", false);
        }
    }
}
