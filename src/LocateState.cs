/*
 * Rotates the robot toward its ViewTarget direction, flattened to the ground plane, and leaves
 * Locate once the range is reachable or the heading is within 10 degrees.
 */
using System.Collections;
using UnityEngine;
using intelligence;

/*定位状态*/
public class LocateState : BaseState {

    private Transform cachTrans;

    public LocateState()
        : base() { }

    public override void Enter() {
        base.Enter();
        cachTrans = transform;
        StartCoroutine(Locating());
    }

    private IEnumerator Locating() {
        Vector3 lookat = robot.ViewTarget.normalized;
        lookat.y = 0;
        while (enabled) {
            RangeType range = robot.Range;
            if (Ranger.InReachable(range)) {
                break;
            }
            Vector3 curDir = cachTrans.forward;
            float yaw = Vector3.Angle(curDir, lookat);
            Quaternion destDir = Quaternion.LookRotation(lookat, Vector3.up);
            // The blend factor is veer times frame time over the remaining angle, so each frame
            // turns roughly veer degrees per second.
            cachTrans.localRotation = Quaternion.Lerp(cachTrans.localRotation, destDir, Time.deltaTime * robot.veer / yaw);
            if (Quaternion.Angle(destDir, cachTrans.localRotation) < 10.0f) {
                break;
            }
            yield return 0;
        }
        robot.Leave(StateType.Locate);
    }
}
