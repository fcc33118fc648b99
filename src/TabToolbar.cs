/*
 * IToolbar variant that also plays a particle effect at a newly pressed tab. It pauses that effect
 * while any dimmer is showing, through a dimmerShow subscription held only while enabled.
 */
using UnityEngine;

public class TabToolbar : IToolbar
{
    public ParticleSystemController effect;

    public override void OnPressed(GameObject sender)
    {
        UIImageButton btn = sender.GetComponent<UIImageButton>();
        // Senders without a UIImageButton are ignored here, unlike in the base handler.
        if (btn == null)
        {
            return;
        }

        if (btn.isPressed)
        {
            if (WindowMgr.isAnimationPlaying)
            {
                SetSelectedState(btn, false);
                return;
            }
            if (lastSelected == sender && btn.holdPressed)
            {
                return;
            }
            if (lastSelected != null)
            {
                SetSelectedState(lastSelected, false);
            }
            lastSelected = btn;

            if (effect != null)
            {
                effect.Play(btn.transform.position, false);
            }
        }
        else
        {
            // Here the holdPressed check is left to SetSelectedState, which ignores buttons
            // lacking it.
            if (lastSelected != null)
            {
                SetSelectedState(lastSelected, true);
            }
            OnAction(sender);
        }
    }

    public void OnEnable()
    {
        BaseDimmer.dimmerShow += OnDimmerShow;
    }

    public void OnDisable()
    {
        BaseDimmer.dimmerShow -= OnDimmerShow;
        if (effect == null)
        {
            return;
        }
        if (effect.gameObject != null)
        {
            effect.gameObject.SetActive(false);
        }
    }

    public void OnDimmerShow(bool isShow)
    {
        if (effect != null)
        {
            // The effect stays paused if this event or either dimmer instance reports a visible
            // dimmer.
            effect.Pause(isShow || UIDimmer.instance.isShowed || ModalDimmer.instance.isShowed);
        }
    }
}
