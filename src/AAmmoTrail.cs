using UnityEngine;

[RequireComponent(typeof(TrailRenderer))]
public class AAmmoTrail : MonoBehaviour
{
	public const float TrailTime = 0.3f;
    public const float TrailSpeed = 200;
    
    private float trailSpeed = TrailSpeed;
	private Vector3 dir;
	private float trailTime;
	private bool triggered;
	private Transform cachedtrans;

	public void Awake()
	{
		cachedtrans = transform;
	}
	
    protected void FixedUpdate()
    {
		if (!triggered)
        {
            return;
        }
		
        trailTime -= Time.deltaTime;
        if (trailTime < 0)
        {
            triggered = false;
            Spawner.Destroy(gameObject);
            return;
        }
		cachedtrans.position += trailSpeed * dir * Time.deltaTime;
    }

    public void Trigger(Vector3 f, Vector3 e, float speed = TrailSpeed)
    {
		dir = e - f;
		trailSpeed = speed;
		cachedtrans.position = f;
		cachedtrans.rotation = Quaternion.LookRotation(dir);
		float length = dir.magnitude;
		// A zero-length path divides by zero here, since the start and end points coincide.
		dir /= length;
		// Travel time is distance over speed, e.g. 100 units at 200 gives 0.5 s.
		trailTime = length / trailSpeed; //time=dis/v
		// Long shots are sped up to finish within TrailTime: 0.5 s becomes 0.3 s at speed
		// 200*0.5/0.3, about 333.
		if(trailTime > TrailTime)
		{
			trailSpeed *= trailTime/TrailTime;
			trailTime = TrailTime;
		}
        triggered = true;
    }
}
