/*
 * Collects a team name plus two contact fields in a dialog. Create hides the dialog only when the
 * name passes both checks, and disabling the dialog empties all three labels so it reopens blank.
 */
using UnityEngine;

public class CreateMatchTeam : Dialog {

    public UILabel inputName;
    public UILabel inputQQ;
    public UILabel inputTel;
    public GameObject close;
    public GameObject create;

    public override void Awake() {
        base.Awake();

        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(create).onClick += OnCreate;
    }

    private void OnClose(GameObject go) {
        DialogMgr.Hide(this);
    }

    private void OnCreate(GameObject go) {
        if (string.IsNullOrEmpty(inputName.text)) {
            return;
        }
        
        // A 9-character name stops here, while exactly 8 passes and closes the dialog.
        if (inputName.text.Length > 8) {
            return;
        }

        OnClose(null);
    }

    public override void OnDisable() {
        base.OnDisable();

        inputTel.text = string.Empty;
        inputQQ.text = string.Empty;
        inputName.text = string.Empty;
    }

    public void Render() {
        
    }
}
