/*
 * Modal for chat filter settings. Each toggle and slider is loaded from UserPrompts in OnEnable
 * and writes its value back as soon as it changes, so there is no separate save step. Three lock
 * buttons store 1 or 0, and four sliders store VIP (0 to 25) and rank (0 to 120) thresholds for
 * world and whisper chat. Handlers are added in Awake and removed in OnDestroy.
 */
using UnityEngine;

public class ChatFilter : BaseModal
{
    public override void Awake()
    {
        base.Awake();

        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(blocklist).onClick += OnBlockList;
        
        worldLock.StateChanged += OnWorldLock;
        clanLock.StateChanged += OnClanLock;
        whisperLock.StateChanged += OnWhisperLock;
        
        worldBlock_Vip.Changed += OnWorldVipChanged;
        worldBlock_Rank.Changed += OnWorldRankChanged;
        whisperBlock_Vip.Changed += OnWhisperVipChanged;
        whisperBlock_Rank.Changed += OnWhisperRankChanged;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        // clear reference
        worldLock.StateChanged -= OnWorldLock;
        clanLock.StateChanged -= OnClanLock;
        whisperLock.StateChanged -= OnWhisperLock;

        worldBlock_Vip.Changed -= OnWorldVipChanged;
        worldBlock_Rank.Changed -= OnWorldRankChanged;
        whisperBlock_Vip.Changed -= OnWhisperVipChanged;
        whisperBlock_Rank.Changed -= OnWhisperRankChanged;
    }

    public override void OnEnable()
    {
        base.OnEnable();

        // Any nonzero stored value shows as locked.
        worldLock.isPressed = UserPrompts.WorldBlock != 0;
        clanLock.isPressed = UserPrompts.ClanBlock != 0;
        whisperLock.isPressed = UserPrompts.WhisperBlock != 0;

        // The sliders are set from the stored values each time the modal opens, so edits carry
        // over to the next opening.
        worldBlock_Vip.Set(UserPrompts.WorldBlock_VIP, 0, 25, 1);
        worldBlock_Rank.Set(UserPrompts.WorldBlock_Rank, 0, 120, 1);
        whisperBlock_Vip.Set(UserPrompts.WhisperBlock_VIP, 0, 25, 1);
        whisperBlock_Rank.Set(UserPrompts.WhisperBlock_Rank, 0, 120, 1);
    }

    #region Event Handlings

    void OnClose(GameObject go)
    {
        ModalMgr.Hide(this);
    }

    void OnBlockList(GameObject go)
    {
        ModalMgr.Load("BlockList", false);
    }

    void OnWorldLock(GameObject go)
    {
        // Stores 1 or 0 from the button's pressed state after the change.
        UserPrompts.WorldBlock = worldLock.isPressed ? 1 : 0;
    }

    void OnClanLock(GameObject go)
    {
        UserPrompts.ClanBlock = clanLock.isPressed ? 1 : 0;
    }

    void OnWhisperLock(GameObject go)
    {
        UserPrompts.WhisperBlock = whisperLock.isPressed ? 1 : 0;
    }

    void OnWorldVipChanged(int value)
    {
        UserPrompts.WorldBlock_VIP = value;
    }

    void OnWorldRankChanged(int value)
    {
        UserPrompts.WorldBlock_Rank = value;
    }

    void OnWhisperVipChanged(int value)
    {
        UserPrompts.WhisperBlock_VIP = value;
    }

    void OnWhisperRankChanged(int value)
    {
        UserPrompts.WhisperBlock_Rank = value;
    }

    #endregion

    #region fields & components

    public GameObject close;

    public UIStateButton worldLock;
    public SpliterBar worldBlock_Vip;
    public SpliterBar worldBlock_Rank;

    public UIStateButton clanLock;

    public UIStateButton whisperLock;
    public SpliterBar whisperBlock_Vip;
    public SpliterBar whisperBlock_Rank;

    public GameObject blocklist;

    #endregion
}
