/*
 * Dialog for editing the team's contact fields. OnEnable fills the four inputs from
 * MatchManager.Detail.detail. Confirm validates the inputs, copies them into
 * MatchManager.CreateDetail and calls MatchManager.LeagueUpdate.
 */
using UnityEngine;
using com.syvanex.society;

public class MatchRewriteInfo : CloseDialog
{
    public UIInput inputName;
    public UIInput inputQQ;
    public UIInput inputPhone;
    public UIInput inputWC;

    public GameObject confirm;

    public override void Awake()
    {
        base.Awake();

        UIEventListener.Get(confirm).onClick += this.OnConfirm;
    }

    public override void OnEnable()
    {
        base.OnEnable();

        var detail = MatchManager.Detail;
        inputName.text = detail.detail.name;
        inputQQ.text = detail.detail.qq;
        inputPhone.text = detail.detail.phone;
        inputWC.text = detail.detail.wechat;
    }

    private void OnConfirm(GameObject go)
    {
        // Name, inputQQ and phone are required, and inputWC may be empty. Each failed check shows
        // a message and returns before anything is written.
        if (string.IsNullOrEmpty(inputName.text) || string.IsNullOrEmpty(inputQQ.text) || string.IsNullOrEmpty(inputPhone.text))
        {
            Callboard.Show(765);
            return;
        }

        // A name of seven or more characters is rejected.
        if (inputName.text.Length > 6)
        {
            Callboard.Show(804);
            return;
        }

        if (!Formatter.IsPhone(inputPhone.text))
        {
            Callboard.Show(665);
            return;
        }

        // Fields are written only after every check has passed, so CreateDetail never receives a
        // partly checked set.
        MatchManager.CreateDetail.name = this.inputName.text;
        MatchManager.CreateDetail.qq = this.inputQQ.text;
        MatchManager.CreateDetail.phone = this.inputPhone.text;
        MatchManager.CreateDetail.wechat = this.inputWC.text;
        MatchManager.LeagueUpdate();
    }
}
