/*
 * Offers a quick start, either as a solo bot game at the level RobotLevelData.OpenID or as a quick
 * ranked join. OnEnable shows that level's info text, and OnDisable clears it.
 */
using UnityEngine;

public class QuickGameDialog : Dialog
{
    public UIImageButton close;
    public UIImageButton single;
    public UIImageButton ranking;
    public UILabel label;

    public override void Awake()
    {
        UIEventListener.Get(close.gameObject).onClick += OnClose;
        UIEventListener.Get(single.gameObject).onClick += OnSingle;
        UIEventListener.Get(ranking.gameObject).onClick += OnRanking;
    }

    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this);
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // OpenID is used as one-based here: an OpenID of 1 reads aiLevels[0].
        var level = RobotConfigs.Instance.aiLevels[RobotLevelData.OpenID - 1];
        label.text = level.info;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        label.text = string.Empty;
    }

    void OnSingle(GameObject go)
    {
        DialogMgr.Hide(this);
        // Both choices hide this dialog and clear the dialog queue before opening a window.
        DialogMgr.ClearQueue();
        RobotLevelData.SelectLevel(RobotLevelData.OpenID);
        WindowMgr.LoadWindow("BotRoomWindow");
    }
    void OnRanking(GameObject go)
    {
        DialogMgr.Hide(this);
        DialogMgr.ClearQueue();
        // When ranking is closed, the dialog is still hidden and the queue cleared, but nothing
        // else opens.
        if (FightManager.IsRankOpen())
        {
            RankManager.Create(0);
            QualifyingWindow win = WindowMgr.GetWindow("QualifyingWindow") as QualifyingWindow;
            // Set before Show, so the flag is in place when the window appears.
            win.isQuickJoin = true;
            WindowMgr.Show(win);
        }
    }
}
