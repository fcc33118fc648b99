/*
 * One text-input modal is reused for several purposes. One of the Set methods must run before it
 * is shown, to choose the mode, title, hint and any target ids; OnConfirm then validates and acts
 * by that mode. Report logs an analytics event and sends a report, Title renames the current room,
 * Key sets its password, Password joins a room or a friend's room, WatchRoom spectates with a
 * password, and Input only hands the text on. If a check fails the modal stays open; on success
 * the Confirm callback fires once and the modal hides.
 */
using UnityEngine;
using System.Collections.Generic;
using com.syvanex.chat;
using com.syvanex.fight;
using com.syvanex.room;
using System;

public class InputModal : BaseModal
{
    /// <summary>
    /// Target ids start at -1, which the Password branch treats as not set.
    /// </summary>
    private int roleid = -1;
    private string rolename = string.Empty;

    private int roomid = -1;
    private int friendid = -1;
    private Type type;
    public GameObject confirm;
    public GameObject cancel;

    public UIInput input;
    public UILabel title;

    /// <summary>
    /// Optional one-shot callback that gets the raw input text after a successful confirm; it is
    /// cleared after use and whenever the modal is disabled.
    /// </summary>
    public Action<string> Confirm;

    public enum Type
    {
        Report,
        Title,
        Key,
        Password,
        WatchRoom,
        Input,
    }

    public void SetCriminal(int rid, string rname)
    {
        roleid = rid;
        rolename = rname;

        type = Type.Report;
        title.text = TextPool.Get(466);
        input.defaultText = TextPool.Get(467); ;
        input.text = string.Empty;
    }

    /// <summary>
    /// frid defaults to -1; a real friend id takes priority over the room id on confirm.
    /// </summary>
    public void SetPassword(int rmid, int frid = -1)
    {
        roomid = rmid;
        friendid = frid;

        type = Type.Password;
        title.text = TextPool.Get(465);
        input.defaultText = TextPool.Get(464);
        input.text = string.Empty;
    }

    public void SetKey()
    {
        type = Type.Key;
        title.text = TextPool.Get(465);
        input.defaultText = TextPool.Get(464);
        input.text = string.Empty;
    }

    public void SetTitle()
    {
        type = Type.Title;
        title.text = TextPool.Get(510);
        input.defaultText = TextPool.Get(511);
        input.text = string.Empty;
    }

    public void SetWatchRoom(int id)
    {
        roomid = id;
        type = Type.WatchRoom;
        title.text = TextPool.Get(465);
        input.defaultText = TextPool.Get(464);
        input.text = string.Empty;
    }

    public void SetInput(string ttl, string tip)
    {
        type = Type.Input;
        title.text = ttl;
        input.defaultText = tip;
        input.text = string.Empty;
    }

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(confirm).onClick += OnConfirm;
        UIEventListener.Get(cancel).onClick += OnCancel;
    }

    void OnConfirm(GameObject go)
    {
        string content = input.text;
        switch (type)
        {
            case Type.Report:
                if (string.IsNullOrEmpty(content))
                {
                    Callboard.Show(TextPool.Get(466));
                    return;
                }
                string eventName = "report";
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("roleid", UserManager.GetUserId().ToString());
                param.Add("criminal", roleid.ToString());
                param.Add("content", content);
                TalkingDataGA.OnEvent(eventName, param);

                GsServer.Instance.Send(new CsReport(0, roleid, content, CurrentRoom.instance.id));
                Callboard.Show(362, rolename);
                break;
            case Type.Title:
                if (!CheckTitle(content))
                {
                    return;
                }
                // CheckTitle trims only for its own check, so the untrimmed text is what gets
                // sent.
                FightManager.ChangeTitle(CurrentRoom.instance.id, content);
                break;
            case Type.Key:
                if (!CheckPassword(content))
                {
                    return;
                }
                FightManager.EncryptRoom(CurrentRoom.instance.id, content);
                break;
            case Type.Password:
                if (!CheckPassword(content))
                {
                    return;
                }
                // A join is attempted only while some window is current; if none is, the modal
                // still runs the callback and closes.
                Window win = WindowMgr.current;
                if (win != null)
                {
                    if (friendid != -1)
                    {
                        FightManager.JoinFriendRoomPassword(friendid, content);
                    }
                    else if (roomid != -1)
                    {
                        FightManager.JoinRoomPassword(roomid, content);
                    }
                }
                break;
            case Type.WatchRoom:
                if (!CheckPassword(content))
                {
                    return;
                }
                FightManager.WatchRoom(roomid, content);
                break;
        }
        // Reached by every mode that passes its check, including Input, which has no case of its
        // own.
        if (Confirm != null)
        {
            Confirm(input.text);
            Confirm = null;
        }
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
        // Clearing the callback here means a cancel, or any other way of closing, never invokes
        // it.
        Confirm = null;
    }

    /// <summary>
    /// Accepts one to four characters that int.TryParse accepts, with no surrounding whitespace:
    /// "0042" passes, "12345" fails on length, " 12" fails the trim test, and "-1" passes. A hint
    /// is shown on failure.
    /// </summary>
    public static bool CheckPassword(string src)
    {
        int password;
        if (src.Length == 0
            || src.Length > 4
            || src.Length != src.Trim().Length
            || !int.TryParse(src, out password))
        {
            Callboard.Show(464);
            return false;
        }
        return true;
    }

    /// <summary>
    /// Checks the trimmed text for 1 to 10 characters, so input made only of whitespace fails; the
    /// caller's string is not changed.
    /// </summary>
    public static bool CheckTitle(string src)
    {
        src = src.Trim();
        if (src.Length == 0 || src.Length > 10)
        {
            Callboard.Show(511);
            return false;
        }
        return true;
    }
}
