/*
 * Reports a lost connection and decides how to recover when the player confirms. Awake picks the
 * message by whether the game server is still connected. onExit then quits on a ban, tears down
 * any running level, and either logs in again or leaves the battle.
 */
using UnityEngine;

public class FailedConnectionDialog : Dialog
{
    public string contentFailedGs;
    public string contentFailedRoom;

    /// <summary>
    /// 文字栏用来输出错误信息内容
    /// </summary>
    public UILabel failedContent;

    /// <summary>
    /// 代表时候被禁用
    /// </summary>
    [HideInInspector]
    public bool isForbiden = false;

    public override void Awake()
    {
        base.Awake();
        Transform goldcloser = this.transform.FindChild("Comfirm");
        UIEventListener.Get(goldcloser.gameObject).onClick += onExit;


        // With the game server gone, the room server is closed too.
        if (!GsServer.Instance.IsConnected)
        {
            failedContent.text = TextPool.Get(821);
            RoomServer.Instance.Close();
        }
        else
        {
            failedContent.text = TextPool.Get(822);
        }





    }

    void onExit(GameObject e)
    {
        if (isForbiden)
        {
            Util.Quit();
            return;
        }


        DialogMgr.Hide(this, false);

        //回退到大厅，清理战场
        if (Level.Instance != null)
        {
            ClientManager.Destroy();
        }

        if (!GsServer.Instance.IsConnected)
        {
            ThirdPartyDelegate.Instance.DoLogin();
        }
        else
        {
            BattleManager.Quit(true);
        }
    }


}
