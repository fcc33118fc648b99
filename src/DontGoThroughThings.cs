using UnityEngine;

/// <summary>
/// Keeps a fast moving body from passing through thin colliders between two physics steps: each
/// step casts a ray along the distance moved, and on a hit puts the body back at the hit point.
/// </summary>
public class DontGoThroughThings : MonoBehaviour
{
    /// <summary>
    /// Share of the body's smallest half size it may sink into what it hits.
    /// </summary>
    public float skinWidth = 0.1f;

    public int layerMask = -1;

    private float partialExtent;
    private float sqrMinimumExtent;
    private Vector3 previousPosition;
    private Transform cachedTrans;

    public void Awake()
    {
        cachedTrans = transform;
        Vector3 size = collider.bounds.size;
        float minimumExtent = Mathf.Min(Mathf.Min(size.x, size.y), size.z) * 0.5f;
        partialExtent = minimumExtent * (1.0f - skinWidth);
        sqrMinimumExtent = minimumExtent * minimumExtent;
    }

    public void OnEnable()
    {
        // Restarts from where the body is now, so the first step after enabling never looks back
        // to a stale position.
        previousPosition = transform.position;
    }

    public void FixedUpdate()
    {
        Vector3 movementThisStep = cachedTrans.position - previousPosition;
        float movementSqrMagnitude = movementThisStep.sqrMagnitude;

        // A step shorter than half the body cannot skip over a collider.
        if (movementSqrMagnitude > sqrMinimumExtent)
        {
            float movementMagnitude = Mathf.Sqrt(movementSqrMagnitude);
            RaycastHit hitInfo;

            if (Physics.Raycast(previousPosition, movementThisStep, out hitInfo, movementMagnitude, layerMask))
            {
                // Triggers are passed through as they would be without this check.
                if (!hitInfo.collider.isTrigger)
                {
                    cachedTrans.position = hitInfo.point - (movementThisStep / movementMagnitude) * partialExtent;
                }
            }
        }

        previousPosition = cachedTrans.position;
    }
}
