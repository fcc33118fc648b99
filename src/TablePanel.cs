/*
 * Shared base for the PVE and PVP tables. It wires the title click and subscribes the abstract
 * onRoomMessage to team messages while the panel is enabled. It shows either the observer panel or
 * the operation panel, and Render fills the title, the map preview and the operation panel.
 */
using UnityEngine;

public abstract class TablePanel : TableBasePanel
{
    public GameObject titleBtn;
    public UILabel titleLabel;
    public LevelPreview preview;
    public OperPanel operPanel;
    public ObservePanel obPanel;

    protected abstract void onRoomMessage(int roleid, string content);

    protected override void Awake()
    {
        UIEventListener.Get(titleBtn.gameObject).onClick += OnTitle;
    }

    protected override void OnEnable()
    {
        FightManager.onTeamMessage += onRoomMessage;
        // Observer state is read once per enabling; Render also skips operPanel for observers.
        if (CurrentRoom.instance.isObserver)
        {
            operPanel.gameObject.SetActive(false);
            obPanel.gameObject.SetActive(true);
        }
        else
        {
            obPanel.gameObject.SetActive(false);
            operPanel.gameObject.SetActive(true);
        }
    }

    protected override void OnDisable()
    {
        FightManager.onTeamMessage -= onRoomMessage;
    }

    void OnTitle(GameObject go)
    {
        // Only the room owner gets the input modal to change the title; other users' clicks are
        // ignored.
        if (CurrentRoom.instance.IsOwner)
        {
            var modal = (InputModal)ModalMgr.Load("Input");
            modal.SetTitle();
        }
    }

    public override void Render()
    {
        titleLabel.text = CurrentRoom.instance.Title;

        // 地图
        preview.SetMapId(CurrentRoom.instance.mapid);

        // 底部按钮
        if (!CurrentRoom.instance.isObserver)
        {
            operPanel.Render();
        }
    }
}
