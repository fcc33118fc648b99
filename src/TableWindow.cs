/*
 * Window that hosts the room table. It picks one panel from the room's game mode, shows it, and
 * re-renders it whenever FightManager reports a room info change, switching panels if the mode
 * changed. isUpdating and delayRendering allow one render at a time: a request made during a
 * render only sets the flag, and one more render runs after the current one. Being kicked out
 * loads the lobby. Quitting, or a window change while this is open, resets CurrentRoom; a window
 * change first sends a quit.
 */
using System.Collections;
using UnityEngine;

public class TableWindow : Window
{
    public TableBasePanel pvpPanel;
    public TableBasePanel pvePanel;
    public TableBasePanel endlessPanel;
    public TableBasePanel heroMatchPanel;
    public TableBasePanel hideSeekPanel;
    private TableBasePanel curPanel = null;

    private bool isUpdating = false;
    private bool delayRendering = false;

    public override void Awake()
    {
        base.Awake();
        // Panels start hidden; OnEnable shows the one chosen for the room's mode.
        pvpPanel.gameObject.SetActive(false);
        pvePanel.gameObject.SetActive(false);
        endlessPanel.gameObject.SetActive(false);
        hideSeekPanel.gameObject.SetActive(false);
    }

    protected void OnEnable()
    {
        // The room's replace id is published to UserManager while the window is open and set back
        // to -1 on disable.
        UserManager.UserRoomReplaceId = CurrentRoom.instance.replaceid;
        curPanel = DestPanel; // 必须在 OnEnable 中赋值，不能放在声明的地方
        isUpdating = false;
        delayRendering = false;
        curPanel.gameObject.SetActive(true);

        FightManager.onRoomInfoChanged += onRoomInfoChanged;
        FightManager.onKickout += onKickout;
        FightManager.onQuit += onQuit;
        WindowMgr.onWindowChanged += onWindowChanged;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        UserManager.UserRoomReplaceId = -1;
        if (curPanel != null)
        {
            curPanel.gameObject.SetActive(false);
            curPanel = null; // 必须 OnDisable 把 curPanel 设置为 null
        }
        FightManager.onRoomInfoChanged -= onRoomInfoChanged;
        FightManager.onKickout -= onKickout;
        FightManager.onQuit -= onQuit;
        WindowMgr.onWindowChanged -= onWindowChanged;
    }

    protected override IEnumerator RenderTask()
    {
        // Stops early when there is no panel, when IsPrepared fails, or when a render is running,
        // in which case it only marks delayRendering.
        if (curPanel == null)
        {
            yield break;
        }

        if (!IsPrepared())
        {
            yield break;
        }

        if (isUpdating)
        {
            delayRendering = true;
            yield break;
        }

        isUpdating = true;
        curPanel.gameObject.SetActive(true);
        // The panel renders one frame after it is activated. A request that arrived meanwhile
        // leads to a single follow-up Render, which this coroutine waits on.
        yield return 0;
        curPanel.Render();
        isUpdating = false;

        if (delayRendering)
        {
            delayRendering = false;
            yield return StartCoroutine(Render());
        }
    }

    /// <summary>
    /// Modes 16 and 18 pick hideSeekPanel, 15 picks endlessPanel, 12 picks pvePanel, and any other
    /// mode picks pvpPanel.
    /// </summary>
    TableBasePanel DestPanel
    {
        get
        {
            // 幻影追凶/终级追凶
            if (CurrentRoom.instance.gamemode == 16 || 
                CurrentRoom.instance.gamemode == 18)
            {
                return hideSeekPanel;
            }
            else if (CurrentRoom.instance.gamemode == 15)
            {
                return endlessPanel;
            }
            else if (CurrentRoom.instance.gamemode == 12)
            {
                return pvePanel;
            }
            else
            {
                return pvpPanel;
            }
        }
    }

    void onRoomInfoChanged()
    {
        CoffeeSportMgr.Clear();

        var newPanel = DestPanel;
        // Swaps only when the mode now maps to a different panel, hiding the old one first.
        if (curPanel != newPanel)
        {
            if (curPanel != null)
            {
                curPanel.gameObject.SetActive(false);
            }
            curPanel = newPanel;
            curPanel.gameObject.SetActive(true);
        }

        // Same rule as in RenderTask: while a render is running, only the flag is set.
        if (isUpdating)
        {
            delayRendering = true;
        }
        else
        {
            StartCoroutine(Render());
        }
    }

    void onKickout()
    {
        WindowMgr.LoadWindow("LobbyWindow");
    }

    void onQuit()
    {
        WindowMgr.Hide(this);
        CurrentRoom.Reset();
    }

    void onWindowChanged(Window window)
    {
        // 未退出离开关卡不能进行其他活动
        FightManager.Quit(CurrentRoom.instance.id);
        // Reset follows the quit request, so the room id is read before CurrentRoom is cleared.
        CurrentRoom.Reset();
    }
}
