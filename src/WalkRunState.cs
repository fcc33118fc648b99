/*
 * Blends nine looping clips, idle plus walk and run in four directions, for the walk/run movement
 * mode. Locomation calls Update every physics step with its smoothed forward and sideways speeds.
 * Update works out target weights from the walk and run curves, sets clip playback speeds in
 * proportion to movement speed, and eases each clip's actual weight toward its target. Clip states
 * that Initialize could not find are looked up again through GetAnimationState when first needed.
 * Stop zeroes every weight so the next activation blends in from nothing.
 */
using UnityEngine;


class WalkRunState : MoveState
{
    /// <summary>
    /// These constants index animStates, animWeights and currentWeights alike.
    /// </summary>
    private const int IDLE = 0;

    private const int WALK_FRONT = 1;

    private const int RUN_FRONT = 2;

    private const int WALK_BACK = 3;


    private const int RUN_BACK = 4;

    private const int WALK_LEFT = 5;

    private const int RUN_LEFT = 6;

    private const int WALK_RIGHT = 7;

    private const int RUN_RIGHT = 8;

    /// <summary>
    /// Reference movement speeds at which a walk or run clip plays at normal speed.
    /// </summary>
    private const float SPEED_WALK = 2.5f;

    private const float SPEED_RUN = 5f;




    /// <summary>
    /// A Run_Back entry may share the Walk_Back state when no run-back clip exists. Update checks
    /// for that sharing.
    /// </summary>
    readonly AnimationState[] animStates = new AnimationState[9];

    readonly float[] animWeights = new float[9];

    /// <summary>
    /// Smoothed weights actually applied, kept between calls.
    /// </summary>
    readonly float[] currentWeights = new float[9];

    public WalkRunState(Locomation loc)
        : base(loc)
    {
    }

    internal void Initialize(Animation anim)
    {
        // 获取当前动作动画

        animStates[0] = anim["Idle"];

        animStates[1] = anim[Format("Walk_Front", loc.move_state)];

        animStates[2] = anim[Format("Run_Front", loc.move_state)];

        animStates[3] = anim[Format("Walk_Back", loc.move_state)];

        animStates[4] = anim[Format("Run_Back", loc.move_state)];

        animStates[5] = anim[Format("Walk_Left", loc.move_state)];

        animStates[6] = anim[Format("Run_Left", loc.move_state)];

        animStates[7] = anim[Format("Walk_Right", loc.move_state)];

        animStates[8] = anim[Format("Run_Right", loc.move_state)];

        // Without a run-back clip, backward running reuses the walk-back state.
        if (animStates[4] == null)
        {
            animStates[4] = animStates[3];
        }

        // 默认为循环

        foreach (var _animState in animStates)
        {
            if (_animState != null)
            {
                _animState.wrapMode = WrapMode.Loop;
            }
        }
    }

    /// <summary>
    /// Clears all targets first, so only the branch taken this call gets a nonzero weight.
    /// </summary>
    internal override void Update(float speedF, float speedH)
    {
        float absF = Mathf.Abs(speedF);

        float absH = Mathf.Abs(speedH);

        for (int i = 0; i < animWeights.Length; i++)
        {
            animWeights[i] = 0f;
        }

        if (loc.dir == Locomation.Direction.Four)
        {
            // The larger of the forward and sideways speeds chooses which axis animates. A tie
            // goes to sideways.
            if (absF > absH)
            {
                // forward

                float _walkWeight = loc.walkCurve.Evaluate(absF);

                float _runWeight = loc.runSpeedCurve.Evaluate(absF);

                // Normlize may overwrite absF and absH with a reference speed, which the speed
                // settings below then use.
                float _idleWeight = Normlize(ref _walkWeight, ref _runWeight, ref absF, ref absH);

                if (speedF > 0)
                {
                    // 向前行进

                    // set animation

                    animWeights[WALK_FRONT] = _walkWeight;

                    animWeights[RUN_FRONT] = _runWeight;

                    animWeights[IDLE] = _idleWeight;

                    if (animStates[1] == null)
                    {
                        animStates[1] = GetAnimationState("Walk_Front");
                    }

                    if (animStates[2] == null)
                    {
                        animStates[2] = GetAnimationState("Run_Front");
                    }

                    // For example, absF 3.75 gives a walk playback speed of 1.5 and a run playback
                    // speed of 0.75.
                    if (animStates[1] != null) { animStates[1].speed = absF / SPEED_WALK; }

                    if (animStates[2] != null) { animStates[2].speed = absF / SPEED_RUN; }
                }
                else
                {
                    // 向后行进

                    // set animation 

                    animWeights[WALK_BACK] = _walkWeight;

                    animWeights[RUN_BACK] = _runWeight;

                    animWeights[IDLE] = _idleWeight;

                    if (animStates[3] == null)
                    {
                        animStates[3] = GetAnimationState("Walk_Back");
                    }

                    if (animStates[4] == null)
                    {
                        animStates[4] = GetAnimationState("Run_Back");

                        if (animStates[4] == null)
                        {
                            animStates[4] = animStates[3];
                        }
                    }

                    if (animStates[3] != null) { animStates[3].speed = absF / SPEED_WALK; }

                    if (animStates[4] != null) { animStates[4].speed = absF / SPEED_RUN; }
                }
            }
            else
            {
                // Sideways uses the same walk and run curves as forward.
                float _sideWeight = loc.walkCurve.Evaluate(absH);

                float _runWeight = loc.runSpeedCurve.Evaluate(absH);

                float _idleWeight = Normlize(ref _sideWeight, ref _runWeight, ref absF, ref absH);

                animWeights[IDLE] = _idleWeight;

                // A sideways speed of 0 counts as left.
                if (speedH > 0)
                {
                    // 向右偏移
                    if (animStates[WALK_RIGHT] == null)
                    {
                        animStates[WALK_RIGHT] = GetAnimationState("Walk_Right");
                    }

                    if (animStates[RUN_RIGHT] == null)
                    {
                        animStates[RUN_RIGHT] = GetAnimationState("Run_Right");
                    }

                    // set animation

                    animWeights[WALK_RIGHT] = _sideWeight;

                    animWeights[RUN_RIGHT] = _runWeight;

                    if (animStates[WALK_RIGHT] != null) { animStates[WALK_RIGHT].speed = absH / SPEED_WALK; }
                    if (animStates[RUN_RIGHT] != null) { animStates[RUN_RIGHT].speed = absH / SPEED_RUN; }
                }
                else
                {
                    // 向左偏移

                    if (animStates[WALK_LEFT] == null)
                    {
                        animStates[WALK_LEFT] = GetAnimationState("Walk_Left");
                    }

                    if (animStates[RUN_LEFT] == null)
                    {
                        animStates[RUN_LEFT] = GetAnimationState("Run_Left");
                    }

                    // set animation

                    animWeights[WALK_LEFT] = _sideWeight;

                    animWeights[RUN_LEFT] = _runWeight;

                    if (animStates[WALK_LEFT] != null) { animStates[WALK_LEFT].speed = absH / SPEED_WALK; }
                    if (animStates[RUN_LEFT] != null) { animStates[RUN_LEFT].speed = absH / SPEED_RUN; }
                }
            }
        }
        else
        {
            // Two-direction mode blends only forward and backward clips, using the larger speed
            // component. A speedF of 0 or below selects the backward clips even when the motion is
            // sideways.
            float absA = absF > absH ? absF : absH;

            float _walkWeight = loc.walkCurve.Evaluate(absA);

            float _runWeight = loc.runSpeedCurve.Evaluate(absA);

            // absA is passed for both reference parameters, so either overwrite lands in absA.
            float _idleWeight = Normlize(ref _walkWeight, ref _runWeight, ref absA, ref absA);

            if (speedF > 0)
            {
                // 向前行进

                // set animation

                if (animStates[1] == null)
                {
                    animStates[1] = GetAnimationState("Walk_Front");
                }

                if (animStates[2] == null)
                {
                    animStates[2] = GetAnimationState("Run_Front");
                }

                animWeights[1] = _walkWeight;

                animWeights[2] = _runWeight;

                animWeights[IDLE] = _idleWeight;

                if (animStates[1] != null) { animStates[1].speed = absA / SPEED_WALK; }

                if (animStates[2] != null) { animStates[2].speed = absA / SPEED_RUN; }
            }
            else
            {
                // 向后行进

                // set animation 

                if (animStates[3] == null)
                {
                    animStates[3] = GetAnimationState("Walk_Back");
                }

                if (animStates[4] == null)
                {
                    animStates[4] = GetAnimationState("Run_Back");

                    if (animStates[4] == null)
                    {
                        animStates[4] = animStates[3];
                    }
                }

                animWeights[3] = _walkWeight;

                animWeights[4] = _runWeight;

                animWeights[IDLE] = _idleWeight;

                if (animStates[3] != null) { animStates[3].speed = absA / SPEED_WALK; }

                if (animStates[4] != null) { animStates[4].speed = absA / SPEED_RUN; }
            }
        }

        // The idle state is fetched lazily like the others.
        if (animStates[0] == null)
        {
            animStates[0] = GetAnimationState("Idle");
        }

        // update current weight

        if (animStates[RUN_BACK] != null && animStates[RUN_BACK] == animStates[WALK_BACK])
        {
            // When run-back shares the walk-back state, its target weight is merged into walk-back
            // so the shared state gets the total.
            animWeights[WALK_BACK] += animWeights[RUN_BACK];

            animWeights[RUN_BACK] = 0f;
        }

        for (int i = 0; i < animWeights.Length; i++)
        {
            // Moves each weight a fifth of the way to its target per call. From 0 toward 1 this
            // gives 0.2, 0.36 and then 0.488.
            currentWeights[i] = Mathf.Lerp(currentWeights[i], animWeights[i], 0.2f);

            // Skipping the shared slot keeps its zero weight from overwriting the merged walk-back
            // weight on the same state.
            if (i == RUN_BACK && animStates[RUN_BACK] == animStates[WALK_BACK])
            {
                continue;
            }

            if (animStates[i] != null)
            {
                animStates[i].weight = currentWeights[i];

                // States whose weight is almost zero are disabled so they stop sampling.
                bool _enabled = currentWeights[i] > 0.01f;

                animStates[i].enabled = _enabled;
            }
        }
    }

    /// <summary>
    /// Adjusts the curve weights for the move type and returns the idle weight. Through ref it can
    /// also snap the caller's speeds to a reference speed so the chosen clip plays at normal speed.
    /// </summary>
    private float Normlize(ref float walkWeight, ref float runWeight, ref float absF, ref float absH)
    {
        float _idleWeight = 0f;

        switch (loc.moveType)
        {
            case Locomation.MoveType.Walk:

                // In Walk mode any speed over 0.5 means full walk, for example absF 1 gives walk
                // 1, run 0 and idle 0.
                if (absF > 0.5f || absH > 0.5f)
                {
                    walkWeight = 1;

                    absF = absH = SPEED_WALK;
                }

                runWeight = 0;

                break;

            case Locomation.MoveType.Run:

                walkWeight = 0;

                if (absF > 0.5f || absH > 0.5f)
                {
                    runWeight = 1;

                    absF = absH = SPEED_RUN;
                }

                break;

            case Locomation.MoveType.WalkAndRun:

                // Above 0.95 the blend snaps to pure run at normal playback speed.
                if (runWeight > 0.95f)
                {
                    runWeight = 1;

                    walkWeight = 0;

                    absF = absH = SPEED_RUN;
                }

                break;
        }

        // Idle fills whatever weight is left, for example walk 0.6 and run 0.3 give idle 0.1. The
        // result is clamped at 0 when the curves sum to more than 1.
        _idleWeight = 1 - walkWeight - runWeight;

        if (_idleWeight < 0)
            _idleWeight = 0;

        return _idleWeight;
    }

    /// <summary>
    /// Resets the smoothed weights too, so reactivating this state starts its blend from zero.
    /// </summary>
    internal override void Stop()
    {
        for (int i = 0; i < animWeights.Length; i++)
        {
            currentWeights[i] = 0f;

            if (animStates[i] != null)
            {
                animStates[i].weight = 0f;

                animStates[i].enabled = false;
            }
        }
    }
}
