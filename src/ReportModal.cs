/*
 * Takes free text for reporting the player set through SetCriminal. Report logs an analytics event
 * with the reporter's id, the reported role id and the text, then shows a confirmation naming the
 * role and hides. On enable and disable it notifies the Android delegate when the platform string
 * matches.
 */
using UnityEngine;
using System.Collections.Generic;
using com.syvanex.chat;

public class ReportModal : BaseModal
{
    public GameObject report;
    public GameObject cancel;

    public UIInput input;

    int roleid;
    string rolename;

    public void SetCriminal(int rid, string rname)
    {
        roleid = rid;
        rolename = rname;
    }

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(report).onClick += OnReport;
        UIEventListener.Get(cancel).onClick += OnCancel;
    }

    void OnReport(GameObject go)
    {
        string content = input.text;
        // Null or empty input becomes an empty string, so a report with no text still goes
        // through.
        if (string.IsNullOrEmpty(content))
        {
            content = string.Empty;
        }
        string eventName = "report";
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("roleid", UserManager.GetUserId().ToString());
        param.Add("criminal", roleid.ToString());
        param.Add("content", content);
        TalkingDataGA.OnEvent(eventName, param);

		Callboard.Show(362, rolename);
        ModalMgr.Hide(this);
    }

    void OnCancel(GameObject go)
    {
        ModalMgr.Hide(this);
    }

    public override void OnEnable()
    {
        base.OnEnable();
        if (ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe"))
        {
            ((AndroidDelegate)ThirdPartyDelegate.Instance).OnLeaveMainUI();
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();
        if (ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe"))
        {
            ((AndroidDelegate)ThirdPartyDelegate.Instance).OnStartMainUI();
        }
    }
}
