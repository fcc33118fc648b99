/*
 * For a side-2 warrior while a bomb is picked, shows the mine on BombPanel on entry and calls
 * HideOnAddingCancel on exit, then passes to the base trigger logic.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class ABlastArea : ATransparentArea
{
    public override void OnTriggerEnter(Collider c)
    {
        Warrior activator = GetActivator(c, true);
        if (activator != null && activator.side == 2 && Status.BombPicked)
        {
            BombPanel.Instance.ShowMine(true);
        }
        base.OnTriggerEnter(c);
    }

    public override void OnTriggerExit(Collider c)
    {
        Warrior activator = GetActivator(c, true);
        if (activator != null && activator.side == 2 && Status.BombPicked)
        {
            BombPanel.Instance.HideOnAddingCancel();
        }
        base.OnTriggerExit(c);
    }
}
