/*
 * Edits text in one of two modes, chosen by the static type before the modal is shown. Speaker
 * broadcasts a filtered message to the game server, if the player has enough gems; Noticer changes
 * the society notice. OnEnable resets the input, fills in defaultNotice when one is set, and shows
 * only the button for the current mode. Both modes filter the text and limit it to 50 characters.
 */
using com.syvanex.chat;
using com.syvanex.fight;
using com.syvanex.room;
using UnityEngine;

public class RichTextModal : BaseModal
{
    public enum Type
    {
        Speaker,
        Noticer
    }

    public UILabel title;
    public UIInput input;
    public GameObject doSpeaker;
    public GameObject confirm;
    public GameObject cancel;

    public UILabel price;
    public static Type type;

    /// <summary>
    /// Reads the price from its label and falls back to 10 when the text does not parse: "15" gives
    /// 15, "" gives 10.
    /// </summary>
    public int Price_LaBa { get { int p; return int.TryParse(price.text, out p) ? p : 10; } }

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(doSpeaker).onClick += OnSpeaker;
        UIEventListener.Get(confirm).onClick += OnConfirm;
        UIEventListener.Get(cancel).onClick += OnCancel;
        input.activeColor = Color.white;
    }

    public static string defaultNotice = string.Empty;
    public override void OnEnable()
    {
        base.OnEnable();
        input.text = string.Empty;
        if (type == Type.Speaker)
        {
            input.defaultText = TextPool.Get(456);
        }
        else if (type == Type.Noticer)
        {
            if (string.IsNullOrEmpty(defaultNotice))
            {
                input.defaultText = TextPool.Get(506);
            }
            else
            {
                input.text = defaultNotice;
            }
        }
        doSpeaker.gameObject.SetActive(Type.Speaker == type);
        confirm.gameObject.SetActive(Type.Noticer == type);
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

    void OnSpeaker(GameObject go)
    {
        // The gem check comes before filtering, so a low balance is reported even when the text is
        // empty.
        if (UserManager.GetGem() < Price_LaBa)
        {
            Callboard.Show(30);
            return;
        }
        string msg = Formatter.Filter(input.text);
        if (CheckContent(msg, 456, 50))
        {
            GsServer.Instance.Send(new com.syvanex.chat.CsBroadcastMessage(msg, 1));
            ModalMgr.Hide(this);
        }
    }

    void OnConfirm(GameObject go)
    {
        string notice = Formatter.Filter(input.text, false);
        if (!CheckContent(notice, 456, 50))
        {
            return;
        }
        // A notice change is requested only when the filtered text differs from the current
        // notice; the modal hides either way.
        if (!SocietyManager.SocietyInfo.notice.Equals(notice))
        {
            SocietyManager.ChangeNotice(notice);
        }
        ModalMgr.Hide(this);
    }

    void OnCancel(GameObject go)
    {
        ModalMgr.Hide(this);
    }

    /// <summary>
    /// Empty content shows the emptyid text; content longer than maxid characters shows a length
    /// hint with maxid, so 51 characters fails when maxid is 50.
    /// </summary>
    bool CheckContent(string content, int emptyid, int maxid)
    {
        if (string.IsNullOrEmpty(content))
        {
            Callboard.Show(emptyid);
            return false;
        }
        if (content.Length > maxid)
        {
            Callboard.Show(480, maxid);
            return false;
        }
        return true;
    }
}
