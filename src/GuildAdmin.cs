/*
 * Guild admin dialog: on enable it links to the active GuildWindow, disabling itself if there is
 * none, and fills the notice input from the society info. On one platform it also signals leaving
 * and re-entering the main UI.
 */
using UnityEngine;


public class GuildAdmin : Dialog {

    GuildWindow mWindow;
    public UIInput annouceInput;

    public override void OnEnable() {
        base.OnEnable();
        mWindow = WindowMgr.current as GuildWindow;
        if (mWindow == null) {
            this.enabled = false;
        }
        annouceInput.text = SocietyManager.SocietyInfo.notice;
        if (ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe"))
            ((AndroidDelegate)(object)ThirdPartyDelegate.Instance).OnLeaveMainUI();
    }

    public override void OnDisable() {
        base.OnDisable();
        if (ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe"))
            ((AndroidDelegate)(object)ThirdPartyDelegate.Instance).OnStartMainUI();
    }
}
