/*
 * Spins the robot about its vertical axis in random bursts for its faint time, then leaves the
 * Faint state.
 */
using System.Collections;
using UnityEngine;
using intelligence;

public class FaintState : BaseState {

    private Transform cachTrans;

    public FaintState()
        : base() { }

    public override void Enter() {
        base.Enter();
        cachTrans = transform;
        StartCoroutine(Faintting(robot.faintTime));
    }

    private static float VeerVelocity(float min, float max) {
        // The integer Random.Range(0, 3) yields 0, 1 or 2, so the speed is negated, zeroed or
        // kept, and a burst may be a still pause.
        return Random.Range(min, max) * (Random.Range(0, 3) - 1);
    }

    private static float VeerTime(float duration) {
        return Random.Range(duration * 0.15f, duration * 0.25f);
    }

    private IEnumerator Faintting(float duration) {
        yield return new WaitForSeconds(0.5f);
        // The first half second is a still pause that counts against the total, so a faintTime of
        // 3 leaves 2.5 seconds of spinning.
        duration -= 0.5f;
        float elapse = 0.0f;
        float time = VeerTime(duration);
        float velocity = VeerVelocity(120, 240);
        while (elapse < duration) {
            var lerp = elapse / duration;
            if (lerp >= 1.0f) {
                break;
            }
            cachTrans.localEulerAngles += Vector3.up * velocity * Time.deltaTime;
            yield return 0;
            time -= Time.deltaTime;
            elapse += Time.deltaTime;
            if (time <= 0.0f) {
                velocity = VeerVelocity(120, 240);
                time = VeerTime(duration);
            }
        }
        robot.Leave(StateType.Faint);
    }
}
