/*
 * Explains the honor limit and offers the week card. The two honor figures from the global config
 * are put into the text each time the modal is enabled, not just once. Confirm hides this modal,
 * empties the dialog queue, hides the current dialog, and shows the week-card window with card 1
 * selected.
 */
using UnityEngine;
using com.syvanex.fight;
using com.syvanex.data;
using com.syvanex.room;
using Commons;

public class HonorLimitModal : BaseModal {
    public UILabel content;
    public GameObject confirm;
    public GameObject close;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(confirm).onClick += OnConfirm;
        UIEventListener.Get(close).onClick += OnClose;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        content.text = TextPool.Get(406, CsGlobalConfig.instance.honorNoMonthCard, CsGlobalConfig.instance.honorInMonthCard);
    }

    void OnConfirm(GameObject go)
    {
        ModalMgr.Hide(this);
        DialogMgr.ClearQueue();
        DialogMgr.Hide(DialogMgr.currentDialog);

        WeekCardWindow win = (WeekCardWindow)WindowMgr.GetWindow("WeekCardWindow");
        win.selectCardId = 1;
        WindowMgr.Show(win);
    }

    void OnClose(GameObject go)
    {
        ModalMgr.Hide(this);
    }
}
