/*
 * Window that shows one of its named sub-panels at a time. ShowSubPanel hides the current panel
 * and activates the matching one with a half-second alpha fade-in. It sends that panel OnShow when
 * the fade finishes. Rendering the window sends OnShow again to the remembered panel. Disabling
 * hides the panel and forgets its name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SubPanelWindow : Window
{
    public GameObject[] subPanels;
    protected GameObject currentPanel;
    protected string lastPannelName;

    public override void OnDisable()
    {
        base.OnDisable();
        if (currentPanel != null)
        {
            currentPanel.SetActive(false);
            currentPanel = null;
            lastPannelName = null;
        }
    }

    public void ShowSubPanel(string panelName)
    {
        // The name is stored even when no panel matches, so a later render can still look it up.
        lastPannelName = panelName;

        if (currentPanel != null)
        {
            if (currentPanel.name.Equals(panelName))
            {
                return;
            }
            currentPanel.SetActive(false);
            currentPanel = null;
        }
        foreach (GameObject panel in subPanels)
        {
            if (panel.name.Equals(panelName))
            {
                currentPanel = panel;
                var t = TweenAlpha.Begin(currentPanel.gameObject, 0.5f, 0, 1);
                t.onFinished += triggerShow;
                currentPanel.SetActive(true);
                OnCurrentPanelChanged();
                return;
            }
        }
    }

    protected virtual void OnCurrentPanelChanged()
    {
    }

    protected override System.Collections.IEnumerator RenderTask()
    {
        // If several panels share the name, the last match becomes current.
        if (lastPannelName != null)
        {
            foreach (GameObject panel in subPanels)
            {
                if (panel.name.Equals(lastPannelName))
                    currentPanel = panel;
            }
        }
        triggerShow();
        yield break;
    }

    private void triggerShow(UITweener tweener = null)
    {
        if (currentPanel != null)
            currentPanel.SendMessage("OnShow", SendMessageOptions.DontRequireReceiver);
    }
}
