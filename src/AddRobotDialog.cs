/*
 * A dialog offering four robot levels. Each level button passes its number (1 to 4) to
 * SelectAction and then hides the dialog, while the close button hides it without calling back.
 * SelectAction is cleared after a selection and again in OnDisable, so a caller has to subscribe
 * each time the dialog is loaded.
 */
using System;
using UnityEngine;

public class AddRobotDialog : Dialog
{
    public UIImageButton addLevel1;
    public UIImageButton addLevel2;
    public UIImageButton addLevel3;
    public UIImageButton addLevel4;
    public UIImageButton close;

    [HideInInspector]
    public Action<int> SelectAction;

    public override void Awake()
    {
        UIEventListener.Get(addLevel1.gameObject).onClick += OnAddLevel1;
        UIEventListener.Get(addLevel2.gameObject).onClick += OnAddLevel2;
        UIEventListener.Get(addLevel3.gameObject).onClick += OnAddLevel3;
        UIEventListener.Get(addLevel4.gameObject).onClick += OnAddLevel4;
        UIEventListener.Get(close.gameObject).onClick += OnClose;
    }

    public override void OnDisable()
    {
        base.OnDisable();

        SelectAction = null;
    }

    #region actions
    private void OnAddLevel1(GameObject sender)
    {
        Select(1);
    }

    private void OnAddLevel2(GameObject sender)
    {
        Select(2);
    }

    private void OnAddLevel3(GameObject sender)
    {
        Select(3);
    }

    private void OnAddLevel4(GameObject sender)
    {
        Select(4);
    }

    private void OnClose(GameObject sender)
    {
        DialogMgr.Hide(this);
    }

    /// <summary>
    /// Clearing SelectAction before Hide means a repeated click while the dialog hides finds null
    /// and does not call the caller twice.
    /// </summary>
    private void Select(int level)
    {
        if (SelectAction != null)
        {
            SelectAction(level);
        }

        SelectAction = null;

        DialogMgr.Hide(this);
    }
    #endregion
}
