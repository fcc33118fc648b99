/*
 * Modal that searches for a player by id or by name, and a non-empty id field takes priority over
 * the name. Show sets the static type, where Craft is the only value, and loads the SearchPerson
 * prefab. Disabling empties both fields and, on one platform, signals a return to the main UI,
 * with the matching leave signal sent on enable.
 */
using UnityEngine;


public class SearchPersonModal : BaseModal {
    public enum Type {
        Craft,
    }

    private static Type type = Type.Craft;

    public static void Show(Type t) {
        type = t;
        ModalMgr.Load("SearchPerson");
    }

    public UIInput Id;
    public UIInput Name;
    public UnityEngine.GameObject close;
    public UnityEngine.GameObject confirm;

    public override void Awake() {
        base.Awake() ;
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(confirm).onClick += OnConfirm;
    }

    private void OnClose(UnityEngine.GameObject go) {
        ModalMgr.Hide(this);
    }

    private void OnConfirm(UnityEngine.GameObject go) {
        // For example, id "12a" fails to parse and shows message 74 while the modal stays open;
        // "123" requests that role's page and hides the modal.
        if (!string.IsNullOrEmpty(Id.text)) {
            int roleid = 0;
            if (!int.TryParse(Id.text, out roleid))
            {
                Callboard.Show(74);
                return;
            }
            SocietyManager.GetRolePageByRoleId(roleid);
            ModalMgr.Hide(this);
        } else if (!string.IsNullOrEmpty(Name.text)) {
            SocietyManager.GetRolePageByName(Name.text);
            ModalMgr.Hide(this);
        } else {
            // Both fields empty shows message 498, the same message SearchClanModal uses.
            Callboard.Show(498);
        }
    }

    public override void OnDisable() {
        base.OnDisable();
        Id.text = string.Empty;
        Name.text = string.Empty;
        if (ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe"))
            ((AndroidDelegate)(object)ThirdPartyDelegate.Instance).OnStartMainUI();
    }

    public override void OnEnable() {
        base.OnEnable();
        if (ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe"))
            ((AndroidDelegate)(object)ThirdPartyDelegate.Instance).OnLeaveMainUI();
    }
}
