/*
 * Runs a corpse's lifetime after death. Play registers the body in a static role-id map, places a
 * dead mark on the nav map and starts PlayAnimation. That coroutine waits a frame and picks a
 * clip. It then sinks the body for deadType 3, or otherwise slides it for headshots and drops it
 * until grounded, waits out the remaining time and hands the body back to Spawner. Remove and
 * Clear stop timers, release bodies and drop dead marks. A newer Play for the same role replaces
 * the map entry without releasing the older body, which later releases only itself.
 */
using client.data;
using client;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LieDown : MonoBehaviour
{
    static readonly Dictionary<int, LieDown> lieDowns = new Dictionary<int, LieDown>();

    protected int lieroleid;
    protected int direction;
    protected int deadType;

    protected Animation anim;
        
    Transform trans;

    Lod lod;

    static float MaxTime
    {
        get
        {
            // Bodies last 3 seconds in PvE and 10 otherwise, unless the clip is longer.
            return DataPool.IsPvEMode ? 3f : 10f;
        }
    }
    
    public static bool Remove(int roleid)
    {
        LieDown lieDown;
        if (lieDowns.TryGetValue(roleid, out lieDown))
        {
            if (lieDown != null && lieDown.gameObject != null)
            {
                // The pooled body stays active, so its timer is stopped here as Clear does.
                lieDown.StopAllCoroutines();
                Spawner.Destroy(lieDown.gameObject, false, false);
            }
            lieDowns.Remove(roleid);

            if (NavMap.instance != null)
                NavMap.instance.RemoveDeadMark(roleid);

            // Reports true whenever an entry existed, even if its body was already gone.
            return true;
        }
        return false;
    }

    public static void Clear()
    {
        foreach (LieDown lieDown in lieDowns.Values)
        {
            if (lieDown != null && lieDown.gameObject != null)
            {
                lieDown.StopAllCoroutines();
                Spawner.Destroy(lieDown.gameObject, false, false);
                // Dead marks are dropped only for bodies still present, but the map is emptied
                // regardless.
                if (NavMap.instance != null)
                    NavMap.instance.RemoveDeadMark(lieDown.lieroleid);
            }
        }
        lieDowns.Clear();
    }

    public bool headfly;
    public float headfly_dis_f = 2.0f;
    public float headfly_time_f = 0.2f;
    public float headfly_dis_b = 2.0f;
    public float headfly_time_b = 0.25f;

    private float headfly_vel = 2.0f;

    public void Awake()
    {
        // Only the front and back timings differ by name prefix; both branches enable head fly.
        if (name.StartsWith("CH_M"))
        {
            headfly = true;
            headfly_dis_f = 2.0f;
            headfly_time_f = 0.24f;
            headfly_dis_b = 2.0f;
            headfly_time_b = 0.34f;
        }
        else
        {
            headfly = true;
            headfly_dis_f = 2.0f;
            headfly_time_f = 0.27f;
            headfly_dis_b = 2.0f;
            headfly_time_b = 0.27f;
        }

        trans = transform;
        anim = animation;
        anim.Sample();

        if (gameObject.GetComponent<ShaderFilter>() == null)
        {
            gameObject.AddComponent<ShaderFilter>();
        }

        lod = GetComponentInChildren<Lod>();
        if (lod != null)
        {
            // The LOD stays off while the body sits pooled and is turned on in Play.
            lod.enabled = false;
        }
    }

    public void Play(int roleid, int dir, int killtype, Vector3 pos)
    {
        // Overwrites any earlier entry for this role without releasing that body.
        lieDowns[roleid] = this;

        lieroleid = roleid;
        direction = dir;
        deadType = killtype;

        if (this.lod != null)
        {
            this.lod.enabled = true;
        }
        StartCoroutine(PlayAnimation(pos));
        trans.localScale = DataPool.GetPlayerScale(roleid) * Vector3.one;
        if (NavMap.instance)
        {
            NavMap.instance.CreateDeadMark(roleid, DataPool.GetPlayerData(roleid).side, pos);
        }
    }

    bool isGrounded
    {
        get
        {
            Ray ray = new Ray(trans.position + Vector3.up, -Vector3.up);
            // Casts 1.15 units down from 1 unit above the pivot against layer mask 1, so the
            // ground must be within 0.15 units below the pivot.
            return Physics.Raycast(ray, 1.15f, 1);
        }
    }

    IEnumerator PlayAnimation(Vector3 pos)
    {
        // Without this wait the coroutine would run before Play sets the role's scale, since
        // StartCoroutine runs until the first yield.
        yield return 0;
        string animName = AnimationName;
        AnimationState state = anim[animName];
        if (state == null)
        {
            animName = "Die";
            state = anim[animName];
        }
        if (state != null)
        {
            anim.Play(animName, PlayMode.StopAll);
            float duration;
            if (deadType == 3)
            {
                // Sinks for 2 seconds, chasing a target that drops 5 units per second; duration
                // ends near zero, so the final wait is short.
                duration = 2;
                while (duration > 0f)
                {
                    float deltaTime = Time.deltaTime;
                    pos += -5 * deltaTime * Vector3.up;
                    trans.localPosition = Vector3.Lerp(trans.localPosition, pos, 5 * Time.deltaTime);
                    yield return 0;
                    duration -= Time.deltaTime;
                }
            }
            else
            {
                Vector3 forward = trans.forward;
                float flytime = 0.0f;

                int dir = 1;

                headfly_vel = 0.0f;

                if (headfly)
                {
                    float headfly_dis = direction == 0 ? headfly_dis_f : headfly_dis_b;
                    float headfly_time = direction == 0 ? headfly_time_f : headfly_time_b;
                    // Only headshots (deadType 2) slide; other deaths just fall to the ground.
                    float disfly = deadType == 2 ? headfly_dis : 0.0f;
                    dir = direction == 0 ? 1 : -1;

                    //处理人物尸体背后是墙的情况
                    RaycastHit hit;
                    if (disfly > 0.0f && Physics.Raycast(trans.position + Vector3.up * 0.5f, dir * forward, out hit, disfly, 1048577))
                    {
                        // Stops half a unit short of the hit; a hit nearer than 0.5 gives a
                        // negative distance and no slide.
                        disfly = hit.distance - 0.5f;
                    }

                    headfly_vel = headfly_dis / headfly_time;
                    // For example, CH_M front gives a speed of 2 / 0.24 ≈ 8.33; a wall at 1.2
                    // gives disfly 0.7 and flytime 0.24 × 0.7 / 2 = 0.084 s, moving the body 0.7
                    // units.
                    flytime = headfly_time * disfly / headfly_dis;
                }

                // For example, a 1.5 second clip in PvE gives max(3, 2.5) = 3; time spent falling
                // is taken off before the final wait.
                duration = Mathf.Max(MaxTime, state.length + 1);

                bool grounded = this.isGrounded;
                while (flytime > 0.0f || !grounded && duration > 0.0f)
                {
                    if (!grounded)
                    {
                        trans.localPosition -= 5 * Time.deltaTime * Vector3.up;
                    }
                    if (flytime > 0.0f)
                    {
                        trans.localPosition += dir * headfly_vel * forward * Time.deltaTime;
                    }
                    yield return 0;
                    duration -= Time.deltaTime;
                    flytime -= Time.deltaTime;

                    grounded = this.isGrounded;
                }
            }
            yield return new WaitForSeconds(duration);
        }
        LieDown current;
        // Only the body still registered for its role clears the entry and dead mark; a replaced
        // body just releases itself.
        if (lieDowns.TryGetValue(this.lieroleid, out current) && current == this)
        {
            Remove(this.lieroleid);
        }
        else
        {
            Spawner.Destroy(gameObject, false, false);
        }

        if (this.lod != null)
        {
            this.lod.enabled = false;
        }
    }

    string AnimationName
    {
        get
        {
            // For example, deadType 2 with direction 1 gives "HeadShot_Back_L"; a missing clip
            // falls back to "Die" in PlayAnimation.
            StringBuilder builder = new StringBuilder(deadType == 2 ? "HeadShot" : "Die");

            switch (direction)
            {
                case 0:
                    builder.Append("_Front_L");
                    break;
                case 1:
                    builder.Append("_Back_L");
                    break;
                default:
                    builder.Append("_Back_L");
                    break;

            }

            return builder.ToString();
        }
    }
}
