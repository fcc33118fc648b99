/*
 * Mail list dialog: OnShowDialog requests the list, and the MailListGain event fills and renders
 * it. Selecting a mail requests its detail and opens the MailDetail modal. Event handlers are
 * attached only while enabled, and disabling also clears the manager's current summary and detail.
 */
using UnityEngine;
using com.syvanex.mail;
public class MailBox : Dialog {
    
    public UnityEngine.GameObject close;
    public MailListMgr mails;
    
    public override void Awake() {
        UIEventListener.Get(close).onClick += OnClose;
        mails.onItemSelected += OnMailSelected;
        // Turned off so that loading the list does not immediately select a mail and open its
        // detail.
        mails.autoSelectFirst = false;
    }
    
    void OnClose(GameObject go) {
        DialogMgr.Hide(this);
    }
    
    void OnMailSelected(BaseListItem<MailSummuryInfo> item) {
        if (mails.selectedItem != null) {
            MailManager.RequestDetail(mails.selectedData);
            ModalMgr.Load("MailDetail");
        }
    }
    
    public override void OnEnable() {
        base.OnEnable();
        MailManager.MailListGain += OnMailListGain;
        MailManager.MailAttached += OnMailAttached;
    }

    public override void OnDisable() {
        base.OnDisable();
        MailManager.MailSummury = null;
        MailManager.MailDetail = null;

        MailManager.MailListGain -= OnMailListGain;
        MailManager.MailAttached -= OnMailAttached;
    }

    void OnMailListGain() {

        mails.SetDataSouce(MailManager.maillist);
        StartCoroutine(mails.RenderTask());
    }

    void OnMailAttached(int mailid) {
        // Removes the entry held in MailManager.MailSummury from the list.
        mails.Remove(MailManager.MailSummury);
    }

    public void OnShowDialog()
    {
        MailManager.RequestList();
    }
}
