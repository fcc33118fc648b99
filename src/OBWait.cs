/*
 * Shows a spectator waiting queue. Queue loads the modal, stores the room id and puts the three
 * queue numbers into the text. Whenever the modal is disabled, for any reason, it sends a
 * cancel-wait request for that room and resets the id to -1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.user;
using com.syvanex.fight;
using com.syvanex.data;
using com.syvanex.chat;
using com.syvanex.room;

public class OBWait : BaseModal
{
    public UILabel content;
    public GameObject cancel;
    int ObRoomid = -1;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(cancel).onClick += OnCancel;
    }

    public override void OnDisable()
    {
        GsServer.Instance.Send(new CsCancelWaitWatch(ObRoomid));
        ObRoomid = -1;
        base.OnDisable();
    }

    public static void Queue(int roomid, int queue, int myqueue,int vipqueue)
    {
        // Load returns null if blocked or missing, so the cast result is checked here.
        OBWait w = (OBWait)ModalMgr.Load("OBWait");
        if (w == null)
            return;
        w.ObRoomid = roomid;
        w.content.text = TextPool.Get(554, queue, myqueue, vipqueue);
    }

    void OnCancel(GameObject go)
    {
        ModalMgr.Hide(this);
    }
}
