/*
 * Game options panel with buttons to close, open the About dialog, quit, edit the control layout
 * or restore defaults. Restoring defaults deletes the saved layout, options and configs, then
 * refreshes the settings panels and the layout board.
 */
using UnityEngine;


public class GameOptionDialog : Dialog
{
    public GameObject close;
    public GameObject about;
    public GameObject quitGame;

    public GameObject modeReset;
    public GameObject modeCustom;

    public GameObject volumeObj;
    public GameObject sensitivityObj;
    public GameObject detailsObj;

    public UIDraggablePanel panel;

    public override void Awake()
    {
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(quitGame).onClick += OnQuit;
        UIEventListener.Get(modeReset).onClick += OnDefaultMode;
        UIEventListener.Get(modeCustom).onClick += OnCustomMode;
        UIEventListener.Get(about).onClick += OnAbout;
    }

    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this, false);
    }
    void OnAbout(GameObject go)
    {
        DialogMgr.Load("About", false);
    }

    void OnQuit(GameObject go)
    {
        Util.Quit();
    }

    void OnCustomMode(GameObject go)
    {
        ModalMgr.Load("Layout", false);
    }

    void OnDefaultMode(GameObject go)
    {
        LLayout.DeleteAll();
        GameOptions.DeleteAll();
        GlobalConfigs.DeleteConfigs();

        // Deactivating and then reactivating the three panels runs their disable and enable
        // handlers again, so anything they read on enable is reread after the reset.
        volumeObj.SetActive(false);
        sensitivityObj.SetActive(false);
        detailsObj.SetActive(false);

        volumeObj.SetActive(true);
        sensitivityObj.SetActive(true);
        detailsObj.SetActive(true);

        if (LayoutBoard.Instance != null)
        {
            LayoutBoard.Instance.LayoutAll();
        }
    }


    public override void OnEnable()
    {
        base.OnEnable();

        // Scrolls the panel back to its start each time the options open.
        panel.ResetPosition();
    }
}
