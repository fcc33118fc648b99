/*
 * Reacts to game server and room server connection events for as long as the object exists. Awake
 * hides the dialog and subscribes, and OnDestroy unsubscribes, so the handlers fire even while the
 * dialog is hidden. A retry shows this dialog and a success hides it. A lost connection, failed
 * login or ban opens the FailedConnection dialog instead.
 */
using UnityEngine;

public class DisconnectDialog : Dialog
{
    public override void Awake()
    {
        base.Awake();
        NGUITools.SetActive(this.gameObject, false);

        GsServer.Instance.Fobiden += OnForbiden;
        GsServer.Instance.RetryConnecting += onRetryConnecting;
        GsServer.Instance.RetrySuccess += onRetrySuccess;
        GsServer.Instance.ConnectionLost += onRetryFailed;
        GsServer.Instance.LoginFailed += onLoginFailed;

        RoomServer.Instance.RetryConnecting += onRoomRetryConnecting;
        RoomServer.Instance.RetrySuccess += onRoomRetrySuccess;
        RoomServer.Instance.ConnectionLost += onRoomRetryFailed;
        RoomServer.Instance.LoginFailed += onRoomLoginFailed;
    }

    /// <summary>
    /// Opens the failure dialog in banned mode, so its exit button quits the game. Its text 2002 is
    /// filled with the formatted remaining time and the reason.
    /// </summary>
    private void OnForbiden(string reason, int leftTime)
    {
        FailedConnectionDialog dialog = (FailedConnectionDialog)DialogMgr.Load("FailedConnection", false);
        if (dialog != null)
        {
            dialog.isForbiden = true;
            dialog.failedContent.text = TextPool.Get(2002, CalendarUtil.timeToString(leftTime), reason);
        }
    }



    void onLoginFailed(ConnectionServer.FailedType type, int msg)
    {
        DialogMgr.Load("FailedConnection", false);
    }

    void onRetryFailed(bool isServerClose, ConnectionServer.State state)
    {
        DialogMgr.Load("FailedConnection", false);
    }

    void onRetryConnecting()
    {
        DialogMgr.Load(this);
    }

    /// <summary>
    /// Only a game server reconnect refreshes user data; the room server handler just hides.
    /// </summary>
    void onRetrySuccess()
    {
        DialogMgr.Hide(this, false);
        //fresh
        UserManager.OnReConnection();
    }

    //房间服务器
    void onRoomLoginFailed(ConnectionServer.FailedType type, int msg)
    {
        DialogMgr.Load("FailedConnection", false);
    }

    void onRoomRetryConnecting()
    {
        // Room events are ignored while the room server is flagged as about to close.
        if (RoomServer.Instance.willClosed)
        {
            return;
        }
        DialogMgr.Load(this);
    }

    void onRoomRetrySuccess()
    {
        DialogMgr.Hide(this, false);
    }

    void onRoomRetryFailed(bool isServerClose, ConnectionServer.State state)
    {
        if (RoomServer.Instance.willClosed)
        {
            return;
        }
        DialogMgr.Load("FailedConnection", false);
    }


    /// <summary>
    /// Removes every handler added in Awake.
    /// </summary>
    public void OnDestroy()
    {
        GsServer.Instance.Fobiden -= OnForbiden;
        GsServer.Instance.RetryConnecting -= onRetryConnecting;
        GsServer.Instance.RetrySuccess -= onRetrySuccess;
        GsServer.Instance.ConnectionLost -= onRetryFailed;
        GsServer.Instance.LoginFailed -= onLoginFailed;

        RoomServer.Instance.RetryConnecting -= onRoomRetryConnecting;
        RoomServer.Instance.RetrySuccess -= onRoomRetrySuccess;
        RoomServer.Instance.ConnectionLost -= onRoomRetryFailed;
        RoomServer.Instance.LoginFailed -= onRoomLoginFailed;
    }
}
