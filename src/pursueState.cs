/*
 * Runs two coroutines at once: PursueTask chases the current target for a random 1 to 3 seconds
 * until it comes within reach. GuardTask polls every 0.2 s for a different reachable target and
 * switches the robot to it. Each calls Leave for the Pursue state when it finishes.
 */
using UnityEngine;
using System.Collections;

public class PursueState : BaseState
{
    const float MaxPursueTime = 3;

    private Warrior target;
    private intelligence.RangeType rangeType;

	public override void Enter()
    {
        base.Enter();

        // MaxPursueTime is a float, so the float overload is used and any value from 1 to 3 may
        // come back.
        float pursueTime = Random.Range(1, MaxPursueTime);
        StartCoroutine(PursueTask(pursueTime));
        StartCoroutine(GuardTask(0.2f));
	}

    private IEnumerator PursueTask(float pursueTime)
    {
        if (robot.soldier.crouching)
            robot.soldier.Stand();

        yield return new WaitForSeconds(robot.hesitate);

        // Pursuit runs only when rangeType, which GuardTask may update, is Null or Vision;
        // otherwise the task leaves right after the hesitation.
        if (rangeType == intelligence.RangeType.Null || rangeType == intelligence.RangeType.Vision)
        {       
            RunTo(robot.reachableRange - 0.5f);

            while (robot.navMeshAgent.pathPending)
            {
                yield return new WaitForFixedUpdate();
            }

            while (enabled)
            {
                rangeType = robot.Range;
                if (rangeType == intelligence.RangeType.Null || 
                    intelligence.Ranger.InReachable(rangeType))
                    break;

                yield return new WaitForSeconds(0.5f);
                // Each 0.5 s check uses up pursue time; 2.3 s allows four re-paths before giving
                // up.
                pursueTime -= 0.5f;
                if (pursueTime <= 0)
                    break;

                RunTo(mindistance);
            }

            robot.Stop();
        }

        robot.Leave(intelligence.StateType.Pursue);
    }

    private IEnumerator GuardTask(float idle)
    {
        while (enabled)
        {
            if (Status.HasCompete)
            {
                target = robot.SeekObject(out rangeType);
                if (target != null && target != robot.target && intelligence.Ranger.InReachable(rangeType))
                {
                    robot.target = target;
                    robot.Range = rangeType;

                    break;
                }
            }

            yield return new WaitForSeconds(idle);
        }

        robot.Leave(intelligence.StateType.Pursue);
    }

    /// <summary>
    /// Caps the stopping distance at 10 and subtracts 0.5: reachableRange 15 gives 9.5, 6 gives
    /// 5.5.
    /// </summary>
    private float mindistance
    {
        get
        {
            return Mathf.Min(robot.reachableRange, 10f) - 0.5f;
        }
    }

    private void RunTo(float stoppingDistance)
    {
        Vector3 pos = robot.target.transform.position;
        if (!robot.navMeshAgent.enabled)
            return;

        // Skips re-pathing when a complete path already ends within 1 unit of the target and more
        // than stoppingDistance remains.
        if (robot.navMeshAgent.pathStatus == NavMeshPathStatus.PathComplete)
        {
            if (Vector3.Distance(robot.navMeshAgent.destination, pos) < 1 && robot.navMeshAgent.remainingDistance > stoppingDistance)
                return;
        }

        robot.Move(pos, stoppingDistance);
    }
}
