/*
 * Announces that the player was accepted into a guild. The caller sets iconId and guildName before
 * showing the dialog. On enable, a coroutine sets the name and loads the guild icon through the
 * current window's loader. "Show" opens the clan window on its detail panel.
 */
using System.Collections;
using UnityEngine;

public class GuildAcceptDialog : Dialog
{
    public UITexture icon;
    public UILabel nameLabel;
    public GameObject close;
    public GameObject show;

    [HideInInspector]
    public int iconId;

    [HideInInspector]
    public string guildName;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(close).onClick += onClose;
        UIEventListener.Get(show).onClick += onShow;
    }

    void onClose(GameObject sender)
    {
        DialogMgr.Hide(this);
    }

    void onShow(GameObject sender)
    {
        DialogMgr.Hide(this);
        // The static panelType must be set before the window loads, so the window opens on the
        // detail panel.
        ClanWindow.panelType = ClanWindow.PanelType.Detail;
        WindowMgr.LoadWindowForce("NewClanWindow"); 
    }

    public override void OnEnable()
    {
        base.OnEnable();
        StartCoroutine(Render());
    }

    IEnumerator Render()
    {
        // Waits one frame so guildName and iconId set right before showing are in place.
        yield return 0;
        nameLabel.text = guildName;

        string iconpath = CsGuildMgr.instance.GetIconPath(this.iconId);
        AssetLoader loader = WindowMgr.current.loader;
        yield return loader.Load(iconpath, true);
        Texture2D texture = AssetLoader.getResource<Texture2D>(iconpath);
        this.icon.mainTexture = texture;
    }
}
