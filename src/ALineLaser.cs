/*
 * Draws a beam as a two-point LineRenderer from an origin transform along one of that transform's
 * six axes. Emit sets range, scale and width and starts DiffuseTask, which enables the renderer
 * and grows the far point toward the target over distance / velTransfer seconds. While the
 * renderer is enabled, FixedUpdate recomputes both endpoints by raycast on every physics step.
 * Stop disables the renderer and pulls both endpoints back onto the origin.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class ALineLaser : MonoBehaviour
{

    public enum Direction
    {
        front,
        back,
        up,
        down,
        left,
        right
    }

    public LineRenderer lineRenderer { get; private set; } 

    public Vector3 from;
    public Vector3 end;

    public Transform origin;
    public Direction dir;

    public float velTransfer = 50;
    public float velFlow = 50;
    public float width = 1;
    public float distance = 10;
    public float scale = 1;
    private Material laserMaterial;
    private int velocityPropID;

    /// <summary>
    /// Generation counter: each DiffuseTask increments it, so an earlier growth loop stops when
    /// Emit is called again.
    /// </summary>
    private int diffuseIndex;

    public void Awake()
    {
        lineRenderer = gameObject.GetComponent<LineRenderer>();
        lineRenderer.enabled = false;
        lineRenderer.SetPosition(0, Vector3.zero);
        lineRenderer.SetPosition(0, Vector3.zero);
        laserMaterial = lineRenderer.materials[0];
        velocityPropID = Shader.PropertyToID("_Velocity");
        gameObject.SetActive(false);
    }

    protected void FixedUpdate()
    {
        if (!lineRenderer.enabled)
        {
            return;
        }
        // front is the default, and the switch only replaces it for the other five directions.
        Vector3 direct = origin.forward;
        switch (dir)
        {
            case Direction.back:
                direct = -origin.forward;
                break;
            case Direction.up:
                direct = origin.up;
                break;
            case Direction.down:
                direct = -origin.up;
                break;
            case Direction.left:
                direct = -origin.right;
                break;
            case Direction.right:
                direct = origin.right;
                break;
        }

        RaycastHit hitInfo;
        // Only colliders on layer 20 stop the beam. A hit pushes the end 0.2 units past the hit
        // point; with no hit, the beam runs the full distance.
        if (Physics.Raycast(origin.position, direct, out hitInfo, distance, 1 << 20))
        {
            end = hitInfo.point + direct * 0.2f;
        }
        else
        {
            end = origin.position + direct * distance;
        }
        from = origin.position;
        lineRenderer.SetPosition(0, from);
        lineRenderer.SetPosition(1, end);
    }

    public void Emit(float dis, float scle, float wd)
    {
        distance = dis;
        scale = scle;
        width = wd;
        // Both ends start on the origin so that growth begins from zero length.
        from = end = origin.position;
        StartCoroutine(DiffuseTask());
    }

    public void Stop()
    {
        lineRenderer.enabled = false;
        if (origin != null)
        {
            from = end = origin.position;
        }
    }

    private IEnumerator DiffuseTask()
    {
        laserMaterial.SetFloat(velocityPropID, velFlow);

        int tmpIndex = ++diffuseIndex;
        lineRenderer.enabled = true;
        // The drawn width is width times scale at both ends, so Emit(10, 2, 0.5) gives a beam 1
        // unit wide.
        lineRenderer.SetWidth(width * scale, width * scale);
        lineRenderer.SetPosition(0, from);
        lineRenderer.SetPosition(1, from);

        float time = 0;
        // The growth time is the beam distance divided by velTransfer.
        float duration = distance / velTransfer;

        // With distance 10 and velTransfer 50 the beam reaches its end after 0.2 s. Meanwhile
        // FixedUpdate keeps moving from and end, so the lerp follows a moving target.
        while (tmpIndex == diffuseIndex && time < duration)
        {
            yield return 0;
            time += Time.deltaTime;
            lineRenderer.SetPosition(1, Vector3.Lerp(from, end, time / duration));
        }
        // The far point snaps to the final end even when a newer Emit cut the loop short.
        lineRenderer.SetPosition(1, end);
    }
}
