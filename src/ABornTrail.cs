/*
 * Moves its transform for a short drop effect. Trigger places it at a world point raised 1.7 units
 * locally, and FixedUpdate lowers it at 1.7/0.75 units per second until 0.75 s pass.
 */
using UnityEngine;

[RequireComponent(typeof(TrailRenderer))]
public class ABornTrail : MonoBehaviour
{
    private const float TrailHeight = 1.7f;

    private const float TrailTime = 0.75f;

    private Vector3 localPosition;

    public float trailTime;

    public bool triggered;

    private Transform cachedTrans;

    public void Awake()
    {
        cachedTrans = base.transform;
    }

    protected void FixedUpdate()
    {
        if (!triggered)
        {
            return;
        }
        localPosition = cachedTrans.localPosition;
        // In FixedUpdate deltaTime is the fixed step, so over 0.75 s the object falls back to
        // about its start point.
        localPosition.y -= Time.deltaTime * TrailHeight / TrailTime;
        cachedTrans.localPosition = localPosition;
        trailTime += Time.deltaTime;
        if (trailTime >= TrailTime)
        {
            triggered = false;
        }
    }

    public void Trigger(Vector3 from)
    {
        cachedTrans.position = from;
        from = cachedTrans.localPosition;
        from.y += TrailHeight;
        cachedTrans.localPosition = from;
        trailTime = 0f;
        triggered = true;
    }
}
