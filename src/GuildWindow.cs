/*
 * Holds only fields for the guild window: info labels, icon, admin, quit and view buttons, a
 * member list, and page controls with a page size of 20.
 */
using UnityEngine;

using com.syvanex.data;

public class GuildWindow : Window {
    const int countInPage = 20;
    public UILabel guildName;
    public UILabel memberNum;
    public UILabel guildID;
    public UILabel announce;
    public UILabel online;

    public UITexture icon; 

    public UIImageButton adminBtn;
    public UIImageButton quitBtn;
    public UIImageButton viewClans;

    /// <summary>
    /// Hidden in the inspector but public, so GuildListToolbar can read the selection from it.
    /// </summary>
    [HideInInspector]
    public FriendListMgr list;
    public UILabel curPageLabel;
    public UIImageButton next;
    public UIImageButton prev;
    int curPage = 0;
    int totalPage = 0;
}
