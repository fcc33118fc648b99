/*
 * Picks a random island that has a navmesh point near it and walks the robot there. It then turns
 * to the island's rotation for objects tagged island, or leaves the Patrol state at once; the turn
 * also ends by leaving Patrol.
 */
using UnityEngine;
using System.Collections;

public class PatrolState : BaseState
{
    private const float lookAtSpeed = 360;

    private Transform cachTrans;

    private int island = -1;

    public override void Enter()
    {
        base.Enter();

        cachTrans = transform;

        NavMeshHit hit;
        hit = new NavMeshHit();

        Transform islandTrans = null;
        int loop = 0;
        // Up to 128 tries, each passing the previous index to RandomIsland, until one samples a
        // navmesh point within 0.5 units.
        while(loop++ < 128)
        {
            island = Level.Instance.RandomIsland(island);

            islandTrans = Level.Instance.GetIsland(island);
            if (islandTrans != null && NavMesh.SamplePosition(islandTrans.position, out hit, 0.5f, ~0))
                break;
        }

        if (islandTrans != null)
        {   
            bool updateDir = islandTrans.gameObject.tag.Equals("island");
            StartCoroutine(Patrolling(hit.position, islandTrans.rotation, updateDir));
        }
        else
            robot.Leave(intelligence.StateType.Patrol);
    }

    private IEnumerator Patrolling(Vector3 position, Quaternion rotation, bool updateDiretion)
    {
		if (robot.soldier.crouching) 
		{
			robot.soldier.Stand();
			yield return new WaitForSeconds(0.5f);
		}

		robot.Move(position);

		// Waits for the path and then for arrival within 0.5 units, stopping early when
		// Status.Rounding ends, the agent is disabled or the path isn't complete.
		while ( Status.Rounding && robot.navMeshAgent.enabled && robot.navMeshAgent.pathPending ) 
		{
			yield return new WaitForFixedUpdate ();	
		}

		while ( Status.Rounding && robot.navMeshAgent.enabled && robot.navMeshAgent.pathStatus == NavMeshPathStatus.PathComplete && robot.navMeshAgent.remainingDistance > 0.5f ) 
		{
			yield return new WaitForFixedUpdate();		
		}

		robot.Stop();
		if (updateDiretion)
			StartCoroutine (LookAt (rotation));
		else
			robot.Leave (intelligence.StateType.Patrol);
    }

    private IEnumerator LookAt(Quaternion rotation)
    {
		float time = 0;
        // Turn time is angle / 360, so a 90° turn takes 0.25 s; the exact rotation is set at the
        // end.
        float duration = Quaternion.Angle(rotation, cachTrans.rotation) / lookAtSpeed;
		while(time < duration)
		{
            float lerp = time / duration;
            if (lerp >= 1)
                break;

            cachTrans.rotation = Quaternion.Lerp(cachTrans.rotation, rotation, lerp);
			yield return 0;

			time += Time.deltaTime;
		}

        cachTrans.rotation = rotation;
		robot.Leave(intelligence.StateType.Patrol);
    }
}
