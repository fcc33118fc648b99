using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class AAmmoShell : MonoBehaviour
{
    private bool triggered = false;
    private float elapse;
    
    public float lifeTime = 1;
    public float forceValue = 10;

    protected void Awake()
    {
        NGUITools.SetLayer(gameObject, 1);
        // The casing is a trigger, so it passes through geometry instead of bouncing.
        collider.isTrigger = true;
    }

    protected void FixedUpdate()
    {
        if (!triggered)
        {
            return;
        }
        
        // The timer runs from Trigger, so a pooled casing gets a full lifeTime on each reuse.
        elapse += Time.deltaTime;
        if (elapse >= lifeTime)
        {
            triggered = false;
            Spawner.Destroy(gameObject);
        }
    }

    public void Trigger(Vector3 up, Vector3 right)
    {
        triggered = true;
        elapse = 0;
        // Upward speed is twice the sideways speed, which throws the casing in an arc.
        rigidbody.velocity = right + up * 2;
    }

        public void Trigger(bool right)
    {
        triggered = true;
        elapse = 0;
        Transform t = transform;
        rigidbody.velocity = (t.right * (right ? 1 : -1) + t.up *2);
    }
}
