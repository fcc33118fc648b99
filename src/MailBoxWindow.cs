/*
 * Window form of the mailbox, with an "n/100" counter and a collect-all button. Rendering only
 * requests the list; the MailListGain event then fills the list and the counter. Selecting a mail
 * requests its detail, opens MailDetail and clears the selection. Collect-all sends an attachment
 * request for each listed mail and removes each one from the view.
 */
using System.Collections;

using UnityEngine;

using com.syvanex.mail;

public class MailBoxWindow : Window {

    public MailListMgr mails;
    public UILabel mailnum;
    public GameObject getAll;

    public override void Awake() {
        base.Awake();
        UIEventListener.Get(getAll).onClick += OnGetAll;
        mails.onItemSelected += OnMailSelected;
        mails.autoSelectFirst = false;
    }

    void OnGetAll(GameObject go)
    {
        foreach (MailSummuryInfo msi in MailManager.maillist)
        {
            // Sends one request per mail, and each view entry is removed at once without waiting
            // for a reply.
            GsServer.Instance.Send(new CsGetMailAttach(msi.mailid));
            mails.Remove(msi);
        }
    }

    void OnMailSelected(BaseListItem<MailSummuryInfo> item) {
        if (mails.selectedItem != null) {
            MailManager.RequestDetail(mails.selectedData);
            ModalMgr.Load("MailDetail");
            // Clears the selection once the detail is requested, so the list holds no selected
            // mail afterwards.
            mails.selectedItem = null;
            mails.selectedData = null;
        }
    }

    protected override IEnumerator RenderTask() {
        MailManager.RequestList();
        yield break;
    }

    public void OnEnable() {
        // Shows the cached count before the refreshed list arrives.
        mailnum.text = MailNum(MailManager.maillist.Count);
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
        mailnum.text = MailNum(MailManager.maillist.Count);
    }

    void OnMailAttached(int mailid) {
        mailnum.text = MailNum(MailManager.maillist.Count);
        // Searches the visible items for the given mailid and removes only the first match.
        BetterList<BaseListItem<MailSummuryInfo>> msiList = mails.GetListItems();
        for (int i = 0; i < msiList.size; ++i) {
            if (msiList[i].data.mailid == mailid) {
                mails.Remove(msiList[i].data);
                break;
            }
        }
    }

    string MailNum(int val)
    {
        // The 100 is fixed text; for example, 37 mails read "37/100".
        return string.Format("{0}/100",val);
    }
}
