/*
 * Gives shortcuts from a purchase prompt to the pack, roulette, store and week-card screens. Each
 * shortcut first empties the modal and dialog queues and hides the current modal and dialog, so
 * nothing left over sits on top of the window being opened.
 */
using UnityEngine;
using com.syvanex.user;
using com.syvanex.fight;
using com.syvanex.data;
using com.syvanex.chat;
using com.syvanex.room;
using Commons;

public class GoToBuyModal : BaseModal {

    public GameObject close;
    public GameObject pack;
    public GameObject roulette;
    public GameObject shop;
    public GameObject card;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(pack).onClick += OnPack;
        UIEventListener.Get(roulette).onClick += OnRoulette;
        UIEventListener.Get(shop).onClick += OnShop;
        UIEventListener.Get(card).onClick += OnCard;
    }

    void OnClose(GameObject go)
    {
        ModalMgr.Hide(this);
    }

    void OnPack(GameObject go)
    {
        ClearDialogsAndModals();
        ActivityForm form = (ActivityForm)WindowMgr.GetWindow("ActivityForm");
        if (form != null)
        {
            // The activity window is fetched rather than loaded, so it can be switched to the
            // packs panel before it is shown.
            form.Render(ActivityForm.PanelType.Packs);
            WindowMgr.Show(form);
        }
    }

    void OnRoulette(GameObject go)
    {
        ClearDialogsAndModals();
        WindowMgr.LoadWindow("RouletteWindow");
    }

    void OnShop(GameObject go)
    {
        ClearDialogsAndModals();
        WindowMgr.LoadWindow("StoreWindow");
    }

    void OnCard(GameObject go)
    {
        ClearDialogsAndModals();
        WindowMgr.LoadWindow("WeekCardWindow");
    }

    void ClearDialogsAndModals()
    {
        // The queue is emptied before the hide because the end of ModalMgr's fade-out loads the
        // next queued modal.
        ModalMgr.Clear();
        DialogMgr.ClearQueue();
        ModalMgr.Hide(this);
        DialogMgr.Hide(DialogMgr.currentDialog);
    }
}
