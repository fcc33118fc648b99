/*
 * Tab bar for the ranking window: each tab opens the sub-panel named after the button plus
 * "Panel". The selected tab is remembered across enables, and TotalKill is the default. A tab
 * effect plays on release and is hidden while dimmers or forms are up.
 */
using UnityEngine;
using com.syvanex.data;

public class RankingToolbar : IToolbar {
    public RankingWindow rankingWindow;
    public TabEffectHolder effectHolder;
    public override void OnAction(GameObject sender) {
        rankingWindow.ShowSubPanel(sender.name + "Panel");
    }

    public void OnEnable() {
        if (lastSelected != null) {
            rankingWindow.ShowSubPanel(lastSelected.gameObject.name + "Panel");
            SetSelectedState(lastSelected, true);
        }else {
            lastSelected = GetButton("TotalKill");
            SetSelectedState(lastSelected, true);
            rankingWindow.ShowSubPanel("TotalKillPanel");
        }
        BaseDimmer.dimmerShow += OnDimmerShow;
    }

    public void OnDisable() {
        effectHolder.Active(false);
        BaseDimmer.dimmerShow -= OnDimmerShow;
    }

    public override void OnPressed(GameObject sender) {
        UIImageButton button = sender.GetComponent<UIImageButton>();
        // On press down, the press is undone and ignored while a window animation plays. A held
        // press on the tab that is already selected changes nothing. Otherwise the highlight moves
        // to the pressed button.
        if (button.isPressed) {
            if (WindowMgr.isAnimationPlaying) {
                SetSelectedState(button, false);
                return;
            }
            if (lastSelected == sender && button.holdPressed)
                return;
            if (lastSelected != null)
                SetSelectedState(lastSelected, false);
            lastSelected = button;
        } else {
            effectHolder.Play(sender);
            SetSelectedState(lastSelected, true);
            OnAction(sender);
        }
    }

    void OnDimmerShow(bool isShow) {
        // Only hides the effect, whether the dimmer is appearing or another dimmer or form is
        // still open. Nothing here turns it back on.
        if (isShow || UIDimmer.instance.isShowed || ModalDimmer.instance.isShowed || !FormMgr.IsEmpty) {
            effectHolder.Active(false);
        }
    }
}
