/*
 * Keeps at most one active form from those found under this object, looked up by GameObject name.
 * Load switches off the previous form, shows or hides the main UI for full-screen forms, and fades
 * the new form in over 0.3 seconds, calling the form's own TriggerShow when the fade ends. Hide
 * fades the active form out and clears it at once, and the object is switched off when its fade
 * ends. All state is static and shared, so Awake must have run before Load finds any form.
 */
using System;
using System.Collections.Generic;

public class FormMgr : UnityEngine.MonoBehaviour {
    private static readonly Dictionary<string, FForm> s_FormMap = new Dictionary<string, FForm>();

    private static FForm s_ActiveForm;

    public static event Action<bool> FormShow;

    public static bool Blocking { get; set; }

    public static FForm Current
    {
        get { return s_ActiveForm; }
    }

    public void Awake() {
        Blocking = false;
        // Passing true includes inactive children. Forms with the same name overwrite each other,
        // so the last one found wins.
        FForm[] formLst = gameObject.GetComponentsInChildren<FForm>(true);
        foreach (FForm form in formLst) {
            s_FormMap[form.name] = form;
        }
    }

    public static FForm CurrentForm
    {
        get { return s_ActiveForm; }
    }

    public static FForm Load(string formName) {
        if (Blocking) {
            return null;
        }
        // Loading the form that is already active returns it unchanged, with no new fade or
        // FormShow event.
        if (s_ActiveForm != null && s_ActiveForm.name.Equals(formName)) {
            return s_ActiveForm;
        }
        FForm form;
        if (!s_FormMap.TryGetValue(formName, out form) || form == null) {
            return null;
        }

        if (form.fullScreen) {
            MainUI.mainUI.gameObject.SetActive(false);
            MainUI.mainUI.ShowTooBar(false);
        }

        if (s_ActiveForm != null) {
            // The main UI is restored only when going from a full-screen form to a windowed one;
            // between two full-screen forms it stays hidden.
            if (s_ActiveForm.fullScreen && !form.fullScreen) {
                MainUI.mainUI.gameObject.SetActive(true);
                MainUI.mainUI.ShowTooBar(true);
            }
            s_ActiveForm.gameObject.SetActive(false);
        }

        s_ActiveForm = form;

        UnityEngine.GameObject formObj = s_ActiveForm.gameObject;
        formObj.SetActive(true);

        if (FormShow != null) {
            FormShow(true);
        }

        if (ChatContainer.instance != null) {
            ChatContainer.instance.ForceHide();
        }
        TweenAlpha showTween = TweenAlpha.Begin(formObj, 0.3f, 0f, 1f);
        showTween.onFinished += TriggerShow;
        return form;
    }

    private static void TriggerShow(UITweener tweener) {
        tweener.onFinished -= TriggerShow;
        // The form may have been hidden or replaced during the 0.3 second fade, so the show
        // callback runs only if it is still the active, visible form.
        if (s_ActiveForm != null && s_ActiveForm.gameObject.activeInHierarchy) {
            s_ActiveForm.TriggerShow();
        }
    }

    /// <summary>
    /// The form is deactivated when the fade-out ends. The form that faded out is the one switched
    /// off, even if another form became active in the meantime.
    /// </summary>
    private static void TriggerHide(UITweener tweener) {
        tweener.onFinished -= TriggerHide;
        UnityEngine.GameObject formObj = tweener.gameObject;
        // When the faded form was loaded again before the fade finished, it is left on.
        if (s_ActiveForm != null && s_ActiveForm.gameObject == formObj) {
            return;
        }
        if (formObj.activeInHierarchy) {
            formObj.SetActive(false);
        }
    }

    public static void Hide(FForm form) {
        // && binds tighter than ||, so this returns when a non-null form is not the active one or
        // when nothing is active. A null form with an active form hides the active one, which is
        // how HideAll works.
        if (form != null && s_ActiveForm != form || s_ActiveForm == null) {
            return;
        }

        UnityEngine.GameObject formObj = s_ActiveForm.gameObject;
        TweenAlpha hideTween = TweenAlpha.Begin(formObj, 0.3f, 1f, 0f);
        hideTween.onFinished += TriggerHide;

        if (s_ActiveForm.fullScreen) {
            MainUI.mainUI.gameObject.SetActive(true);
            MainUI.mainUI.ShowTooBar(true);
        }
        // Cleared before the fade ends, so IsEmpty is true and Load can show another form right
        // away.
        s_ActiveForm = null;
    }

    public static void Hide(string formName) {
        FForm form;
        if (s_FormMap.TryGetValue(formName, out form)) {
            Hide(form);
        }
    }

    public static void HideAll() {
        Hide(s_ActiveForm);
    }

    public static bool IsEmpty
    {
        get { return s_ActiveForm == null; }
    }

    private static void OnHide(UnityEngine.GameObject formObj) {
        FormAnimation.OnHide -= OnHide;
        NGUITools.SetActive(formObj.gameObject, false);
    }
}
