/*
 * Shows a camp marker particle above a model and hides or shows that model by its distance to the
 * camera. When enabled, a coroutine checks once per second while the component stays enabled. It
 * plays or stops the particle according to the marker's camp and the hero's side, and switches
 * modelGo according to how far it is from the LOD camera. When disabled, it stops the particle and
 * clears the playing flag, so the next enable decides afresh.
 */
using UnityEngine;
using System.Collections;

public class AHeadMark : ABaseMark
{
    public enum Camp
    {
        None, //no display
        Police,
        Terrist,
        All,
    }

    public Camp camp;
    public GameObject modelGo;

    private Transform cacheTrans;
    private bool isPlaying;

    public override void Awake()
    {
        base.Awake();
        cacheTrans = transform;
        particle = cachedTrans.FindChild("Particle System").GetComponent<ParticleSystem>();
        startsize = 0.5f;
    }

    protected void OnEnable()
    {
        particle.Stop();
        StartCoroutine(CheckShow());
    }

    protected void OnDisable()
    {
        particle.Stop(true);
        // Resetting the flag makes the next CheckShow pass see a change, so it calls Play again if
        // the marker should show.
        isPlaying = false;
    }

    protected IEnumerator CheckShow()
    {
        while (enabled)
        {
            int heroSide = client.DataPool.HeroSide;
            // None never plays. Police plays unless heroSide is 2, and Terrist plays unless
            // heroSide is 1; so with heroSide 1, a Police marker plays and a Terrist marker stops.
            bool shouldPlay = camp == Camp.All
                              || (camp == Camp.Police && heroSide != 2)
                              || (camp == Camp.Terrist && heroSide != 1);
            // Play and Stop are called only when the decision changes, not on every one-second
            // tick.
            if (shouldPlay != isPlaying)
            {
                isPlaying = shouldPlay;
                if (isPlaying)
                {
                    particle.Play();
                }
                else
                {
                    particle.Stop();
                }
            }
            if (Lod.LodCamera != null)
            {
                // The limit is compared with the squared distance, so 250 means about 15.8 units.
                bool show = (Lod.cacheCameraTrans.position - cacheTrans.position).sqrMagnitude < 250.0f;
                if (modelGo != null && modelGo.activeSelf != show)
                {
                    modelGo.SetActive(show);
                }
            }
            yield return new WaitForSeconds(1);
        }
    }
}
