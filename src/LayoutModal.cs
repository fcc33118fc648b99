/*
 * Lets the player rearrange a layout board. Reset calls LLayout.DeleteAll, has the board lay
 * itself out again and closes its current item; close only hides the modal.
 */
using UnityEngine;
using com.syvanex.user;
using com.syvanex.fight;
using com.syvanex.data;
using com.syvanex.chat;
using com.syvanex.room;
using Commons;

public class LayoutModal : BaseModal {

    public LBoard board;
    public GameObject close;
    public GameObject reset;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(close).onClick += OnCloseClicked;
        UIEventListener.Get(reset).onClick += OnResetClicked;
    }

    void OnCloseClicked(GameObject go)
    {
        ModalMgr.Hide(this);
    }

    void OnResetClicked(GameObject go)
    {
        LLayout.DeleteAll();
        board.Layout();
        board.CloseCurrent();
    }
}
