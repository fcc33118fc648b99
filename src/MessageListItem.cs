using UnityEngine;

/// <summary>
/// One row of the chat content list: the sender's name and the message text. The list sizes the
/// collider to the row after ForceRender, so rendering happens at once rather than in a coroutine.
/// </summary>
public class MessageListItem : MonoBehaviour
{
    public UISprite logo;
    public UILabel rolename;
    public UILabel content;

    private BoxCollider mCollider;

    private NativeMessage data;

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

    public void SetDataSource(NativeMessage message)
    {
        data = message;
    }

    public void ForceRender()
    {
        if (data == null)
        {
            return;
        }

        rolename.text = data.rolename_from;
        content.text = data.content;
    }
}
