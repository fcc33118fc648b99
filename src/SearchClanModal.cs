/*
 * Search-by-name modal shared by three search types. Show stores the type in a static field and
 * loads a prefab, where Match uses its own prefab. On confirm, an empty name shows message 498;
 * otherwise the type picks a SocietyManager or MatchManager page request and the modal hides. On
 * one platform, enable and disable also signal leaving and re-entering the main UI.
 */
using UnityEngine;


public class SearchClanModal : BaseModal {
    public enum Type {
        Rank,
        Craft,
        Match
    }

    /// <summary>
    /// Static so that Show, which has no instance, can pass the type to whichever instance
    /// confirms.
    /// </summary>
    private static Type type = Type.Rank;

    public static void Show(Type t) {
        type = t;
        ModalMgr.Load(t == Type.Match? "SearchXiaoTeam" : "SearchClan");
    }

    public UIInput clanName;
    public UnityEngine.GameObject close;
    public UnityEngine.GameObject confirm;

    public override void Awake() {
        base.Awake() ;
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(confirm).onClick += OnConfirm;
    }

    public override void OnEnable() {
        base.OnEnable();

        if (ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe"))
            ((AndroidDelegate)(object)ThirdPartyDelegate.Instance).OnLeaveMainUI();
    }

    public override void OnDisable() {
        base.OnDisable();
        if (ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe"))
            ((AndroidDelegate)(object)ThirdPartyDelegate.Instance).OnStartMainUI();
    }

    private void OnClose(UnityEngine.GameObject go)
    {
        ModalMgr.Hide(this);
    }

    private void OnConfirm(UnityEngine.GameObject go) {
        // IsNullOrEmpty does not trim, so a name made only of spaces is still sent.
        if (string.IsNullOrEmpty(clanName.text)) {
            Callboard.Show(498);
        } else {
            switch (type) {
                case Type.Rank:{
                    SocietyManager.GetSocietyPage(clanName.text);
                    break;
                }
                case Type.Craft:{
                    SocietyManager.GetClanPageByName(clanName.text);
                    break;
                }
                case Type.Match:{
                    MatchManager.GetPageByName(clanName.text);
                    break;
                }
            }
            // Hides only after a request was sent; an empty name keeps the modal open.
            ModalMgr.Hide(this);
        }
    }
}
