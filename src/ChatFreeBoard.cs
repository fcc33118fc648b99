/*
 * World-channel chat board: it shows world messages from TalkManager in contentList and adds a
 * command prefix check and a rank check on top of ChatBoard's checks. Send broadcasts accepted
 * world messages to the server, and the base class's send flow then queues them as well.
 */
using com.syvanex.chat;
using UnityEngine;

public class ChatFreeBoard : ChatBoard
{
    const int WorldRank = 20;
    const int WorldVIP = 3;

    /// <summary>
    /// Messages from this board carry no target.
    /// </summary>
    protected override int goalid { get { return 0; } }

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(laba).onClick += OnLaBa;

        string cmd = TextPool.Get(90000);
        // Command prefixes are read from text entry 90000 and split on '|'; empty entries are
        // skipped.
        cmds = cmd.Split('|');
    }

    public override void OnEnable()
    {
        base.OnEnable();
        TalkManager.WorldMessage += OnWorldMessage;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        TalkManager.WorldMessage -= OnWorldMessage;
    }
    
    public override void Refresh()
    {
        base.Refresh();
        contentList.Reset(TalkManager.GetInterMsgs(0, 0));
    }

    protected override bool Send(string msg)
    {
        // Bit 0 of CMD_ON enables the command check.
        if (cmds != null && (CMD_ON & 1) == 1)
        {
            for (int i = 0; i < cmds.Length; i++ )
            {
                if (string.IsNullOrEmpty(cmds[i]))
                    continue;

                if (msg.IndexOf(cmds[i]) == 0) // 指令为行首
                {
                    GsServer.Instance.Send(new CsBroadcastMessage(msg, 0)); // 作弊指令不需要等级检测
                    // Returning false keeps the command out of the local message queue.
                    return false;
                }
            }
        }

        // On any channel other than World, Send returns false even if the base checks pass.
        if (base.Send(msg) && TalkManager.Channel == TalkChannel.World)
        {
            // A rank below WorldRank (20) rejects the message and shows notice 621 with the
            // required rank.
            if (UserManager.GetRank() < WorldRank)
            {
                Callboard.Show(621, WorldRank);
                return false;
            }

            GsServer.Instance.Send(new CsBroadcastMessage(msg, 0));
            return true;
        }

        return false;
    }

    void OnLaBa(GameObject go)
    {
        RichTextModal.type = RichTextModal.Type.Speaker;
        ModalMgr.Load("RichText", false);
    }
    
    void OnWorldMessage(TalkMessage msg)
    {
        contentList.Append(msg, TalkManager.IsNeedSync(-1));
    }

    public TalkContentList contentList;
    public GameObject laba;
    string[] cmds;
    static int CMD_ON = 1;
}
