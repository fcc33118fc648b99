/*
 * Lobby control panel for the current room. Render redraws everything from CurrentRoom.instance:
 * password, player limit, mode or watch limit, battle marker, flags, coin count and PvE reward
 * count. Owner actions on map, mode, limits and flags edit roomInfo in place and then send it
 * through FightManager.ChangeRoom. The ready label can run a CountDownReady-second coroutine that
 * calls Ready(true) at zero. readyIndex and readySerial let a newer countdown, or a reset to 0,
 * end older ones. Clicks are wired once in Awake, and event subscriptions live between OnEnable
 * and OnDisable.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.data;
using Item = com.syvanex.item.Item;
using com.syvanex.room;
using com.syvanex.item;
using com.syvanex.fight;
using com.syvanex.chat;

public class OperPanel : MonoBehaviour
{
    /// <summary>
    /// Denominator of the rewards label, as in "2/3".
    /// </summary>
    public const int MAX_REWARD = 3;

    /// <summary>
    /// Seconds a ready countdown runs before it readies the player automatically.
    /// </summary>
    protected const int CountDownReady = 5;

    public UIImageButton switchPrev;
    public UIImageButton switchNext;

    public SpliterBar playerLimit;
    public UILabel rewards;
    public UIImageButton autoAim;
    public UIImageButton independent;
    public GameObject keyBtn;
    public UILabel keyLabel;
    public UIButton chat;
    public UIButton mode;
    public UILabel modeLabel;
    public UIImageButton invite;
    public UIImageButton ready;
    public UILabel readyLabel;
    public GameObject inBattle;
    public UIButton buyCoin;
    public UILabel coins;
    public UIButton watchLimit;
    public UILabel watchLabel;

    /// <summary>
    /// Countdown token: each ReadCountdown takes a new number from readySerial, and any reset to 0
    /// or newer start ends older loops. 0 means no countdown is running.
    /// </summary>
    protected int readyIndex;

    /// <summary>
    /// Grows by one on every countdown start and is never reset, so every countdown gets a distinct
    /// token.
    /// </summary>
    private int readySerial;

	protected virtual void Awake()
    {
        UIEventListener.Get(switchPrev.gameObject).onClick += OnSwitchPrev;
        UIEventListener.Get(switchNext.gameObject).onClick += OnSwitchNext;
        UIEventListener.Get(keyBtn.gameObject).onClick += OnKey;
        UIEventListener.Get(autoAim.gameObject).onClick += OnAutoAim;
        UIEventListener.Get(chat.gameObject).onClick += OnChat;
        UIEventListener.Get(mode.gameObject).onClick += OnMode;
        UIEventListener.Get(invite.gameObject).onClick += OnInvite;
        UIEventListener.Get(ready.gameObject).onClick += OnReady;

        // If independent isn't assigned, a child named "Independent" is searched for. The button
        // stays optional, and every later use checks it for null.
        if(independent == null)
        {
            Transform indep = transform.FindChild("Independent");
            if (indep != null)
                independent = indep.GetComponent<UIImageButton>();
        }
        if(independent != null)
            UIEventListener.Get(independent.gameObject).onClick += OnIndependent;
        if(playerLimit != null)
        {
            // Starting values only; Render sets the bar again from the room and, outside
            // hide-and-seek rooms, from the level's rule.
            playerLimit.Set(8, 2, 8, 2);
            playerLimit.Changed += OnPlayerLimitChanged;
        }

        if (rewards != null)
            UIEventListener.Get(rewards.transform.parent.gameObject).onClick += OnRewards;

        if(buyCoin != null)
        {
            UIEventListener.Get(buyCoin.gameObject).onClick += OnBuyCoin;
        }
        if(watchLimit != null)
        {
            UIEventListener.Get(watchLimit.gameObject).onClick += OnWatchLimit;
        }
    }

    protected virtual void OnEnable()
    {
        FightManager.PveRewardTimeChanged += OnPveRewardTimeChanged;
        BaseDimmer.dimmerShow += CheckReadyCountDown;
        DepotManager.onPackageChanged += onItemAdded;
    }

    /// <summary>
    /// Handles dimmerShow. It does nothing when a dimmer appears. When one goes away it redraws the
    /// battle marker and the ready label, because a countdown can only start while no dialog or
    /// form is open.
    /// </summary>
    public void CheckReadyCountDown(bool dimmerShow)
    {
        if (dimmerShow)
            return;

        RoomStatus rs = FightManager.GetRoomStatus(CurrentRoom.instance.id);
        if (rs != null)
            inBattle.SetActive(rs.status == RoomStatus.STARTED);
        else
            inBattle.SetActive(false);

        // A non-owner who isn't ready and has no countdown running gets text 124 if the battle has
        // started; otherwise a countdown starts when isCoutDownReady allows it. In every other
        // non-owner case the label shows text 124.
        if (!IsOwner)
        {
            if (!IsReady && readyIndex == 0)
            {
                if (rs != null && rs.status == RoomStatus.STARTED)
                    readyLabel.text = TextPool.Get(124);
                else if (isCoutDownReady)
                    StartCoroutine(ReadCountdown(124, CountDownReady));
            }
            else
            {
                readyLabel.text = TextPool.Get(124);
            }
        }
        else
        {
            // Zeroing the token makes any running countdown exit at its next check.
            readyIndex = 0;
            readyLabel.text = TextPool.Get(125);
            // Owners get a countdown only in PvE or matchable rooms.
            if (!CurrentRoom.instance.IsPvE && !CurrentRoom.instance.IsMatchable)
                return;

            bool anyoneNotReady = CurrentRoom.instance.IsReadyExcept(UserManager.GetUserId());
            // The owner countdown also needs the panel enabled, no dialog or form open, a full
            // room and IsReadyExcept to return true for the current user.
            if (enabled && anyoneNotReady && IsDialogFormEmpty && CurrentRoom.instance.IsFull)
                StartCoroutine(ReadCountdown(125, CountDownReady));
        }
    }

    protected virtual void OnDisable()
    {
        FightManager.PveRewardTimeChanged -= OnPveRewardTimeChanged;
        BaseDimmer.dimmerShow -= CheckReadyCountDown;
        DepotManager.onPackageChanged -= onItemAdded;

        inBattle.SetActive(false);
        // Any countdown still running exits at its next check, and the next enable can start a
        // fresh one.
        readyIndex = 0;
    }

    void OnPveRewardTimeChanged(int times)
    {
        if (rewards != null)
        {
            rewards.text = string.Format("{0}/{1}", times, MAX_REWARD);
            // Red when none are left, e.g. "0/3"; white otherwise.
            rewards.color = times > 0 ? Color.white : Color.red;
        }
    }

    void OnRewards(GameObject go)
    {
        TablePVEPanel.TryNotice(true);
    }

    void onItemAdded(LinkedList<Item> items, int code)
    {
        // Only the first item with id 1004 in the changed package updates the coin label; other
        // changes leave it as it is.
        foreach(Item item in items)
        {
            if(item.id == 1004)
            {
                coins.text = string.Format("x{0}", item.subcount);
                return;
            }
        }
    }

    void OnBuyCoin(GameObject go)
    {
        PurchaseDialog.Show(PurchaseDialog.Type.Coin_Reborn);
    }

    void OnWatchLimit(GameObject go)
    {
        FightManager.LimitWatch(!CurrentRoom.instance.WatchLimit);
    }

    /// <summary>
    /// Redraws the whole panel and may start a countdown, as CheckReadyCountDown does. For an
    /// owner, each call zeroes readyIndex and, when the conditions hold, starts a new countdown
    /// from CountDownReady, so the old one stops at its next check.
    /// </summary>
    public virtual void Render()
    {
        keyLabel.text = CurrentRoom.instance.Password;
        if (playerLimit != null)
        {
            playerLimit.Set(CurrentRoom.instance.playerLimits);
            playerLimit.locked = !IsOwner;
        }

        if(coins!= null)
        {
            int count = DepotManager.GetItemCount(1004);
            coins.text = string.Format("x{0}", count);
        }

        OnPveRewardTimeChanged(FightManager.PveRewardTimes);
        // Hide-and-seek rooms hide the mode button and show the watch-limit toggle, whose text is
        // one of two concepts chosen by WatchLimit.
        if(CurrentRoom.instance.IsHideSeek)
        {
            mode.gameObject.SetActive(false);
            if (watchLimit != null)
            {
                watchLimit.gameObject.SetActive(true);
                watchLabel.text = TextPool.GetConcept(CurrentRoom.instance.WatchLimit ? 133 : 132);
            }
        }else
        {
            mode.gameObject.SetActive(!CurrentRoom.instance.IsPvE);
            SetModeLabel(CurrentRoom.instance.gamemode, CurrentRoom.instance.equiplimitid);
            if (watchLimit != null)
                watchLimit.gameObject.SetActive(false);
            if (playerLimit != null)
            {
                // The bar's maximum comes from the level's rule; if there is no rule, the earlier
                // Set from playerLimits stays.
                GameRule rule = CsGameRuleMgr.instance.getRule(CurrentRoom.instance.roomInfo.levelid);
                if(rule != null)
                    playerLimit.Set(CurrentRoom.instance.playerLimits, 2, rule.maxTeamer, 2);
            }
        }

        RoomStatus st = FightManager.GetRoomStatus(CurrentRoom.instance.id);
        if (st != null)
            inBattle.SetActive(st.status == RoomStatus.STARTED);
        else
            inBattle.SetActive(false);

        autoAim.isPressed = CurrentRoom.instance.isAutioAim;
        if(independent != null)
            independent.isPressed = CurrentRoom.instance.isIndependent;

        // Non-owners can't use the flag toggles. A ready non-owner sees text 126, which differs
        // from CheckReadyCountDown's 124 for the same state.
        if (!IsOwner)
        {
            autoAim.isEnabled = false;
            if (independent != null)
                independent.isEnabled = false;

            if (IsReady)
                readyLabel.text = TextPool.Get(126);
            else if (readyIndex == 0)
            {
                if (st != null && st.status == RoomStatus.STARTED)
                    readyLabel.text = TextPool.Get(124);
                else if (isCoutDownReady)
                    StartCoroutine(ReadCountdown(124, CountDownReady));
            }else
            {
                readyLabel.text = TextPool.Get(124);
            }
        } 
        else
        {
            readyIndex = 0;
            readyLabel.text = TextPool.Get(125);
            autoAim.isEnabled = true;
            if (independent != null)
                independent.isEnabled = true;
            if (!CurrentRoom.instance.IsPvE && !CurrentRoom.instance.IsMatchable)
                return;

            bool anyoneNotReady = CurrentRoom.instance.IsReadyExcept(UserManager.GetUserId());
            if (enabled && anyoneNotReady && IsDialogFormEmpty && CurrentRoom.instance.IsFull)
                StartCoroutine(ReadCountdown(125, CountDownReady));
        }
    }

    protected int mapid
    {
        get { return CurrentRoom.instance.mapid; }
    }

    /// <summary>
    /// Ignores the room's current value. It rejects a limit below twice the largest side: with
    /// MaxSideMemebers 3, a limit of 4 fails because 6 &gt; 4, so notice 104 shows and the bar
    /// returns to the stored value, while a limit of 6 is accepted.
    /// </summary>
    void OnPlayerLimitChanged(int limits)
    {
        RoomInfo info = CurrentRoom.instance.roomInfo;
        if (info == null || limits == CurrentRoom.instance.playerLimits)
            return;

        if(CurrentRoom.instance.MaxSideMemebers * 2 > limits)
        {
            Callboard.Show(104);
            playerLimit.Set(info.playerlimits);
            return;
        }
        info.playerlimits = limits;
        FightManager.ChangeRoom();       
    }

    void OnSwitchPrev(GameObject sender)
    {
        if (IsOwner)
        {
            int mid = mapid;
            // Steps past maps whose status isn't 1. Gives up if no map for the mode has status 1.
            HashSet<int> seen = new HashSet<int>();
            while(true)
            {
                mid = CsGameRuleMgr.instance.GetPrevMapId(mid, CurrentRoom.instance.gamemode);
                if (mid == -1 || !seen.Add(mid))
                    return;
                Map m = CsGameRuleMgr.instance.getMap(mid);
                if (m != null && m.status == 1)
                    break;
            }
            ChangeMap(mid);
        }        
    }

    void OnSwitchNext(GameObject sender)
    {
        if (IsOwner)
        {
            int mid = mapid;
            // seen stops the walk once an id repeats. For example, if next ids cycle 5 → 6 → 5 and
            // neither map has status 1, it returns on the second 5 without changing the map.
            HashSet<int> seen = new HashSet<int>();
            while (true)
            {
                mid = CsGameRuleMgr.instance.GetNextMapId(mid, CurrentRoom.instance.gamemode);
                if (mid == -1 || !seen.Add(mid))
                    return;
                Map m = CsGameRuleMgr.instance.getMap(mid);
                if (m != null && m.status == 1)
                    break;
            }
            ChangeMap(mid);
        }
    }

    private void ChangeMap(int id)
    {
        // Without roomInfo the click is dropped; otherwise only the map id is edited before the
        // whole room is sent.
        if (CurrentRoom.instance.roomInfo != null)
        {
            CurrentRoom.instance.roomInfo.mapid = id;
            FightManager.ChangeRoom();
        }
    }

    void OnKey(GameObject go)
    {
        if(IsOwner && !CurrentRoom.instance.Locked)//owner and not locked
        {
            InputModal im = (InputModal)ModalMgr.Load("Input", false);
            if (im != null)
                im.SetKey();
        }
    }

    void OnIndependent(GameObject go)
    {
        if(IsOwner)
        {
            // The assignment sets the button to the toggled value and passes that same value with
            // 64 to ChangeFlag; the local room flag isn't changed here.
            FightManager.ChangeFlag(64, independent.isPressed = !CurrentRoom.instance.isIndependent);
        }
    }

    void OnAutoAim(GameObject sender)
    {
        // No toggling once the owner is ready, and never by non-owners.
        if (IsReady || !IsOwner)
            return;

        bool bAutio = !CurrentRoom.instance.isAutioAim;
        autoAim.isPressed = bAutio;

        // Sends the current joinable state unchanged along with the new auto-aim value.
        FightManager.ChangeFlags(CurrentRoom.instance.isJoinable, bAutio);
    }

	void OnChat(GameObject sender)
    {
        // Each opening adds onSelectedQuickChat to the dialog, which sends the picked text to the
        // room's team chat.
        QuickChat qc = (QuickChat)DialogMgr.Load("QuickChat", false);
        if (qc != null)
            qc.onSelected += onSelectedQuickChat;
    }

    void OnMode(GameObject sender)
    {
        if(IsOwner)
        {
            RoomInfo info = CurrentRoom.instance.roomInfo;
            if (info != null)
            {
                // The static callback receives the form's confirmed mode, map and limit ids. The
                // form opens preset to the room's current values.
                QuickRoomForm.Select = OnParaConfim;
                QuickRoomForm.Show(QuickRoomForm.Type.Modifying, true, new MapItemData { mapid = info.mapid, modeid = info.gamemode, specialid = info.equiplimitid,});
            }
        }       
    }

    void ModeSelected(int gamemode, int equiplimit)
    {
        RoomInfo info = CurrentRoom.instance.roomInfo;
        if (info != null)
        {
            if(info.gamemode != gamemode || info.equiplimitid != equiplimit)
            {
                // If the current map has no rule for the new mode, the next map for that mode is
                // used. If there is none, notice 103 shows and nothing changes.
                GameRule rule = CsGameRuleMgr.instance.GetSurpported(CurrentRoom.instance.mapid, gamemode);
                if (rule == null)
                {
                    int mapId = CsGameRuleMgr.instance.GetNextMapId(CurrentRoom.instance.mapid, gamemode);
                    if (mapId == -1)
                    {
                        Callboard.Show(103);
                        return;
                    }
                    else
                    {
                        rule = CsGameRuleMgr.instance.GetSurpported(mapId, gamemode);
                        info.mapid = mapId;
                    }
                }
              
                info.gamemode = gamemode;
                info.equiplimitid = equiplimit;
                // Any mode change also resets the player limit to the rule's maxTeamer.
                info.playerlimits = rule.maxTeamer;
                // Hide and slaughter modes clear the auto-aim flag; every other mode sets it.
                if (Judger.IsHide(gamemode))
                    info.flags &= ~RoomInfo.FLAG_AUTOAIM;
                else if (Judger.IsSlaughter(gamemode))
                    info.flags &= ~RoomInfo.FLAG_AUTOAIM;
                else
                    info.flags |= RoomInfo.FLAG_AUTOAIM;
                FightManager.ChangeRoom();
                SetModeLabel(gamemode, equiplimit);
            }
        }
    }

    void OnParaConfim(int modeid ,int mapid ,int limitid)
    {
        // A map and mode pair without a rule is rejected before the room is touched.
        GameRule rule = CsGameRuleMgr.instance.GetSurpported(mapid, modeid);
        if(rule == null)
        {
            Callboard.Show(103);
            return;
        }

        RoomInfo info = CurrentRoom.instance.roomInfo;
        if (info != null)
        {
            // Writes and sends only if something differs, so confirming the same values sends
            // nothing.
            if (info.gamemode != modeid || info.mapid != mapid || info.equiplimitid != limitid)
            {
                
                info.gamemode = modeid;
                info.mapid = mapid;
                info.equiplimitid = limitid;
                info.playerlimits = rule.maxTeamer;
                if (Judger.IsHide(modeid))
                    info.flags &= ~RoomInfo.FLAG_AUTOAIM;
                else if (Judger.IsSlaughter(modeid))
                    info.flags &= ~RoomInfo.FLAG_AUTOAIM;
                else
                    info.flags |= RoomInfo.FLAG_AUTOAIM;
                FightManager.ChangeRoom();
                SetModeLabel(modeid, limitid);
            }
        }

    }

    protected virtual void OnInvite(GameObject sender)
    {
        GiftPersonDialog.Show(GiftPersonDialog.Style.Invite_Room);
    }

    /// <summary>
    /// A map that is missing or has a status other than 1 blocks readying with notice 83. An owner
    /// also needs IsReadyExcept to be true (else 147). In PvP the owner needs two players in total
    /// for single rooms and at least one per side otherwise (else 146). For example, a single room
    /// with 1 host and 0 guests is blocked, and a team room with 2 hosts and 0 guests is blocked
    /// too. Passing players toggle their ready state.
    /// </summary>
    void OnReady(GameObject sender)
    {
        Map map = CsGameRuleMgr.instance.getMap(CurrentRoom.instance.mapid);
        if (map == null || map.status != 1)
        {
            Callboard.Show(83);
            return;
        }

        if (CurrentRoom.instance.isOwner(UserManager.GetUserId()))
        {
            if (!CurrentRoom.instance.IsReadyExcept(UserManager.GetUserId()))
            {
                Callboard.Show(147);
                return;
            }
            if (!CurrentRoom.instance.IsPvE)
            {
                LinkedList<BattleSidePlayer> host = CurrentRoom.instance.GetPlayers(1);
                LinkedList<BattleSidePlayer> guest = CurrentRoom.instance.GetPlayers(2);
                if (CurrentRoom.instance.IsSingle)
                {
                    if (host.Count + guest.Count < 2)
                    {
                        Callboard.Show(146);
                        return;
                    }
                }
                else
                {
                    if (host.Count < 1 || guest.Count < 1)
                    {
                        Callboard.Show(146);
                        return;
                    }
                }
            }
        }

        Ready(!IsReady);
    }

    protected virtual void Ready(bool state)
    {
        // Sends 1 to ready and 0 to unready.
        FightManager.Ready(state ? 1 : 0, CurrentRoom.instance.id);
    }

    void onSelectedQuickChat(string message)
    {
        GsServer.Instance.Send(new ChatMessageInTeam(CurrentRoom.instance.id
            , UserManager.GetUserId()
            , message));
    }

    void SetModeLabel(int gamemode,int equiplimit)
    {
        string modelable = EquipCondition.GetModeName(gamemode, equiplimit);
        modeLabel.text = modelable;
    }

    protected static bool IsOwner
    {
        get { return CurrentRoom.instance.isOwner(UserManager.GetUserId()); }
    }

    protected static bool IsReady
    {
        get { return CurrentRoom.instance.isReady(UserManager.GetUserId()); }
    }

    protected static bool IsDialogFormEmpty
    {
        get { return DialogMgr.IsEmpty && FormMgr.IsEmpty; }
    }

    /// <summary>
    /// Precondition for a non-owner countdown.
    /// </summary>
    protected bool isCoutDownReady
    {
        get
        {
            if (!enabled)
                return false;
            if (!IsDialogFormEmpty)
                return false;
            if (IsReady)
                return false;
            return true;
        }
    }

    /// <summary>
    /// The label reads text id plus "(n)". With cd 5 it shows 5, 4, 3, 2 and 1 one second apart;
    /// when cd reaches 0 it calls Ready(true). The loop ends early if the token changes or the
    /// player becomes ready.
    /// </summary>
    IEnumerator ReadCountdown(int textid, int cd = CountDownReady)
    {
        String format = new StringBuilder(TextPool.Get(textid)).Append("({0})").ToString();
        // Writing the new token into readyIndex makes every older loop fail its check.
        int tmpIndex = readyIndex = ++readySerial;

        while(tmpIndex == readyIndex && !IsReady)
        {
            if(cd <= 0)
            {
                Ready(true);
                break;
            }

            readyLabel.text = String.Format(format, cd);
            yield return new WaitForSeconds(1f);

            --cd;
        }

        // Clears the token only if no newer countdown has taken it.
        if (tmpIndex == readyIndex)
            readyIndex = 0;
    }
}
