/*
 * Caches every child particle system, including inactive ones, with its authored start size, then
 * plays them all, scaled and optionally delayed, through a coroutine. Stopping clears the systems
 * and deactivates the object. A counter raised on each Play lets only the newest DelayPlay
 * coroutine start or auto-stop the particles, so an older coroutine that is still waiting does
 * nothing. Disabling the object clears any playing systems.
 */
using System.Collections;
using UnityEngine;

public class EffectController : MonoBehaviour {

    protected ParticleSystem[] particles;
    protected float[] startSize;

    private int playIndex = 0;

    protected virtual void Awake() {
        particles = GetComponentsInChildren<ParticleSystem>(true);

        if (particles != null && particles.Length > 0) {
            startSize = new float[particles.Length];
            for (int i = 0; i < particles.Length; ++i) {
                // The base sizes are recorded once, so repeated scaled plays multiply from the
                // authored size and not from the last scaled one.
                startSize[i] = particles[i].startSize;
                particles[i].playOnAwake = false;
            }
        }
    }

    protected void OnDisable() {
        Clear();
    }

    protected void Clear() {
        if (particles != null) {
            foreach (ParticleSystem ps in particles) {
                if (ps.isPlaying) {
                    ps.Stop();
                    ps.Clear();
                }
            }
        }
    }

    public void Play(bool play, float time = 0, float scale = 1.0f, float delay = 0f) {
        if (play) {
            if (!gameObject.activeSelf) gameObject.SetActive(true);
            StartCoroutine(DelayPlay(time, scale, delay));
        }
        else {
            Stop();
        }
    }

    private IEnumerator DelayPlay(float time, float scale, float delay) {
        // For example, if Play is called twice within the delay, the first coroutine holds 1 and
        // the second holds 2, so only the second one plays or stops the effect.
        int tmpIndex = ++playIndex;
        if (delay > 0f) yield return new WaitForSeconds(delay);
        if (tmpIndex == playIndex) {
            if (particles != null) {
                for (int i = 0; i < particles.Length; ++i) {
                    ParticleSystem ps = particles[i];
                    if (ps != null) {
                        ps.startSize = startSize[i] * scale;
                        ps.Play();
                    }
                }
            }

            if (time > 0) {
                yield return new WaitForSeconds(time);
                if (tmpIndex == playIndex) Stop();
            }
        }
    }

    public void Stop() {
        Clear();
        gameObject.SetActive(false);
    }
}
