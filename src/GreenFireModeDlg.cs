/*
 * Guide dialog for choosing a fire mode: free sets GameOptions.FireMode to 0, fix sets it to 1,
 * and either choice hides the dialog and marks the guide task complete.
 */
using UnityEngine;

public class GreenFireModeDlg : Dialog 
{
    public GameObject  free;
    public GameObject fix;

    public override void Awake()
    {
        UIEventListener.Get(free).onClick += OnFree;
        UIEventListener.Get(fix).onClick += OnFix;
    }

    void OnFree(GameObject go)
    {
        GameOptions.FireMode = 0;
        DialogMgr.HideAndClear(this);
       
        AGreenGuider.TaskComplete();
    }

    void OnFix(GameObject go)
    {
        GameOptions.FireMode = 1;
        DialogMgr.HideAndClear(this);
        AGreenGuider.TaskComplete();
    }
}
