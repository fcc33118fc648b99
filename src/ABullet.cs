/*
 * A pooled bullet that finishes in one of two ways. In FPS mode, Trigger raycasts once, places an
 * optional bullet hole and despawns. Otherwise Trigger arms it, and each FixedUpdate moves it
 * maxSpeed times deltaTime forward and raycasts over that step. It despawns on a hit or when its
 * lifetime, distance divided by maxSpeed, runs out. SpawnBulletHole places both the hole and the
 * impact effect at the hit point.
 */
using System;
using System.Reflection;
using UnityEngine;

public class ABullet : AObject
{
    public float maxSpeed = 250f;
    public UnityEngine.Object bulletHole;
    public UnityEngine.Object bulletEffect;

    bool triggered;
    float lifeTime;
    Transform cachedTrans;

    protected override void Awake ()
    { cachedTrans = transform; }
	
	public void FixedUpdate()
    {
        // FixedUpdate does nothing until a non-FPS Trigger call sets this flag.
        if (!triggered) return;

        lifeTime -= Time.deltaTime;
        if (lifeTime <= 0)
        {
            Spawner.Destroy(gameObject);
            return;
        }

        // The ray starts at the position before the move and covers exactly this step's distance,
        // so nothing along the step is skipped. At 250 per second with a 0.02 step, that is 5
        // units.
        var distance = maxSpeed * Time.deltaTime;
        var raycast = new Ray(cachedTrans.position, cachedTrans.forward);
        cachedTrans.position += distance * cachedTrans.forward;

        RaycastHit hitInfo;
        if (Physics.Raycast(raycast, out hitInfo, distance))
        {
            // The bullet despawns on any hit. A hole appears only when the hit collider's layer is
            // not a hit layer according to Config and a hole prefab is set.
            if ( !Config.IsHitLayer(hitInfo.collider.gameObject.layer) && bulletHole != null )
                SpawnBulletHole(hitInfo); 

            Spawner.Destroy(gameObject);
        }
    }

    public void Trigger(float distance, bool fps = false)
    {
        if (fps)
        {
            // FPS mode NOT trigger and use raycast to update
            if (bulletHole != null)
            {
                RaycastHit hitInfo;
                Ray raycast = new Ray(cachedTrans.position, cachedTrans.forward);
                if (Physics.Raycast(raycast, out hitInfo, distance, 1 /*Default*/))
                {
                    SpawnBulletHole(hitInfo);
                }
            }
            Spawner.Destroy(gameObject);
        }
        else
        {
            triggered = true;
            // The range becomes flight time. For example, a distance of 100 at maxSpeed 250 gives
            // 0.4 seconds.
            lifeTime = distance / maxSpeed;
        }
    }
    public static void Warmup()
    {
        // Fetching the function pointer for Trigger forces the runtime to compile that method now
        // instead of on its first call.
        typeof(ABullet).GetMethod("Trigger").MethodHandle.GetFunctionPointer();
    }

    void SpawnBulletHole(RaycastHit hitInfo)
    {
        var hole = Spawner.Create(bulletHole);
        var holeTrans = hole.transform;
        // The hole sits 0.08 units off the surface along the normal and faces into it. The effect
        // spawned alongside it points along the bullet's flight direction.
        holeTrans.position = hitInfo.point + hitInfo.normal * .08f;
        holeTrans.rotation = Quaternion.LookRotation(-hitInfo.normal);
        {
            var effect = Spawner.Create(bulletEffect);
            var effectTrans = effect.transform;
            effectTrans.localPosition = hitInfo.point;
            effectTrans.localRotation = Quaternion.LookRotation(cachedTrans.forward);
        }
    }
}
