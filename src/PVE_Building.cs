/*
 * Represents one defended structure in a PVE level through static state set by the latest
 * instance's Awake. That state is a center, a current radius that starts at the wall radius and
 * shrinks to the core radius once the wall breaks, and a broken flag. Static methods show, break
 * and burst the structure, test whether a point is inside the wall, and place positions on its
 * circle. After OnDestroy clears the instance, most of them do nothing.
 */
using System;
using UnityEngine;

public class PVE_Building : MonoBehaviour {
    public const int ID = -5;

    public static event Action WallBroken;

    public static Vector3 Center { get; private set; }

    public static float Radius { get; private set; }

    public float wall_radius = 8.5f;

    public float core_radius = 1.5f;

    static float Rad = 0.2617994f, RandRad;

    /// <summary>
    /// Angles step by Rad for each unit of the absolute id, starting from the RandRad offset. For
    /// example, id -2 with RandRad 0 gives 0.5235988 radians on a circle of the current Radius.
    /// </summary>
    public static Vector3 Pos(int id) {
        float rad = RandRad + Rad * Mathf.Abs(id);
        return Center + Radius * new Vector3(Mathf.Cos(rad), 0, Mathf.Sin(rad));
    }

    public static bool IsBuild(int id) { return ID == id; }

    public static bool IsCircle(Vector3 pos, float extend = 0f) {
        // extend widens the test only while the wall stands, and the test uses wall_radius even
        // after Radius has shrunk.
        return instance != null && Vector3.Distance(pos, Center) < instance.wall_radius + (wall_broken ? 0f : extend);
    }

    public ParticleSystem core;

    public GameObject wall;

    public ParticleSystem burst;

    public GameObject fence;

    private static bool wall_broken = false;

    static PVE_Building instance;

    protected void Awake() {
        instance = this;
        wall_broken = false;
        wall_radius = 8.5f;
        core_radius = 1.5f;
        Radius = wall_radius;
        Center = transform.position;
        burst.gameObject.SetActive(false);
        RandRad = 0f;
        Rad = 0.2617994f;
    }

    protected void OnDestroy() {
        instance = null;
    }

    /// <summary>
    /// The offset is round times half pi; for example, round 3 gives 4.712389 radians.
    /// </summary>
    public static void CalRadian(int round) {
        RandRad = round * Mathf.PI * 0.5f;
    }

    public static void Show() {
        if (instance != null) {
            instance.core.gameObject.SetActive(true);
            instance.core.Play(true);
            if (instance.fence != null) instance.fence.SetActive(true);
            wall_broken = false;
        }
    }

    /// <summary>
    /// Runs only once until Show resets the flag, and WallBroken fires after Radius has already
    /// shrunk to the core radius.
    /// </summary>
    public static void Broken() {
        if (!wall_broken && instance != null) {
            instance.wall.SetActive(false);
            if (instance.fence != null) instance.fence.SetActive(false);
            Radius = instance.core_radius;
            wall_broken = true;
            if (WallBroken != null)
                WallBroken();
        }
    }

    public static void HitWall(Vector3 pos) {
        if (!wall_broken) {
            Level.Instance.AddCacheEffect(pos, Vector3.zero, "P_HitWall");
        }
    }

    // 不能在Show 每次Activate都会reserve新的
    void Start() {
        Level.Instance.LoadDynamicAssets("P_HitWall", ResearveHitWall);
    }

    private void ResearveHitWall(BundleItem item) {
        Spawner.Reserve(item.getResource<GameObject>(), 5);
    }

    public static void Burst() {
        if (instance != null) {
            instance.core.Stop();
            instance.core.Clear(true);
            instance.core.gameObject.SetActive(false);
            instance.burst.gameObject.SetActive(true);
            instance.burst.Play(true);
        }
    }

    public static bool Wall_broken { get { return wall_broken; } }
}
