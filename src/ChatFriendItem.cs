/*
 * List row for a chat partner. A role entry shows the friend's icon and name from FriendManager,
 * and any other entry shows the joined society's icon and name. RenderTask loads the icon texture
 * through the current window's AssetLoader, and the background tint marks unread messages until
 * the row is selected or enabled again.
 */
using System.Collections;
using com.syvanex.user;
using UnityEngine;

public class ChatFriendItem : BaseListItem<ChatInfo>
{
    public UITexture logo;
    public UILabel infoName;
    public UISprite background;

    public override bool selected
    {
        // Selecting clears the unread tint; deselecting leaves the color as it is.
        set
        {
            base.selected = value;
            if (value)
            {
                background.color = Color.white;
            }
        }
    }

    protected override IEnumerator RenderTask()
    {
        string path = string.Empty;
        if (data.isRole)
        {
            FriendStatus status = FriendManager.getFriend(data.id);
            // If the role is not in the friend list, path stays empty, no icon loads and the name
            // is not changed.
            if (status != null)
            {
                Property prop = status.property;
                int iconId = prop.iconid;
                path = CsUserLogoMgr.instance.GetIconPath(iconId);
                infoName.text = prop.name;
            }
        }
        else
        {
            path = CsGuildMgr.instance.GetIconPath(SocietyManager.GetIcon());
            infoName.text = SocietyManager.SocietyInfo != null ? SocietyManager.SocietyInfo.name : string.Empty;
        }

        if (!string.IsNullOrEmpty(path))
        {
            AssetLoader loader = WindowMgr.current.loader;
            // Waits for the load to finish before the texture is fetched.
            yield return loader.Load(path, true, true);
            Texture2D texture = AssetLoader.getResource<Texture2D>(path);
            logo.mainTexture = texture;
        }
    }

    public void OnDisable()
    {
        // Drops the texture reference while the row is hidden.
        logo.mainTexture = null;
    }

    public void OnEnable()
    {
        background.color = Color.white;
    }

    public void OnMessage()
    {
        // A selected row stays white.
        if (selected)
            return;

        // Pale yellow tint that marks an unread message.
        background.color = new Color(1.0f, 1.0f, 98.0f / 255f);
    }
}
