/*
 * Turns the robot each frame toward its view target and pitches to match while its range stays
 * located and not ballistic, then leaves the Orient state.
 */
using UnityEngine;
using System.Collections;

public class OrientState : BaseState
{
    private Transform cachTrans;

    public override void Enter()
    {
        base.Enter();

        cachTrans = transform;
        StartCoroutine(Orienting());
    }

    private IEnumerator Orienting()
    {
        Transform cachedTrans = transform;
        while (enabled)
        {
            intelligence.RangeType ranger = robot.Range;

            if (ranger == intelligence.RangeType.Ballistic ||
                !intelligence.Ranger.IsLocated(ranger))
                break;

            Vector3 columnTo = robot.ViewTarget;
            Vector3 towards = columnTo.normalized;
            Vector3 own = cachedTrans.forward;

            float yaw = Util.CalcYaw(towards, own);
            if (yaw > 0.1f)
            {
                Quaternion tdirection = Quaternion.LookRotation(towards, Vector3.up);
                tdirection.x = tdirection.z = 0;

                // The step shrinks as the yaw gap grows: veer 180, yaw 90 and a 0.02 s frame give
                // a 0.04 lerp.
                cachTrans.localRotation = Quaternion.Lerp(cachTrans.rotation, tdirection, Time.deltaTime * robot.veer / yaw);
            }

            robot.Pitch(Util.CalcPitch(towards));

            yield return 0;
        }

        robot.Leave(intelligence.StateType.Orient);
    }
}
