/*
 * Asks the player to confirm leaving a fight. The texts differ for observers, and the aggressive
 * fight type adds an extra line. Confirm disables itself, hides the game options and calls the
 * shared quit callback if one is set; cancel only hides the dialog.
 */
using UnityEngine;
using System.Text;
using com.syvanex.fight;

public class QuitWarning : Dialog
{
    public UIButton confirm;
    public UIButton cancel;
    public UILabel content;
    public UILabel title;

    public override void Awake()
    {
        // Falls back to child objects named "Title" and "Content" when the references are not set.
        // A missing Content child leaves content null, and the text updates below then skip it.
        if (title == null)
            title = transform.FindChild("Title").GetComponent<UILabel>();
        UIEventListener.Get(confirm.gameObject).onClick += OnConfirm;
        UIEventListener.Get(cancel.gameObject).onClick += OnCancel;
        if (content == null)
        {
            Transform ct = transform.FindChild("Content");
            if (ct != null)
                content = ct.GetComponent<UILabel>();
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // Re-enabled on each showing because OnConfirm disables it, so one showing accepts only
        // one confirm.
        confirm.isEnabled = true;
        bool isWatching = client.DataPool.IsObserver;
        if (content != null)
        {
            if (isWatching)
                content.text = TextPool.Get(541);
            else
            {
                StringBuilder sb = new StringBuilder(TextPool.Get(540));
				if (BattleManager.Type == FightType.Aggressive)
				{
					sb.Append("\n").Append(TextPool.Get(3003));
				}
                content.text = sb.ToString();
            }
        }
        if (title != null)
        {
            if (isWatching)
                title.text = TextPool.GetConcept(34);
            else
                title.text = TextPool.Get(3004);
        }

    }

    void OnConfirm(GameObject go)
    {
        // Confirm does not hide this dialog itself.
        confirm.isEnabled = false;
        GameOption.Instance.Hide();
        if (GameUIFacade.onQuit != null)
            GameUIFacade.onQuit();
    }

    void OnCancel(GameObject go)
    {
        DialogMgr.Hide(this);
    }
}
