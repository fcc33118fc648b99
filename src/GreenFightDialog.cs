/*
 * First-battle offer for new players. Both buttons report an analytics event and send
 * CsFreshmanResult to the server, with 1 for start and 0 for skip.
 */
using UnityEngine;
using com.syvanex.user;
using System.Collections.Generic;

public class GreenFightDialog : Dialog
{

    public GameObject skipBtn;
    public GameObject start;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(skipBtn).onClick += this.onSkip;
        UIEventListener.Get(start).onClick += this.onStart;
    }

    /// <summary>
    /// Start does not hide the dialog itself. It dispatches the GreenMode event, then reports the
    /// choice to the server.
    /// </summary>
    private void onStart(GameObject sender)
    {
        string label = "startGreenFight";
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("val", "1");
        TalkingDataGA.OnEvent(label, param);

        EventManager.Dispatch(OfflineEvents.GreenMode, null);
        GsServer.Instance.Send(new CsFreshmanResult(1));
    }

    private void onSkip(GameObject sender)
    {
        string label = "skipGreenFight";
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("val", "1");
        TalkingDataGA.OnEvent(label, param);

        // Skipping still runs the welcome wizard if the welcome mode is not finished, so the guide
        // is not lost.
        if (!UserManager.IsWelcomModeFinished)
        {
            GreenHandWizzard.instance.Trigger();
        }
        DialogMgr.Hide(this);
        GsServer.Instance.Send(new CsFreshmanResult(0));
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // Sound 9001 plays every time the dialog is shown.
        AudioTools.PlayAudio(9001, false, false);
    }
}
