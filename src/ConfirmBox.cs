/*
 * Generic message box that shows either one OK button or a Yes/No pair, with an optional close
 * button. The public Show overloads fill in default concept ids (118 for OK, 118 and 119 for Yes
 * and No) and route to one private Show that sets the texts and button visibility. Because Show
 * clears Done, the caller assigns Done after calling Show; any button click hides the box and
 * reports the pressed button once.
 */
using UnityEngine;

using System;

public class ConfirmBox : BaseModal
{
    public enum Style
    {
        OK = 1,
        Yes = 2,
        No = 3,
    }

    public enum Type
    {
        OK,
        YesNo,
    }

    public GameObject close;

    public GameObject ok;

    public GameObject yes;

    public GameObject no;

    public UILabel title;

    public UILabel content;

    public UILabel okLabel;

    public UILabel yesLabel;

    public UILabel noLabel;

    public Action<Style> Done;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(ok).onClick += OnDone;
        UIEventListener.Get(yes).onClick += OnDone;
        UIEventListener.Get(no).onClick += OnDone;
        // The close button also goes to OnDone, but it matches none of the three buttons, so Done
        // is cleared without being called.
        UIEventListener.Get(close).onClick += OnDone;
        close.SetActive(false);
    }

    public void Show(string text, string theme, Type type)
    {
        Show(text, theme, type,118,118,119);
    }

    public void Show(string text, string theme, int yesid, int noid, bool showClose = false)
    {
        Show(text, theme, Type.YesNo, 118, yesid, noid, showClose);
    }

    /// <summary>
    /// Shows a single OK button labelled with the okid concept.
    /// </summary>
    public void Show(string text, string theme, int okid, bool showClose = false)
    {
        Show(text, theme, Type.OK, okid, 118, 119, showClose);
    }

    private void Show(string text, string theme, Type type, int okid, int yesid, int noid, bool showClose = false)
    {
        content.text = text;
        // A null or empty theme falls back to concept 34 as the title.
        title.text = string.IsNullOrEmpty(theme) ? TextPool.GetConcept(34) : theme;
        ok.SetActive(type == Type.OK);
        yes.SetActive(type == Type.YesNo);
        no.SetActive(type == Type.YesNo);
        close.SetActive(showClose);
        // Drops any callback left over from an earlier showing.
        Done = null;
        okLabel.text = TextPool.GetConcept(okid);
        yesLabel.text = TextPool.GetConcept(yesid);
        noLabel.text = TextPool.GetConcept(noid);
    }

    void OnDone(GameObject go)
    {
        ModalMgr.Hide(this);
        if (Done != null)
        {
            if (go == ok)
                Done(Style.OK);
            else if (go == yes)
                Done(Style.Yes);
            else if (go == no)
                Done(Style.No);
            Done = null;
        }
    }

    void OnClose(GameObject go)
    {
        ModalMgr.Hide(this);
    }
}
