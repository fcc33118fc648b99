/*
 * Tabbed window with five panels, one button each. Render hides the current panel, highlights the
 * chosen button and activates the chosen panel. Once the window is prepared, Render fades the
 * panel in and sends it OnShow when the fade ends, which is how MatchRankPanel and MatchTeamPanel
 * get their OnShow. panelType remembers the open tab so that RenderTask redraws it, and
 * WindowMgr.onWindowChanged resets it to Home. The team tab is refused with a message while
 * MatchManager.IsJoined is false.
 */
using UnityEngine;
using com.syvanex.society;
using System.Collections;
using System.Collections.Generic;

public class MatchWindow : Window
{
    public enum PanelType
    {
        Home,
        Team,
        Rank,
        Match,
        Hall,
    }

    public UIImageButton btnHome;
    public UIImageButton btnTeam;
    public UIImageButton btnRank;
    public UIImageButton btnMatch;
    public UIImageButton btnHall;
    public GameObject homePanel;
    public GameObject teamPanel;
    public GameObject rankPanel;
    public GameObject matchPanel;
    public GameObject hallPanel;

    private PanelType panelType;
    private UIImageButton selected;
    private GameObject curPanel;

    #region Mono methods

    public override void Awake()
    {
        base.Awake();
        btnHome.openSelect = btnTeam.openSelect = btnRank.openSelect = btnHall.openSelect = true;
        // btnMatch may be left unassigned, and then it is not wired.
        if(btnMatch != null)
        {
            btnMatch.openSelect = true;
            UIEventListener.Get(btnMatch.gameObject).onPress += this.OnMatch;
        }

        UIEventListener.Get(btnHome.gameObject).onPress += this.OnHome;       
        UIEventListener.Get(btnTeam.gameObject).onPress += this.OnTeam;
        UIEventListener.Get(btnRank.gameObject).onPress += this.OnRank;
        UIEventListener.Get(btnHall.gameObject).onPress += this.OnHall;
    }

    protected override IEnumerator RenderTask()
    {
        // checkType stays false here, so the stored tab is redrawn even though it already equals
        // panelType.
        Render(panelType, true);
        yield break;
    }

    public void OnEnable()
    {
        WindowMgr.onWindowChanged += OnWindowChanged;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // Passing true both releases the button highlight and hides the panel, so the next Render
        // starts with nothing selected.
        ClearSelected(true);
        WindowMgr.onWindowChanged -= OnWindowChanged;
    }

    #endregion

    #region Internal methods

    private void OnWindowChanged(Window w)
    {
        // Any window change resets the tab, so the next RenderTask opens Home.
        panelType = PanelType.Home;
    }

    public void GoHomePanel()
    {
        Render(PanelType.Home, true, true);
    }

    private void OnHome(GameObject go, bool press)
    {
        if (press)
        {
            Render(PanelType.Home, true, true);
        }
    }

    private void OnTeam(GameObject go, bool press)
    {
        if (press)
        {
            if (!MatchManager.IsJoined)
            {
                Callboard.Show(769);
                return;
            }
            Render(PanelType.Team, true, true);
        }
    }

    private void OnRank(GameObject go, bool press)
    {
        if (press)
        {
            Render(PanelType.Rank, true, true);
        }
    }

    private void OnMatch(GameObject go, bool press)
    {
        if(press)
        {
            Render(PanelType.Match, true, true);
        }
    }

    private void OnHall(GameObject go, bool press)
    {
        if (press)
        {
            Render(PanelType.Hall, true, true);
        }
    }

    private void ClearSelected(bool clearFocus)
    {
        // With clearFocus false the previous button keeps its highlight, but the current panel is
        // still hidden.
        if (clearFocus && selected != null)
        {
            selected.isSelected = selected.isPressed = false;
            selected = null;
        }

        if (curPanel != null)
        {
            curPanel.gameObject.SetActive(false);
            curPanel = null;
        }
    }

    public void Render(PanelType type, bool clearFocus = true, bool checkType = false)
    {
        // The button handlers pass checkType true, so pressing the open tab's button does nothing:
        // no hide, no fade and no OnShow.
        if (checkType && panelType == type)
        {
            return;
        }

        ClearSelected(clearFocus);
        
        panelType = type;

        switch (type)
        {
            case PanelType.Home:
                selected = btnHome;
                curPanel = homePanel;
                break;

            case PanelType.Team:
                selected = btnTeam;
                curPanel = teamPanel;
                break;

            case PanelType.Match:
                selected = btnMatch;
                curPanel = matchPanel;
                break;

            case PanelType.Rank:
                selected = btnRank;
                curPanel = rankPanel;
                break;

            case PanelType.Hall:
                selected = btnHall;
                curPanel = hallPanel;
                break;
        }

        selected.isSelected = selected.isPressed = true;
        SwitchPanel(curPanel, true);
    }

    private void SwitchPanel(GameObject go, bool easeIn)
    {
        go.SetActive(true);

        // Before the window is prepared, the panel is only activated, with no fade and no OnShow.
        if (!IsPrepared())
        {
            return;
        }

        if (easeIn)
        {
            // Fades alpha from 0 to 1 over 0.15 seconds and sends OnShow once the fade finishes.
            TweenAlpha tween = TweenAlpha.Begin(go, 0.15f, 0.0f, 1.0f);
            tween.onFinished += this.OnTweenerFinish;
        }
        else
        {
            // DontRequireReceiver lets panels without an OnShow method be shown without an error.
            go.SendMessage("OnShow", SendMessageOptions.DontRequireReceiver);
        }
    }

    private void OnTweenerFinish(UITweener tweener)
    {
        // Removing the handler stops it from piling up if the same tweener component is started
        // again by a later switch, which would otherwise send OnShow more than once.
        tweener.onFinished -= OnTweenerFinish;
        tweener.gameObject.SendMessage("OnShow", SendMessageOptions.DontRequireReceiver);
    }

    #endregion
}
