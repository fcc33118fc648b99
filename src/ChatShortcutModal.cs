/*
 * Pop-up of actions on one chat participant, who is read from the static TalkRole. TalkRole must
 * be set before the modal is enabled, since OnEnable reads its role id to decide whether the
 * friend and whisper buttons are usable, and OnDisable clears it again. Each action does its work
 * only when TalkRole is set and then hides the modal. While the modal is shown, a click on the
 * dimmer background also hides it.
 */
using UnityEngine;

using com.syvanex.data;

public class ChatShortcutModal : BaseModal
{
    /// <summary>
    /// Shared by all instances and cleared on disable, so it has to be assigned again before each
    /// showing.
    /// </summary>
    public static TalkMessage TalkRole;

    public GameObject friend;
    public GameObject battle;
    public GameObject whisper;
    public GameObject black;
    public GameObject check;
    public GameObject watch;

    private UIButton friendBtn;
    private UIButton whisperBtn;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(friend).onClick += OnFriend;
        UIEventListener.Get(battle).onClick += OnBattle;
        UIEventListener.Get(whisper).onClick += OnWhisper;
        UIEventListener.Get(black).onClick += OnBlack;
        UIEventListener.Get(check).onClick += OnCheck;
        // The watch button is optional and is wired only when assigned.
        if(watch != null)
        {
            UIEventListener.Get(watch).onClick += OnWatch;
        }
    }

    private void OnWatch(GameObject go)
    {
        if (TalkRole != null)
        {
            FightManager.WatchRoomByID(TalkRole.roleid);
        }
        ModalMgr.Hide(this);
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // Button components are looked up once, on the first enable.
        if (friendBtn == null)
        {
            friendBtn = friend.GetComponent<UIButton>();
        }
        if (whisperBtn == null)
        {
            whisperBtn = whisper.GetComponent<UIButton>();
        }

        bool isfriend = FriendManager.isFriend(TalkRole.roleid);

        // Both buttons are disabled for an existing friend; each is also disabled when chat is
        // already on its own channel.
        friendBtn.isEnabled = TalkManager.Channel != TalkChannel.Friend && !isfriend;
        whisperBtn.isEnabled = TalkManager.Channel != TalkChannel.Whisper && !isfriend;

        ModalDimmer.instance.BackgroundClicked = OnBgClicked;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        TalkRole = null;
        ModalDimmer.instance.BackgroundClicked = null;
    }

    private void OnFriend(GameObject go)
    {
        if (TalkRole != null)
        {
            FriendManager.Request(TalkRole.roleid);
        }
        ModalMgr.Hide(this);
    }

    private void OnBattle(GameObject go)
    {
        if (TalkRole != null)
        {
            FightManager.JoinRoomByRoleId(TalkRole.roleid);
        }
        ModalMgr.Hide(this);
    }

    private void OnWhisper(GameObject go)
    {
        if (TalkRole != null)
        {
            // Friends are whispered through the friend channel by setting TalkerId; anyone else
            // goes through the whisper channel with a TalkPartner built from the role.
            if (FriendManager.isFriend(TalkRole.roleid))
            {
                TalkManager.TalkerId = TalkRole.roleid;
                ChatContainer.instance.Show(TalkChannel.Friend);
            }
            else
            {
                TalkManager.WhisperRole = TalkPartner.From(TalkRole);
                ChatContainer.instance.Show(TalkChannel.Whisper);
            }
        }
        ModalMgr.Hide(this);
    }

    private void OnBlack(GameObject go)
    {
        if (TalkRole != null)
        {
            TalkManager.Black(TalkRole.roleid, TalkRole.rolename, TalkRole.vip, TalkRole.rank, true);
            ChatContainer.instance.Refresh();
        }
        ModalMgr.Hide(this);
    }

    private void OnCheck(GameObject go)
    {
        if (TalkRole != null)
        {
            ViewManager.View(TalkRole.roleid);
        }
        ModalMgr.Hide(this);
    }

    private void OnBgClicked()
    {
        ModalMgr.Hide(this);
        ModalDimmer.instance.BackgroundClicked = null;
    }

}
