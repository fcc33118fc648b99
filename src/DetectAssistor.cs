/*
 * Decides, each time it is asked, whether the player's screen-center ray is on an enemy warrior,
 * and publishes the result through static properties that other code reads. Detecting and Aiming
 * both cast from the screen center; AimTarget confirms a hit is a live, visible warrior on another
 * side and records Aimed and Assailable through SetDetect. All state is static and belongs to the
 * one Warrior this component is attached to. AimingAuto and Allowable share a per-weapon cache
 * that Resets invalidates.
 */
using UnityEngine;

public class DetectAssistor : MonoBehaviour
{
    /// <summary>
    /// Ray mask with every layer except 13 and 16.
    /// </summary>
    private const int AssailableLayer = ~((1 << 13) | (1 << 16));
    private static Warrior warrior;

    public static bool Detected { get; private set; }
    public static bool Aimed { get; private set; }
    public static bool Assailable { get; private set; }
    public static Vector3 HitPoint { get; private set; }
    private static int weaponId = -1;
    private static float fireRange;
    private static bool weaponAllowable = false;

    #region Detect

    /// <summary>
    /// HitPoint only changes when detect is true; otherwise it keeps its previous value.
    /// </summary>
    private static void SetDetect(bool aim, bool detect, Vector3 point)
    {
        Aimed = aim;
        Detected = detect;
        if (detect) HitPoint = point;
    }

    private static void SetDetect(bool aim, bool detect, bool avail, Vector3 point)
    {
        SetDetect(aim, detect, point);
        Assailable = avail;
    }

    private static bool IsSighted
    {
        get
        {
            return warrior && warrior.weapon && warrior.weapon.Prepared;
        }
    }

    public static float DetectScope
    {
        get
        {
            // 1.5 normally, 2.0 while the weapon is prepared.
            return 1.5f + (IsSighted ? 0.5f : 0);
        }
    }

    public static float DetectFocus
    {
        get
        {
            return Consts.DetectFocus + (IsSighted ? 5 : 0);
        }
    }

    public static float FireAutoScope
    {
        get
        {
            return 0.3f;
        }
    }

    public static float FocusSpeed(float dis)
    {
        // Grows with distance: at dis 0 the result is DetectFocus * 0.8, and at dis 100 it is
        // DetectFocus * 1.0.
        return DetectFocus * (4f + dis / 100f) * 0.2f;
    }

    public void Awake()
    {
        warrior = GetComponent<Warrior>();
        Resets();
    }

    public void OnDestroy()
    {
        // Statics outlive the component, so clearing warrior makes every weapon-based check report
        // false.
        warrior = null;
        Resets();
    }

    public static Warrior Detecting()
    {
        // With auto aiming off, the method returns without touching the published state.
        if (!client.DataPool.AutoAiming) return null;

        if (Lod.LodCamera != null)
        {
            Ray ray = Consts.ScreenCenterRay;
            Warrior w = AimTarget(ray, 100);
            if (w != null) return w;

            float ds = DetectScope;
            // Starts the sphere cast ds ahead so the sphere does not begin around the camera; the
            // following GetPoint(-ds) moves the origin back.
            ray.origin = ray.GetPoint(ds);

            RaycastHit[] hits = Physics.SphereCastAll(ray, ds, 100, 1 << 16);
            ray.origin = ray.GetPoint(-ds);

            foreach (RaycastHit r in hits)
            {
                GameObject go = NGUITools.GetRoot(r.collider.gameObject);
                w = go.GetComponent<Warrior>();
                if (!w || !w.alive || w.Invisible || Util.IsSimilar(w.side, warrior.side)) continue;

                // A line-of-sight ray toward the sphere hit; it only counts if the first collider
                // it reaches is that same collider.
                ray.direction = r.point - ray.origin;
                RaycastHit h;
                if (Physics.Raycast(ray, out h, Mathf.Infinity, 1114113) && h.collider == r.collider)
                {
                    // A target that is merely near the center marks Detected and its point, but
                    // the method still returns null.
                    SetDetect(false, true, r.point);
                    return null;
                }
            }
        }

        SetDetect(false, false, Vector3.zero);
        return null;
    }

    public static Warrior Aiming()
    {
        if (AimingAuto && Lod.LodCamera != null)
        {
            Warrior w = AimTarget(Consts.ScreenCenterRay, fireRange, FireAutoScope);
            if (w != null) return w;
        }

        SetDetect(false, false, false, Vector3.zero);
        return null;
    }

    private static bool AimingAuto
    {
        get
        {
            if (warrior == null || warrior.weapon == null || !warrior.alive) return false;

            AWeapon wp = warrior.weapon;
            // Weapon stats are re-read only when the weapon id changes; Resets sets -1 so the next
            // read refreshes.
            if (wp.id != weaponId)
            {
                weaponId = wp.id;
                fireRange = wp.RangeFireAuto;
                weaponAllowable = wp.AssistRange > 0;
            }

            return fireRange > 0;
        }
    }

    private static Warrior AimTarget(Ray ray, float range)
    {
        RaycastHit h;
        if (Physics.Raycast(ray, out h, range, AssailableLayer))
        {
            // The first collider hit blocks the check when its layer is not a hit layer, even if a
            // warrior lies behind it.
            if (!Config.IsHitLayer(h.collider.gameObject.layer))
            {
                return null;
            }
            GameObject go = NGUITools.GetRoot(h.collider.gameObject);
            Warrior w = go.GetComponent<Warrior>();
            if (w != null && w.alive && !w.Invisible && !Util.IsSimilar(w.side, warrior.side))
            {
                SetDetect(true, false, client.DataPool.IsAssailable(w.roleid), h.point);
                return w;
            }
        }
        return null;
    }

    private static Warrior AimTarget(Ray ray, float range, float radius)
    {
        // The exact ray is tried first; the sphere of this radius only widens the search when it
        // misses.
        Warrior w = AimTarget(ray, range);
        if (w != null) return w;

        RaycastHit h;
        
        if (Physics.SphereCast(ray, radius, out h, range, AssailableLayer))
        {
            if (!Config.IsHitLayer(h.collider.gameObject.layer))
            {
                return null;
            }
            GameObject go = NGUITools.GetRoot(h.collider.gameObject);
            w = go.GetComponent<Warrior>();
            if (w != null && w.alive && !w.Invisible && !Util.IsSimilar(w.side, warrior.side))
            {
                SetDetect(true, false, client.DataPool.IsAssailable(w.roleid), h.point);
                return w;
            }
        }

        return null;
    }

    public static bool Allowable
    {
        get
        {
            // Dark mode disables assistance before any weapon is checked.
            if (client.DataPool.IsDarkMode)
            {
                return false;
            } 

			if (warrior == null || warrior.weapon == null || !warrior.alive) return false;

            AWeapon wp = warrior.weapon;
            if (wp.id != weaponId)
            {
                weaponId = wp.id;
                fireRange = wp.RangeFireAuto;
                weaponAllowable = wp.AssistRange > 0;
            }

            return weaponAllowable;
        }
    }

    private void Resets()
    {
        Aimed = false;
        Detected = false;
        
        weaponId = -1;
        fireRange = -1;
        weaponAllowable = false;
    }

    #endregion


}
