/*
 * Shows connection-state modals in response to events raised by the game server singleton.
 * Handlers are subscribed in Awake and removed in OnDestroy, so they live exactly as long as this
 * object. Lost connections, failed logins and bans all load the FailedConnection modal with force
 * set, which gets past ModalMgr blocking. A retry in progress loads this Disconnect modal, and a
 * successful retry hides it and tells the user manager to reconnect.
 */
using UnityEngine;
using com.syvanex.chat;
using com.syvanex.fight;
using com.syvanex.room;
using com.syvanex.user;
using Commons;

public class DisconnectModal : BaseModal
{
    public override void Awake()
    {
        base.Awake();
        // Starts hidden; ModalMgr.Load switches it on by name when a retry begins.
        NGUITools.SetActive(gameObject, false);
        GsServer.Instance.Fobiden += OnForbiden;
        GsServer.Instance.RetryConnecting += onRetryConnecting;
        GsServer.Instance.RetrySuccess += onRetrySuccess;
        GsServer.Instance.ConnectionLost += onRetryFailed;
        GsServer.Instance.LoginFailed += onLoginFailed;
    }
    void OnForbiden(string reason, int leftTime)
    {
        // Marking the modal as forbidden makes its confirm button quit the app instead of
        // reconnecting; the text gets the formatted time left and the reason.
        FailedConnectionModal modal = (FailedConnectionModal)ModalMgr.Load("FailedConnection", true);
        if (modal != null)
        {
            modal.isForbiden = true;
            modal.failedContent.text = TextPool.Get(2002, CalendarUtil.timeToString(leftTime), reason);
        }
    }
    void onLoginFailed(ConnectionServer.FailedType type, int msg)
    {
        ModalMgr.Load("FailedConnection", true);
    }
    void onRetryFailed(bool isServerClose, ConnectionServer.State state)
    {
        ModalMgr.Load("FailedConnection", true);
    }
    void onRetryConnecting()
    {
        // While the room server is about to close, no Disconnect modal is shown.
        if (RoomServer.Instance.willClosed) return;
        ModalMgr.Load("Disconnect", true);
    }
    void onRetrySuccess()
    {
        ModalMgr.Hide(this);
        UserManager.OnReConnection();
    }
    void onRoomRetryConnecting()
    {
        if (RoomServer.Instance.willClosed) return;
        ModalMgr.Load("Disconnect", true);
    }
    public override void OnDestroy()
    {
        base.OnDestroy();
        GsServer.Instance.Fobiden -= OnForbiden;
        GsServer.Instance.RetryConnecting -= onRetryConnecting;
        GsServer.Instance.RetrySuccess -= onRetrySuccess;
        GsServer.Instance.ConnectionLost -= onRetryFailed;
        GsServer.Instance.LoginFailed -= onLoginFailed;
    }
}
