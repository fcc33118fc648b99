/*
 * Hides through the close button or quits the application through Util.Quit.
 */
using UnityEngine;

public class OptionDialog : Dialog
{

    public GameObject close;
    public GameObject quitGame;
    public override void Awake()
    {
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(quitGame).onClick += OnQuit;
    }


    void OnClose(GameObject go)
    {
        DialogMgr.Hide(this);
    }

    void OnQuit(GameObject go)
    {
        Util.Quit();
    }
}
