/*
 * Hosts four clan tab panels in one window and shows one at a time, keeping the matching tab
 * button pressed. A button click goes through SelectClanPanel, which asks for clan membership
 * first on the Detail and Member tabs, and then calls Render. Render records the tab in the static
 * panelType and calls SwitchPanel. SwitchPanel activates the chosen panel, refreshes the buttons
 * and, once the window is prepared, fades the panel in and sends it OnShow. Because panelType is
 * static, the last tab survives between openings until a window change sets it back to Detail.
 */
using System.Collections;

using UnityEngine;


public class ClanWindow : Window {

    public enum PanelType {
        Detail,
        Member,
        Rank,
        Craft
    }

    /// <summary>
    /// Static, so it is shared by every instance and kept while the window is closed; RenderTask
    /// reads it to reopen on the last tab.
    /// </summary>
    public static PanelType panelType = PanelType.Detail;

    public ClanDetails details;

    public ClanMembers members;

    public ClanRanks ranks;

    public ClanCrafts crafts;

    public GameObject btnDetail;
    public GameObject btnMember;
    public GameObject btnRank;
    public GameObject btnCraft;

    #region AWAKE

    public override void Awake()
    {
        base.Awake();

        UIEventListener.Get(btnDetail).onClick += OnDetail;
        UIEventListener.Get(btnMember).onClick += OnMember;
        UIEventListener.Get(btnRank).onClick += OnRank;
        UIEventListener.Get(btnCraft).onClick += OnCraft;

        // Hides all panels at startup so that none shows before the first render picks one.
        OnReset();
    }

    #endregion

    #region ENABLE / DISABLE

    public void OnEnable() {
        // Subscribed only while enabled; OnDisable removes the handler so the hidden window does
        // not react.
        WindowMgr.onWindowChanged += OnWindowChanged;
    }

    public override void OnDisable() {
        base.OnDisable();
        WindowMgr.onWindowChanged -= OnWindowChanged;
    }

    #endregion

    /// <summary>
    /// Any window switch clears every panel and rewinds the remembered tab, so the next opening
    /// starts on Detail.
    /// </summary>
    void OnWindowChanged(Window w) {
        OnReset();
        panelType = PanelType.Detail;
    }

    void OnReset() {
        details.OnReset();
        members.OnReset();
        ranks.OnReset();
        crafts.OnReset();

        details.gameObject.SetActive(false);
        members.gameObject.SetActive(false);
        ranks.gameObject.SetActive(false);
        crafts.gameObject.SetActive(false);
    }

    protected override IEnumerator RenderTask() {

        // With no clan info only the Rank tab can be shown; for example, panelType Member with
        // SocietyInfo null renders Rank.
        if (SocietyManager.SocietyInfo == null && panelType != PanelType.Rank) {//公会无信息，默认到列表界面
            panelType = PanelType.Rank;
        }

        Render(panelType);
        yield break;
    }

    public void Render(PanelType tabIndex) {
        // Stored before switching because FocusButtons, called from SwitchPanel, presses the
        // button that matches this value.
        panelType = tabIndex;
        switch (tabIndex) {
            case PanelType.Detail:
                SwitchPanel(details.gameObject, true);
                break;
            case PanelType.Member:
                SwitchPanel(members.gameObject, true);
                break;
            case PanelType.Rank:
                SwitchPanel(ranks.gameObject, true);
                break;
            case PanelType.Craft:
                SwitchPanel(crafts.gameObject, true);
                break;
        }
    }

    void SwitchPanel(GameObject go, bool easeIn) {
        // Comparing each panel with go turns on the one passed in and turns the other three off.
        details.gameObject.SetActive(details.gameObject == go);
        members.gameObject.SetActive(members.gameObject == go);
        ranks.gameObject.SetActive(ranks.gameObject == go);
        crafts.gameObject.SetActive(crafts.gameObject == go);

        FocusButtons();

        // If the window is not prepared yet, the panel is only toggled and gets no fade or OnShow.
        if (!IsPrepared()) return;

        if (easeIn) {
            var tween = TweenAlpha.Begin(go, 0.15f, 0f, 1f);
            // OnShow reaches the panel only after the 0.15 s fade from alpha 0 to 1 finishes.
            tween.onFinished += OnTweenerFinish;
        } else {
            go.SendMessage("OnShow", SendMessageOptions.DontRequireReceiver);
        }
    }

    void FocusButtons() {
        btnDetail.GetComponent<UIImageButton>().isPressed = panelType == PanelType.Detail;
        btnMember.GetComponent<UIImageButton>().isPressed = panelType == PanelType.Member;
        btnRank.GetComponent<UIImageButton>().isPressed = panelType == PanelType.Rank;
        btnCraft.GetComponent<UIImageButton>().isPressed = panelType == PanelType.Craft;
    }

    void OnTweenerFinish(UITweener tweener) {
        // Unhooks itself so the handler runs once per fade, even if the same tween component is
        // started again.
        tweener.onFinished -= OnTweenerFinish;
        tweener.gameObject.SendMessage("OnShow", SendMessageOptions.DontRequireReceiver);
    }

    void OnDetail(GameObject go) { SelectClanPanel(PanelType.Detail,true);}
    void OnMember(GameObject go) { SelectClanPanel(PanelType.Member,true);}
    void OnRank(GameObject go) { SelectClanPanel(PanelType.Rank,false);}
    void OnCraft(GameObject go) { SelectClanPanel(PanelType.Craft,false);}

    void SelectClanPanel(PanelType type,bool check)
    {
        // Membership is checked only when check is true (Detail and Member); choosing the tab
        // already shown does nothing.
        if (!check || (check && CheckClanJoin()))
            if (type != panelType)
                Render(type);
    }

    bool CheckClanJoin()
    {
        if (SocietyManager.HasJoin()) return true;
        // Restores the pressed state to the current tab, undoing the press on the refused button,
        // before message 459 appears.
        FocusButtons();
        Callboard.Show(459);
        return false;
    }
}
