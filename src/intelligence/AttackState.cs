using System.Collections;
using UnityEngine;
using intelligence;

/// <summary>
/// Attack loop: fires bursts while the target is in aiming range, reloads or restocks when empty,
/// dodges at random, and closes in when the player's score stops changing. Several coroutines run
/// at once and all stop on Leave.
/// </summary>
public class AttackState : BaseState {

    private const float checkgap = 3;         //目标状态检测时间间隔
    private const float TimeOneDodge = 0.5f;  //侧摆/伏低/跳跃攻击一次时间长度

    private const float DisMinHit = 10;     //敌方未波及的最近距离

    private const float DisMarch = 1;       //行进时离目标的距离

    private const float GuardGap = 1;   //警戒周边状态时间间隔

    private const int DodgeSway = 0;    //侧摆
    private const int DodgePose = 1;    //伏低
    private const int DodgeJump = 2;    //跳跃

    /// <summary>
    /// -1 means no dodge is running; a dodge coroutine resets it to -1 when done, so only one dodge
    /// runs at a time.
    /// </summary>
    private int state = -1;         //随机状态

    private int fires = 0;      //单次射击次数

    private int fireCount = 0;      //剩余射击次数

    [SerializeField]
    private float gap = 0;         //单次射击间隔

    /// <summary>
    /// -1 marks the state as inactive; CheckHit only compares scores once this has been set from a
    /// real score.
    /// </summary>
    private int prescore = -1;

    public AttackState()
        : base() { }

    /*射击初始化*/
    private void Dartle() {
        // A burst always starts full: fireCount counts down from fires to zero, then Dartle
        // refills it.
        fires = robot.firecount;
        gap = robot.firegap;
        fireCount = fires;
        prescore = 0;
    }

    /*随机状态*/
    private static int RandState() {
        // Weights are 80% sway, 10% crouch/stand and 10% jump.
        float cache = Random.Range(0.0f, 1.0f);
        if (cache <= 0.8f) {
            return DodgeSway;
        } else if (cache <= 0.9f) {
            return DodgePose;
        } else {
            return DodgeJump;
        }
    }

    public override void Enter() {
        base.Enter();
        Dartle();
        StartCoroutine(ShootTask());
        // A dodgeFreq of zero or less turns periodic dodging off; dodges can still happen while
        // reloading with cover.
        if (0 < robot.dodgeFreq) {
            StartCoroutine(DodgeTask());
        }
        StartCoroutine(CheckHit());
        StartCoroutine(GuardTask());
    }

    public override void Leave() {
        base.Leave();
        state = -1;
        prescore = -1;
    }

    /*射击任务*/
    private IEnumerator ShootTask() {
        while (enabled) {
            if (!robot.IsIdle) {
                yield return new WaitForFixedUpdate();
            } else if (robot.IsAmmoEmpty) {
                /*补给区*/
                robot.TakeIn();
                yield return new WaitForFixedUpdate();
            } else if (robot.IsClipEmpty) {
                // Reload only from idle; while reloading the robot is not idle, so later passes
                // skip straight to the first branch.
                if (robot.IsIdle) {
                    robot.Reload();
                }
                if (robot.reloadCover == 1) {
                    /*隐藏*/
                    RandDodge();
                }
                yield return new WaitForFixedUpdate();
            } else {
                RangeType range = robot.Range;
                // Out of aiming range but still reachable, the robot turns toward the target;
                // beyond reachable range the loop ends and the attack state is left.
                if (!Ranger.InAgressire(range)) {
                    if (Ranger.InReachable(range)) {
                        /*接近*/
                        robot.Enter(StateType.Orient);
                        yield return new WaitForFixedUpdate();
                        continue;
                    } else {
                        break;
                    }
                }
                robot.Leave(StateType.Orient);
                prescore = GetScore();
                if (fireCount > 0) {
                    /*射击*/
                    if (state == -1 || 0 != robot.fireDodging) {
                        // The aim-adjust pause comes only before the first shot of each burst.
                        if (fireCount == fires) {
                            yield return new WaitForSeconds(robot.fireAdjust);
                        }
                        robot.Attack();
                        --fireCount;
                        yield return new WaitForSeconds(gap);
                        if (fireCount <= 0) {
                            Dartle();
                        }
                    }
                }
                yield return new WaitForFixedUpdate();
            }
        }
        robot.Leave(StateType.Attack);
    }

    private IEnumerator DodgeTask() {
        float time = robot.dodgeTime;
        while (enabled) {
            // The first wait is shortened by dodgeTime so the first dodge comes sooner; after a
            // dodge starts it waits the full dodgeFreq.
            yield return new WaitForSeconds(robot.dodgeFreq - time);
            if (-1 != RandDodge()) {
                time = 0;
            }
        }
    }

    /*机器人随机躲避状态是否启动*/
    private int RandDodge() {
        if (-1 == state) {
            state = RandState();
            float wave = robot.dodgeWave;
            // Duration jitters by up to ±dodgeWave, e.g. time 2 and wave 0.5 give 1.5 to 2.5
            // seconds.
            float times = robot.dodgeTime + Random.Range(-wave, wave);
            if (DodgeSway == state) {
                /*侧摆*/
                StartCoroutine(Sway(times));
            } else if (DodgePose == state) {
                /*伏低*/
                StartCoroutine(Pose(times));
            } else if (DodgeJump == state) {
                /*紧急跳跃*/
                StartCoroutine(Jump());
            }
        }
        return state;
    }

    private IEnumerator Sway(float times) {
        Transform robotTrans = robot.transform;
        // Adding 0.5 rounds to the nearest step count, e.g. 1.3s / 0.5 = 2.6 gives 3 sideways
        // steps of 0.5s each.
        for (int i = 0, count = (int)(times / TimeOneDodge + 0.5f); i < count && enabled; ++i) {
            float surplus = TimeOneDodge;
            Vector3 dodgeDir = Random.Range(-1.0f, 1.0f) > 0 ? robotTrans.right : -robotTrans.right;
            dodgeDir.y = 0;
            if (robot.navMeshAgent.enabled) {
                // The agent stops path following so the manual Move is the only thing that shifts
                // the robot.
                robot.navMeshAgent.Stop();
                robot.navMeshAgent.updatePosition = true;
                var speed = robot.GetSpeed(false) * dodgeDir;
                robot.soldier.Speed = speed;
                var anima = robot.animationAct;
                anima.EnterRun();
                while (enabled && robot.soldier.alive && robot.navMeshAgent.enabled && surplus > 0) {
                    surplus -= Time.deltaTime;
                    robot.navMeshAgent.Move(speed * Time.deltaTime);
                    yield return 0;
                }
            } else {
                // With the agent disabled the robot cannot be moved, so the sway ends early but
                // state is still reset.
                break;
            }
        }
        robot.animationAct.EnterIdle();
        state = -1;
    }

    private IEnumerator Pose(float times) {
        if (robot.soldier.crouching) {
            robot.soldier.Stand();
        } else {
            robot.soldier.Crouch();
        }
        yield return new WaitForSeconds(times);
        state = -1;
    }

    private IEnumerator Jump() {
        if (!robot.soldier.jumping) {
            robot.soldier.Jump();
            while (robot.soldier.jumping) {
                yield return new WaitForFixedUpdate();
            }
        }
        state = -1;
    }

    private IEnumerator CheckHit() {
        while (enabled) {
            // Waits until shooting has recorded a score and a dodge is running before it checks
            // for progress.
            if (-1 == prescore || -1 == state) {
                yield return new WaitForSeconds(TimeOneDodge);
            } else {
                yield return new WaitForSeconds(checkgap);
                int score = GetScore();
                // No score gain over checkgap seconds means the shots are not landing, so the
                // robot advances to DisMarch short of the target.
                if (score == prescore && null != robot.target) {
                    /*接近敌人*/
                    float dis = robot.ViewTarget.magnitude;
                    if (dis > DisMinHit) {
                        robot.Move(robot.target.trans.position, dis - DisMarch, true, true);
                    } else {
                        // Within DisMinHit the robot stops trying to advance, and this check ends
                        // for the rest of the state.
                        break;
                    }
                }
                prescore = score;
            }
        }
    }

    private IEnumerator GuardTask() {
        while (enabled) {
            if (Status.HasCompete) {
                RangeType range;
                Warrior target = robot.SeekObject(out range);
                // Only switches to a different target that is in reachable range.
                if (null != target && target != robot.target && Ranger.InReachable(range)) {
                    robot.target = target;
                    robot.Range = range;
                }
            }
            yield return new WaitForSeconds(GuardGap);
        }
    }

    private int GetScore() {
        var cache = client.DataPool.GetPlayerData(robot.soldier.roleid);
        // No player data counts as score 0.
        return null != cache ? cache.score : 0;
    }
}
namespace intelligence {
    public sealed class Ranger {

        /*可达范围，瞄准范围*/
        public static bool InReachable(RangeType range) {
            // Reachable includes the aiming ranges, so anything that passes InAgressire also
            // passes this.
            return RangeType.Reachable == range || RangeType.Aiming == range || RangeType.Ballistic == range;
        }

        /*瞄准范围*/
        public static bool InAgressire(RangeType range) {
            return RangeType.Aiming == range || RangeType.Ballistic == range;
        }

        /*警觉范围*/
        public static bool InPerception(RangeType range) {
            return RangeType.Vision == range;
        }

        /*飞弹威胁、策应范围*/
        public static bool IsLocated(RangeType range) {
            // Every range except None and Cover counts as located.
            return RangeType.None != range && RangeType.Cover != range;
        }

    }
}
