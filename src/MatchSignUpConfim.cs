/*
 * Closable dialog that sets its text from TextPool once in Awake and hides itself when confirm is
 * clicked.
 */
using UnityEngine;

public class MatchSignUpConfim : CloseDialog
{
    public GameObject confirm;
    public UILabel content;

    public override void Awake()
    {
        base.Awake();
        content.text = TextPool.Get(30017);
        UIEventListener.Get(confirm).onClick += this.OnConfirm;
    }

    private void OnConfirm(GameObject go)
    {
        DialogMgr.Hide(this, false);
    }
}
