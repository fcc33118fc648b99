/*
 * Locomotion states built on MoveState fetch looping clips through the AnimationAct component,
 * adding a "_N" suffix when the Locomation's move_state is positive. CrouchState blends five
 * crouch clips each update: whichever axis has the larger absolute speed picks one directional
 * walk clip, weighted by crouchWalkCurve, and idle takes the rest. Clip states are fetched lazily
 * the first time they get a nonzero target weight. Actual weights ease toward the targets over
 * several updates, and Stop zeroes and disables every cached state.
 */
using UnityEngine;

internal abstract class MoveState {
    protected readonly Locomation loc;
    internal float weight = 1f;
    protected MoveState(Locomation loc) {
        this.loc = loc;
    }

    internal abstract void Update(float speedF, float speedH);
    internal abstract void Stop();

    /// <summary>
    /// Zero or negative state keeps the bare name, e.g. ("CrouchIdle", 2) gives "CrouchIdle_2" but
    /// ("CrouchIdle", 0) gives "CrouchIdle".
    /// </summary>
    internal static string Format(string name, int state) {
        return state > 0 ? string.Format("{0}_{1}", name, state) : name;
    }

    public AnimationState GetAnimationState(string name) {
        AnimationState ret = loc.AnimAct.GetAnimation(Format(name, loc.move_state));
        if (ret != null) {
            ret.wrapMode = WrapMode.Loop;
        }
        return ret;
    }
}

class CrouchState : MoveState {
    const int IDLE = 0;
    const int FRONT = 1, BACK = 2;
    const int LEFT = 3, RIGHT = 4;
    /// <summary>
    /// 1.75 units per second is the speed at which a walk clip plays at rate 1, e.g. a speed of 3.5
    /// plays it at 2.
    /// </summary>
    const float SPEED_WALK = 1750f / 1000;

    readonly AnimationState[] animStates = new AnimationState[5];
    readonly float[] animWeights = new float[5];
    readonly float[] currentWeights = new float[5];

    public CrouchState(Locomation loc) : base(loc) {
    }

    internal override void Update(float speedF, float speedH) {
        float AbsSpeedF = Mathf.Abs(speedF);
        float AbsSpeedH = Mathf.Abs(speedH);
        for (int i = 0; i < animWeights.Length; i++) {
            animWeights[i] = 0;
        }
        // Below 1e-5 on both axes the character counts as standing, so idle receives the full
        // weight.
        if (AbsSpeedF < 1e-05f && AbsSpeedH < 1e-05f) {
            animWeights[IDLE] = 1f;
        } else if (AbsSpeedF > AbsSpeedH) {
            float t = loc.crouchWalkCurve.Evaluate(AbsSpeedF);
            animWeights[IDLE] = 1 - t;
            if (speedF > 0.0f) {
                if (animStates[FRONT] == null) {
                    animStates[FRONT] = GetAnimationState("CrouchWalk_Front");
                }
                animWeights[FRONT] = t;
                animStates[FRONT].speed = speedF / SPEED_WALK;
            } else {
                if (animStates[BACK] == null)
                    animStates[BACK] = GetAnimationState("CrouchWalk_Back");
                animWeights[BACK] = t;
                animStates[BACK].speed = AbsSpeedF / SPEED_WALK;
            }

        } else {
            float t = loc.crouchWalkCurve.Evaluate(AbsSpeedH);
            animWeights[IDLE] = 1 - t;
            if (speedH > 0.0f) {
                if (animStates[RIGHT] == null) {
                    animStates[RIGHT] = GetAnimationState("CrouchWalk_Right");
                }
                animWeights[RIGHT] = t;
                animStates[RIGHT].speed = speedH / SPEED_WALK;
            } else {
                if (animStates[LEFT] == null)
                    animStates[LEFT] = GetAnimationState("CrouchWalk_Left");
                animWeights[LEFT] = t;
                animStates[LEFT].speed = AbsSpeedH / SPEED_WALK;
            }
        }
        if (animWeights[IDLE] > 0 && animStates[IDLE] == null) {
            animStates[IDLE] = GetAnimationState("CrouchIdle");
        }
        for (int i = 0; i < animWeights.Length; i++) {
            // Each update closes 20% of the gap to the target. A state stays enabled only while
            // its weight is above 0.01, so fading clips switch off once they are negligible.
            currentWeights[i] = Mathf.Lerp(currentWeights[i], animWeights[i], 0.2f);
            bool valid = currentWeights[i] > 0.01f;
            if (animStates[i] != null) {
                animStates[i].weight = currentWeights[i];
                animStates[i].enabled = valid;
            }
        }
    }

    internal override void Stop() {
        for (int i = 0; i < animWeights.Length; i++) {
            if (animStates[i] != null) {
                animStates[i].weight = 0f;
                animStates[i].enabled = false;
            }
        }
    }
}
