/*
 * Drives the robot to the enemy stop point snapped onto the nav mesh, then stops it and leaves
 * Escape once within 0.5 units or once the path is no longer complete.
 */
using System.Collections;
using UnityEngine;
using intelligence;

/*紧急停止状态*/
public class EscapeState : BaseState {

    public EscapeState()
        : base() { }

    public override void Enter() {
        base.Enter();
        /*取敌方停靠点*/
        NavMeshHit cache;
        Transform enemyStop = AGreenArgs.Instance.enemyStop;
        Vector3 dest = enemyStop.position;
        // With no nav mesh point within 0.5 of the stop, no coroutine starts and Leave is never
        // called from here.
        if (NavMesh.SamplePosition(dest, out cache, 0.5f, NavMesh.AllAreas)) {
            StartCoroutine(Running(cache.position));
        }
    }

    private IEnumerator Running(Vector3 position) {
        robot.Move(position, 0, true, true);
        while (robot.navMeshAgent.enabled && robot.navMeshAgent.pathPending) {
            yield return new WaitForFixedUpdate();
        }
        while (robot.navMeshAgent.enabled && NavMeshPathStatus.PathComplete == robot.navMeshAgent.pathStatus && robot.navMeshAgent.remainingDistance > 0.5f) {
            yield return new WaitForFixedUpdate();
        }
        robot.Stop();
        robot.Leave(StateType.Escape);
    }
}
