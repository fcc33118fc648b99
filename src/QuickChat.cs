/*
 * Offers preset chat lines and passes the chosen text to onSelected before hiding. OnEnable fills
 * the labels from the owner list or the participant list, depending on whether the player owns the
 * current room, and routes background clicks to closing. OnDisable undoes both and drops the
 * callback.
 */
using UnityEngine;
using System;

public class QuickChat : Dialog
{
    public GameObject[] btns;
    public UILabel[] contents;

    public Action<string> onSelected;

    public override void Awake()
    {
        base.Awake();
        foreach (var b in btns)
        {
            UIEventListener.Get(b).onClick += OnMessage;
        }
    }
    void OnMessage(GameObject sender)
    {
        // Buttons and labels are matched by index, so contents needs at least as many entries as
        // btns.
        for (int i = 0; i < btns.Length; i++)
        {
            if (btns[i] == sender)
            {
                if (onSelected != null)
                    onSelected(contents[i].text);
            }
        }
        DialogMgr.Hide(this);
    }
    public override void OnEnable()
    {
        base.OnEnable();
        UIDimmer.instance.backgroundClickedDelegate = OnClose;
        string[] words = CurrentRoom.instance.isOwner(UserManager.GetUserId()) ? ownerWords : actorWords;
        // Stops at the shorter of the two arrays; labels past the end of the word list keep their
        // old text.
        for (int i = 0; i < contents.Length && i < words.Length; i++)
        {
            contents[i].text = words[i];
        }
    }
    void OnClose()
    {
        DialogMgr.Hide(this);
    }
    public override void OnDisable()
    {
        base.OnDisable();
        UIDimmer.instance.backgroundClickedDelegate = null;
        onSelected = null;
    }
    public string[] ownerWords = new string[]
    {
        "请大家都准备一下！",
        "请等一下我，谢谢！",
        "大家匀一匀撒！",
        "血战到底进来吧！",
        "钓鱼岛是中国的！"
    };
    public string[] actorWords = new string[]
    {
        "请开始游戏！",
        "请把不准备的人踢掉？",
        "请等一下我, 谢谢！",
        "房主换张地图吧！",
        "钓鱼岛是中国的！"
    };
}
