/*
 * Shows one of two death panels whenever the window becomes active: the PvE panel for a
 * non-observer in PvE mode, and the PvP panel otherwise. Rebirth and view-cycling requests are
 * passed on to the right panel. Instance points to the most recently awakened window and is
 * cleared on destroy.
 */
using UnityEngine;
using client;
using client.data;

public class BattleDeath : Window
{
    public PvPDeathPanel pvpPanel;
    public PvEDeathPanel pvePanel;
    public const int Reborn_Price_ID = 5;
    public static BattleDeath Instance { get; private set; }

    protected void OnEnable()
    {
        if (DataPool.IsPvEMode && !DataPool.IsObserver)
        {
            pvePanel.gameObject.SetActive(true);
            pvpPanel.gameObject.SetActive(false);
        }
        else
        {
            pvpPanel.gameObject.SetActive(true);
            pvePanel.gameObject.SetActive(false);
        }
    }

    public void Reborn()
    {
        // Nothing happens unless reliving is allowed. The panel is chosen by DataPool.IsPvEMode
        // alone, and that panel's own Reborn decides whether anything is spent.
        if (DataPool.HasRelive)
        {
            if (DataPool.IsPvEMode)
            {
                pvePanel.Reborn();
            }
            else
            {
                pvpPanel.Reborn();
            }
        }
    }

    public void View(bool forward)
    {
        // Goes to whichever panel is active. PvPDeathPanel refreshes its player list before
        // stepping, while PvEDeathPanel ignores the request.
        if (pvpPanel.gameObject.activeInHierarchy) pvpPanel.View(forward);
        else if (pvePanel.gameObject.activeInHierarchy) pvePanel.View(forward);
    }

    public override void Awake()
    {
        base.Awake();
        Instance = this;
    }

    public override void OnDestroy()
    {
        Instance = null;
    }
}
