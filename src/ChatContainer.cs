/*
 * Main chat window, kept as a static singleton. Show enables it, selects a channel and plays the
 * open tween; Hide plays the tween in reverse, and the tween's finish callback deactivates the
 * object. ChangeChannel sets TalkManager.Channel, flags the world and group channels as read, and
 * switches between freeBoard (world) and goalBoard (the other channels) before refreshing. While
 * enabled the window dims the background, hides the current window and listens for guild, friend
 * and whisper messages to update the unread flags per channel; OnDisable undoes each of these
 * steps.
 */
using System;
using UnityEngine;
using com.syvanex.user;
using com.syvanex.chat;

public class ChatContainer : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy.
    /// </summary>
    public static ChatContainer instance { get; private set; }

    public GameObject close;
    public GameObject filter;
    public UIImageButton world;
    public UIImageButton guild;
    public UIImageButton friend;
    public UIImageButton whisper;
    public UIImageButton match;
    public GameObject friendMsgFlag;
    public GameObject whisperMsgFlag;
    public GameObject guildMsgFlag;
    public GameObject matchMsgFalg;
    public ChatBoard freeBoard;
    public ChatBoard goalBoard;

    TweenTransform tweenTransform;
    AssetLoader loader;
    /// <summary>
    /// AfterSetSex reopens this channel unless the value is -1.
    /// </summary>
    int tmpChannel = -1;

    public bool isOpen { get; private set; }

    /// <summary>
    /// True only when the instance exists and Show was called with no later Hide or ForceHide.
    /// </summary>
    public static bool Opened
    {
        get
        {
            return instance != null && instance.isOpen;
        }
    }

    /// <summary>
    /// Returns the AssetLoader on this object, fetching it on first use and adding one if none
    /// exists.
    /// </summary>
    public AssetLoader Loader
    {
        get
        {
            if (loader == null)
            {
                loader = gameObject.GetComponent<AssetLoader>();
                if (loader == null)
                {
                    loader = gameObject.AddComponent<AssetLoader>();
                }
            }

            return loader;
        }
    }
    
    public void Awake()
    {
        instance = this;

        tweenTransform = gameObject.GetComponent<TweenTransform>();

        HtmlEngineMgr.instance.fontSize = CsGlobalConfig.GetSocialSettings().FontSize;
        HtmlEngineMgr.instance.TextColor = HTMLEngine.HtColor.white;
        
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(filter).onClick += OnFilter;
        UIEventListener.Get(world.gameObject).onClick += OnWorld;
        UIEventListener.Get(guild.gameObject).onClick += OnGuild;
        UIEventListener.Get(friend.gameObject).onClick += OnFriend;
        UIEventListener.Get(whisper.gameObject).onClick += OnWhisper;
        
        if (match != null)
        {
            UIEventListener.Get(match.gameObject).onClick += OnMatch;
        }

        // The window starts hidden; Show activates it.
        NGUITools.SetActive(gameObject, false);
        // onAnimationFished deactivates the object only after the reverse tween that Hide plays.
        tweenTransform.onFinished += onAnimationFished;
    }

    public void OnDestroy()
    {
        instance = null;
    }

    void OnClose(GameObject go)
    {
        Hide();
    }

    void OnFilter(GameObject go)
    {
        ModalMgr.Load("ChatFilter", false);
    }

    void OnWorld(GameObject go)
    {
        ChangeChannel(TalkChannel.World);
    }

    void OnGuild(GameObject go)
    {
        ChangeChannel(TalkChannel.Guild);
    }

    void OnFriend(GameObject go)
    {
        ChangeChannel(TalkChannel.Friend);
    }

    void OnWhisper(GameObject go)
    {
        ChangeChannel(TalkChannel.Whisper);
    }

    void OnMatch(GameObject go)
    {
        ChangeChannel(TalkChannel.Match);
    }

    void ChangeChannel(TalkChannel channel)
    {
        TalkManager.Channel = channel;

        switch(channel)
        {
            case TalkChannel.World:
                // World, Guild, Room and Match are flagged as read when entered; Friend and
                // Whisper are not.
                TalkManager.FlagRead(channel, -1);
                goalBoard.gameObject.SetActive(false);
                freeBoard.gameObject.SetActive(true);
                break;
            case TalkChannel.Guild:
            case TalkChannel.Room:
            case TalkChannel.Match:
                TalkManager.FlagRead(channel, -1);
                freeBoard.gameObject.SetActive(false);
                goalBoard.gameObject.SetActive(true);
                break;
            case TalkChannel.Friend:
            case TalkChannel.Whisper:
                freeBoard.gameObject.SetActive(false);
                goalBoard.gameObject.SetActive(true);
                break;
        }

        // Only the tab for the chosen channel shows as pressed; Room matches none of them.
        world.isPressed = channel == TalkChannel.World;
        guild.isPressed = channel == TalkChannel.Guild;
        friend.isPressed = channel == TalkChannel.Friend;
        whisper.isPressed = channel == TalkChannel.Whisper;
        match.isPressed = channel == TalkChannel.Match;

        // Refresh runs after the board switch, so only the board that is now active reloads.
        Refresh();
    }

    public void Show(TalkChannel channel)
    {
        // Show does nothing while a gacha request is pending.
        if (ActivityManager.GachaRequesting)
        {
            return;
        }

        NGUITools.SetActive(gameObject, true);
        ChangeChannel(channel);

        tweenTransform.Play(true);
        // isOpen becomes true as soon as the tween starts, not when it finishes.
        isOpen = true;

        // The guild and match tabs are enabled only when the user has joined, and this is checked
        // again on each Show.
        guild.isEnabled = SocietyManager.HasJoin();
        match.isEnabled = MatchManager.IsJoined;
    }

    /// <summary>
    /// When the current dialog is SelectSex, hides it and reopens the chat on tmpChannel if that is
    /// set.
    /// </summary>
    public void AfterSetSex()
    {
        BaseModal modal = ModalMgr.currentDialog;
        if (modal != null && modal.name.Equals("SelectSex"))
        {
            ModalMgr.Hide(modal);

            if (tmpChannel != -1)
            {
                Show((TalkChannel)tmpChannel);
            }
        }
    }

    public void Refresh()
    {
        // Checks activeInHierarchy so that only the board currently visible refreshes.
        if (freeBoard.gameObject.activeInHierarchy)
        {
            freeBoard.Refresh();
        }

        if (goalBoard.gameObject.activeInHierarchy)
        {
            goalBoard.Refresh();
        }

        UpdateFlags();
    }

    #region Notifications

    public void OnEnable()
    {
        UIDimmer.instance.Show(false, true);

        TalkManager.GuildMessage += OnMessage;
        TalkManager.FriendMessage += OnMessage;
        TalkManager.WhisperMessage += OnMessage;
        TalkManager.ViewChannel += OnViewChannel;

        WindowMgr.HideCurrent();
    }

    public void OnDisable()
    {
        UIDimmer.instance.Hide();

        // Resets the active channel and hides both boards, so the next Show starts again from
        // ChangeChannel.
        TalkManager.Channel = TalkChannel.None;
        freeBoard.gameObject.SetActive(false);
        goalBoard.gameObject.SetActive(false);

        TalkManager.GuildMessage -= OnMessage;
        TalkManager.FriendMessage -= OnMessage;
        TalkManager.WhisperMessage -= OnMessage;
        TalkManager.ViewChannel -= OnViewChannel;

        WindowMgr.ShowCurrent();
    }

    void OnMessage(TalkMessage msg)
    {
        // Each call changes only the flag that matches msg.channel, so one message updates at most
        // one flag, and a null message hides all four.
        UpdateFlag(msg, friendMsgFlag, TalkChannel.Friend);
        UpdateFlag(msg, whisperMsgFlag, TalkChannel.Whisper);
        UpdateFlag(msg, guildMsgFlag, TalkChannel.Guild);
        UpdateFlag(msg, matchMsgFalg, TalkChannel.Match);
    }

    void OnViewChannel(TalkChannel channel)
    {
        UpdateFlags();
    }

    void UpdateFlags()
    {
        UpdateFlag(friendMsgFlag, TalkChannel.Friend);
        UpdateFlag(whisperMsgFlag, TalkChannel.Whisper);
        UpdateFlag(guildMsgFlag, TalkChannel.Guild);
        UpdateFlag(matchMsgFalg, TalkChannel.Match);
    }

    void UpdateFlag(TalkMessage msg, GameObject flag, TalkChannel flagChannel)
    {
        if (msg == null)
        {
            flag.SetActive(false);
            return;
        }

        if (msg.channel == flagChannel)
        {
            flag.SetActive(TalkManager.HasUnread(flagChannel, -1));
        }
    }

    void UpdateFlag(GameObject flag, TalkChannel flagChannel)
    {
        flag.SetActive(TalkManager.HasUnread(flagChannel, -1));
    }

    #endregion

    /// <summary>
    /// Hides at once without the tween; does nothing when the window is not open.
    /// </summary>
    public void ForceHide()
    {
        if (!isOpen)
        {
            return;
        }

        StopAllCoroutines();
        isOpen = false;
        NGUITools.SetActive(gameObject, false);
    }

    public void Hide()
    {
        // Stops coroutines and plays the tween backward; the object is deactivated later in
        // onAnimationFished.
        StopAllCoroutines();
        isOpen = false;
        tweenTransform.Play(false);
    }

    void onAnimationFished(UITweener tween)
    {
        if (!tween.isForward)
        {
            NGUITools.SetActive(gameObject, false);
        }
    }
}
