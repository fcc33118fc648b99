/*
 * Hides the dialog, quits, or opens the "Layout" modal. Restoring defaults deletes the stored
 * layout, option and config data and then reactivates the button and slider groups.
 */
using UnityEngine;

public class OptionsDialog : Dialog
{
    public GameObject close;
    public GameObject quitGame;
    public GameObject modeReset;
    public GameObject modeCustom;
    public GameObject buttonGroup;
    public GameObject sliderGroup;

    public override void Awake()
    {
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(quitGame).onClick += OnQuit;
        UIEventListener.Get(modeReset).onClick += OnDefaultMode;
        UIEventListener.Get(modeCustom).onClick += OnCustomMode;
    }

    private void onVideo(GameObject go)
    {
    }

    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this);
    }

    void OnQuit(GameObject go)
    {
        Util.Quit();
    }

    void OnCustomMode(GameObject go)
    {
        ModalMgr.Load("Layout",false);
    }

    void OnDefaultMode(GameObject go)
    {
        LLayout.DeleteAll();
        GameOptions.DeleteAll();
        GlobalConfigs.DeleteConfigs();

        // Turning the groups off and on again makes Unity run OnDisable and OnEnable on their
        // components after the stored data is deleted; the layout board, when one exists, then
        // lays out everything again.
        buttonGroup.SetActive(false);
        sliderGroup.SetActive(false);

        buttonGroup.SetActive(true);
        sliderGroup.SetActive(true);

        if(LayoutBoard.Instance != null)
        {
	    	LayoutBoard.Instance.LayoutAll();
        }
    }
}
