/*
 * When a warrior activates this guide area while the pursue step is the current guide task, the
 * area completes that task and then runs the base transparent-area handling.
 */
using UnityEngine;

[RequireComponent(typeof(SphereCollider))]

public class AGuideArea : ATransparentArea
{
    public override void OnTriggerEnter(Collider c)
    {
        var warrior = GetActivator(c, true);
        if (warrior != null && AGreenGuider.GuideTask(AGreenGuider.TaskPursue))
        {
            AGreenGuider.TaskComplete();
        }
        base.OnTriggerEnter(c);
    }
}
