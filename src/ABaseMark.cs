/*
 * Marker effect that turns to match the camera's rotation each physics step and enlarges its
 * particles with distance so they stay readable far away.
 */
using UnityEngine;

/// <summary>
/// 基础标记特效
/// </summary>
public class ABaseMark : MonoBehaviour
{
    protected Transform cachedTrans;
    protected ParticleSystem particle;
    protected float startsize = 0.5f;
    protected float time;

    /// <summary>
    /// Awake this instance.
    /// </summary>
    public virtual void Awake()
    {
        cachedTrans = transform;
        // Requires a child named "Particle System" carrying a ParticleSystem.
        particle = cachedTrans.FindChild("Particle System").GetComponent<ParticleSystem>();
    }

    public virtual void FixedUpdate()
    {
        if (Lod.LodCamera != null)
        {
            cachedTrans.rotation = Lod.cacheCameraTrans.rotation;
            var origion = Vector3.Distance(cachedTrans.position, Lod.cacheCameraTrans.position);
            origion = Mathf.Clamp(origion, 0.1f, 30f);
            // The distance is clamped to 0.1–30. At 20 units the ratio is 1 + 16/40 = 1.4, so
            // startsize 0.5 becomes 0.7; at 30 or more it stops at 1.48.
            var ratio = 1 + 0.8f * origion / (origion + 20);
            particle.startSize = startsize * ratio;
        }
    }
}
