/*
 * Lists the rooms on the current line and lets the player create, join, quick-join or watch one.
 * While rendering, a polling coroutine requests the room list every five seconds. Each onRoomList
 * result is filtered by the static sFilterMode, sorted and pushed into the LobbyListMgr, and the
 * headline shows the visible count. Quick join walks the shown list, and each join failure
 * reported by FightManager resumes the walk at the next room. FightManager, WindowMgr and
 * UserManager events are attached in OnEnable and removed in OnDisable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using com.syvanex.io;
using com.syvanex.data;
using com.syvanex.fight;
using com.syvanex.user;

public class LobbyWindow : Window
{
    public HeadLine mHeadLine;

    public LevelPreview mLevelPreview;

    public LobbyListMgr list;

    public GameObject filterObj;

    public UILabel filterMode;

    public GameObject createRoomBtn;

    public GameObject joinRoomBtn;

    public GameObject quickJoin;

    public GameObject observeBun;

    /// <summary>
    /// Index in list.dataArray of the room that quick join last tried; it is set to -1 before the
    /// first attempt.
    /// </summary>
    private int curTryingIndex;

    /// <summary>
    /// Static, so the chosen filter outlives a single window instance; OnWindowChanged and
    /// OnDestroy put it back to mode 1.
    /// </summary>
    public static com.syvanex.data.FilterMode sFilterMode;

    public override void Awake()
    {
        base.Awake();
        list.onItemSelected += onItemSelected;
        UIEventListener.Get(filterObj).onClick += OnFilterMode;
        UIEventListener.Get(createRoomBtn).onClick += onCreateRoom;
        UIEventListener.Get(joinRoomBtn).onClick += onJoinRoom;
        UIEventListener.Get(quickJoin).onClick += onQuickJoin;
        UIEventListener.Get(observeBun).onClick += onObserve;
    }

    public void OnEnable()
    {
        FightManager.onRoomlistChanged += onRoomList;
        FightManager.onJoinSuccess += onJoinRoom;
        FightManager.onJoinFailed += tryJoinNextRoom;
        FightManager.WaitInfoChanged += OnWaitInfoChanged;
        WindowMgr.onWindowChanged += OnWindowChanged;
        UserManager.QuickModeChanged += OnQuickModeChanged;
        // Loads the default only when no filter has been chosen yet.
        if (sFilterMode == null)
            sFilterMode = GameData.instance.GetFilterMode(1); // filter mode 1 is for lobby window
        filterMode.text = sFilterMode.name;
        // show level
        if (FightManager.currentLine == 514)
            mHeadLine.line.text = TextPool.GetConcept(143);
        else if (FightManager.currentLine == 513)
            mHeadLine.line.text = TextPool.GetConcept(124);
        else if (FightManager.currentLine < 1)
            mHeadLine.line.text = TextPool.Get(189);
        else
        {
            // cause u will not give a label to a certain floor, so display floor when no label.
            if (FightManager.currentLine == 1)
                mHeadLine.line.text = TextPool.GetConcept(095);
            else
                mHeadLine.line.text = FightManager.currentLine.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Handles join failures and is also the first step of quick join. It does nothing unless
    /// quickJoining is set. Starting after the last tried index, it picks the first room that is
    /// unlocked, not full and whose equipment limit the player holds. It records that room's index
    /// and asks to join, and a later failure re-enters here to continue past it. Example: for rooms
    /// [locked, full, open], quick join starts at -1, skips 0 and 1 and tries 2. If that fails, the
    /// scan starts at 3, finds nothing, shows text 121 and ends quick join.
    /// </summary>
    private void tryJoinNextRoom()
    {
        if (!FightManager.quickJoining)
            return;

        // Without list data there is nothing to try, so the dimmer and the quick-join flag are
        // reset.
        if (list.dataArray == null)
        {
            UIDimmer.instance.Hide();
            FightManager.quickJoining = false;
            return;
        }
        ++curTryingIndex;
        for (int i = curTryingIndex; i < list.dataArray.size; ++i)
        {
            RoomItemData data = list.dataArray.buffer[i];
            if (!data.locked == true && data.memberCount < data.playerLimit)
            {
                int equipId = data.status.roominfo.equiplimitid;
                if (EquipManager.HasEquip(equipId) == true)
                {
                    curTryingIndex = i;
                    // Passes false, where the join button passes true.
                    FightManager.JoinRoom(data.roomid, false);
                    return;
                }
            }
        }

        Callboard.Show(121);
        FightManager.quickJoining = false;
        UIDimmer.instance.Hide();
    }

    /// <summary>
    /// When show is true, opens the queue modal with the wait details. Otherwise it hides the modal
    /// and shows text 516 only when ModalMgr.Hide reports that OBWait was hidden.
    /// </summary>
    private void OnWaitInfoChanged(bool show)
    {
        if (show)
        {
            OBWait.Queue(FightManager.WaitInfo.roomid, FightManager.WaitInfo.waitnum, FightManager.WaitInfo.position,FightManager.WaitInfo.priornum);
        }
        else
        {
            if (ModalMgr.Hide("OBWait"))
                Callboard.Show(516);
        }
    }

    private void OnWindowChanged(Window window)
    {
        // Moving to TableWindow keeps the chosen filter; any other window resets it to mode 1.
        if (!window.name.Equals("TableWindow"))
        {
            sFilterMode = GameData.instance.GetFilterMode(1);
        }
    }

    private void onQuickJoin(GameObject sender)
    {
        // Repeat presses are ignored while a quick join is in progress.
        if (FightManager.quickJoining)
            return;

        FightManager.quickJoining = true;
        UIDimmer.instance.Show(true);
        // Set to -1 so the pre-increment in tryJoinNextRoom starts the scan at index 0.
        curTryingIndex = -1;
        tryJoinNextRoom();
    }

    private void onObserve(GameObject sender)
    {
        if (list.selectedItem == null)
        {
            Callboard.Show(121);
            return;
        }
        FightManager.ClearWatch();
        RoomItemData data = list.selectedItem.data;
        // Locked rooms open the Input modal set to this room's id. Unlocked rooms send CsWatchRoom
        // at once with an empty string.
        if (data.locked)
        {
            InputModal modal = (InputModal)ModalMgr.Load("Input", false);
            modal.SetWatchRoom(data.roomid);
        }
        else
        {
            GsServer.Instance.Send(new CsWatchRoom(data.roomid, string.Empty));
        }
    }

    /// <summary>
    /// Runs on onJoinSuccess and only ends the quick-join state. It is a separate overload from the
    /// join button handler that takes a GameObject.
    /// </summary>
    private void onJoinRoom()
    {
        if (FightManager.quickJoining)
        {
            UIDimmer.instance.Hide();
            FightManager.quickJoining = false;
        }
    }

    /// <summary>
    /// Marks the window as rendering and starts polling; onRoomList clears IsRendering once a list
    /// arrives.
    /// </summary>
    public override IEnumerator Render()
    {
        if (!IsPrepared())
            yield break;

        IsRendering = true;

        StartCoroutine(CheckRoomList());
    }

    /// <summary>
    /// Generation counter for CheckRoomList. Each start takes a new value, so an older loop sees a
    /// mismatch after its next wait and ends, leaving a single poll loop.
    /// </summary>
    int checkIndex = 0;
    IEnumerator CheckRoomList()
    {
        int tmpIndex = ++checkIndex;

        while (tmpIndex == checkIndex)
        {
            // A negative current line sends the player back to MainWindow and stops polling.
            if (FightManager.currentLine < 0)
            {
                WindowMgr.LoadWindow("MainWindow");
                yield break;
            }

            FightManager.RequestRoomList(FightManager.currentLine);
            yield return new WaitForSeconds(5.0f);
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();
        FightManager.onRoomlistChanged -= onRoomList;
        FightManager.onJoinSuccess -= onJoinRoom;
        // Leaving the window in the middle of a quick join drops the flag and the dimmer so
        // neither outlives the window.
        if (FightManager.quickJoining)
        {
            FightManager.quickJoining = false;
            UIDimmer.instance.Hide();
        }
        FightManager.onJoinFailed -= tryJoinNextRoom;
        FightManager.WaitInfoChanged -= OnWaitInfoChanged;
        WindowMgr.onWindowChanged -= OnWindowChanged;
        UserManager.QuickModeChanged -= OnQuickModeChanged;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        sFilterMode = GameData.instance.GetFilterMode(1); // filter mode 1 is for lobby window
    }

    public void onItemSelected(BaseListItem<RoomItemData> item)
    {
        // The map preview changes only when a rule exists for the room's level id.
        GameRule rule = CsGameRuleMgr.instance.getRule(item.data.levelid);
        if (rule != null)
            mLevelPreview.SetMapId(rule.mapId);
    }

    private void onRoomList(List<RoomItemData> data)
    {
        if (!IsPrepared())
            return;

        // The raw count is shown first and is replaced by the filtered count at the end of this
        // method.
        mHeadLine.rooms.text = data.Count.ToString(CultureInfo.InvariantCulture);
        List<RoomItemData> result;
        // A null filter, or one with no modes and no special ids, passes every room.
        if (sFilterMode == null || (sFilterMode.mode.Count < 1 && sFilterMode.special.Count < 1))
        {
            result = data;
        }
        else
        {
            // Builds the union of two sets: rooms whose game mode is listed in mode, and rooms
            // whose equipment limit id is listed in special. The IndexOf check keeps a room that
            // matches both from being added twice.
            result = new List<RoomItemData>();
            if (sFilterMode.mode.Count > 0)
            {
                foreach (RoomItemData i in data)
                {
                    if (sFilterMode.mode.IndexOf(i.status.roominfo.gamemode) != -1)
                    {
                        result.Add(i);
                    }
                }
            }

            if (sFilterMode.special.Count > 0)
            {
                foreach (RoomItemData i in data)
                {
                    if (result.IndexOf(i) == -1)
                    {
                        if (sFilterMode.special.IndexOf(i.status.roominfo.equiplimitid) != -1)
                        {
                            result.Add(i);
                        }
                    }
                }
            }
        }

        // Sorted with RoomItemData's default comparison. When no filter applies, result is the
        // list that was passed in, so that list is reordered too.
        result.Sort();
        // Stops any render still running for the previous data before the new source is set.
        list.StopCoroutines();
        list.SetDataSouce(result);
        list.StartCoroutine(list.RenderTask());


        // Looks up the selected room in the unfiltered data and shows its map. With no rows or no
        // selection, the preview is cleared.
        if (result.Count > 0 && list.selectedData != null)
        {
            foreach (RoomItemData room in data)
            {
                if (list.selectedData.roomid == room.roomid)
                {
                    mLevelPreview.SetMapId(room.map);
                }
            }
        }
        else
        {
            mLevelPreview.Clear();
        }

        mHeadLine.rooms.text = result.Count.ToString(CultureInfo.InvariantCulture);
        IsRendering = false;
    }

    private void OnFilterMode(GameObject go)
    {
        QuickModeDlg.Show(QuickModeDlg.Type.Filter);
    }

    /// <summary>
    /// Applies the filter picked in QuickModeDlg and restarts polling; the new loop's counter value
    /// ends the old loop.
    /// </summary>
    private void OnQuickModeChanged(int modeid)
    {
        sFilterMode = GameData.instance.GetFilterMode(modeid);
        filterMode.text = sFilterMode.name;

        StartCoroutine(CheckRoomList());
    }

    private void onCreateRoom(GameObject sender)
    {
        // When CurrentRoom.lineid is 513, the creation form is skipped and an endless room is
        // created directly.
        if (CurrentRoom.lineid == 513)
        {
            FightManager.CreateEndlessRoom();
            return;
        }
        QuickRoomForm.Show(QuickRoomForm.Type.Creating, true, null);
    }

    /// <summary>
    /// Join button handler. Rooms whose equipment limit the player holds are joined directly.
    /// Otherwise the ConfirmJoin dialog opens with the room id.
    /// </summary>
    private void onJoinRoom(GameObject sender)
    {
        if (list.selectedItem == null)
        {
            Callboard.Show(121);
            return;
        }
        RoomItemData data = list.selectedItem.data;
        int equipId = data.status.roominfo.equiplimitid;
        if (EquipManager.HasEquip(equipId))
        {
            FightManager.JoinRoom(data.roomid, true);
        }
        else
        {
            ConfirmJoin modal = (ConfirmJoin)DialogMgr.Load("ConfirmJoin", false);
            if (modal != null)
            {
                modal.roomid = data.roomid;
            }
        }
    }
}
