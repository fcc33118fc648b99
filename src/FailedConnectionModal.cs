/*
 * Explains a failed connection and picks where the player goes next. Both the text and the exit
 * path depend on whether the game server is connected: the text is checked when the modal wakes,
 * the exit path when confirm is clicked. A forbidden flag set by the caller makes confirm quit the
 * app.
 */
using UnityEngine;
using com.syvanex.chat;
using com.syvanex.fight;
using com.syvanex.room;
using com.syvanex.user;
using Commons;

public class FailedConnectionModal : BaseModal {
    public string contentFailedGs;
    public string contentFailedRoom;
    public UILabel failedContent;
    [HideInInspector]
    public bool isForbiden;

    public override void Awake() {
        base.Awake();
        Transform confirm = transform.FindChild("Comfirm");
        UIEventListener.Get(confirm.gameObject).onClick += onExit;
        if (!GsServer.Instance.IsConnected) {
            failedContent.text = contentFailedGs;
			// When the game server is down, the room connection is closed too.
			RoomServer.Instance.Close();
        } else {
            failedContent.text = contentFailedRoom;
        }
    }
    void onExit(GameObject e) {
        if (isForbiden) {
            Util.Quit();
        } else {
            ModalMgr.Hide(this);
            if (Level.Instance != null) {
                ClientManager.Destroy();
            }
            if (!GsServer.Instance.IsConnected) {
                ThirdPartyDelegate.Instance.DoLogin();
            } else {
                GlobalLevel.SyncLevel = "MainUI";
                LevelLoader.Instance.LoadLevel("GameLoading");
            }
        }
    }
}
