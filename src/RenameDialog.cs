/*
 * Collects a new player name of at most eight characters. RenameType decides whether it sends a
 * paid rename or a rename using a present. The dialog closes when the user-name-changed event
 * fires, not when the request is sent. On one platform it also notifies the Android delegate on
 * enable and disable.
 */
using UnityEngine;
using com.syvanex.user;

public class RenameDialog : Dialog {
    public enum Type
    {
        BUY, PRESENT        
    }

    const int MaxLength = 8;

    public GameObject confirm;
    public GameObject close;
    public GameObject dice;
    public UIInput input;

    public Type RenameType { get; set; }

    public int PresentId { get; set; }

    public override void Awake()
    {
        UIEventListener.Get(confirm).onClick += OnConfirm;
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(dice).onClick += OnDice;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // The prompt text doubles as an empty marker: submitting it unchanged is rejected like an
        // empty name.
        input.text = TextPool.Get(394);
        UserManager.UserNameChanged += OnNameChanged;
        // Paired with the matching call in OnDisable.
        if (ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe"))
        {
            ((AndroidDelegate)ThirdPartyDelegate.Instance).OnLeaveMainUI();
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();
        UserManager.UserNameChanged -= OnNameChanged;
        if (ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe"))
        {
            ((AndroidDelegate)ThirdPartyDelegate.Instance).OnStartMainUI();
        }
    }
	
	public void OnNameChanged()
	{
        DialogMgr.Hide(this);
	}

    void OnConfirm(GameObject go)
    {
        string name = input.text;
        if (string.IsNullOrEmpty(name) || name.Equals(TextPool.Get(394)))
        {
            Callboard.Show(395);
            return;
        }

        // Example: a nine-character name shows a notice and sends nothing.
        if (name.Length > MaxLength)
        {
            Callboard.Show(432);
            return;
        }

        switch (RenameType)
        {
            case Type.BUY:
                GsServer.Instance.Send(new CsChangeName(name));
                break;
            case Type.PRESENT:
                // PresentId has to be set before confirming in PRESENT mode.
                GsServer.Instance.Send(new CsChangeNameByPresent(name, PresentId));
                break;
            default:
                break;
        }
    }

    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this);
    }

    void OnDice(GameObject go)
    {
        // Replaces the input with a generated name, which still goes through the checks on
        // confirm.
        input.text = GameData.instance.GetRadName();
    }
}
