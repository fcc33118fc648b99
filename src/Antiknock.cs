/*
 * Holds identity, health and movement settings for an in-scene actor, which subclasses can
 * override. Init stores the role id and fixed movement defaults. When DataPool.IsWeightLoss is set
 * and a current map exists, it replaces only jump height and gravity with that map's values. Awake
 * caches the transform.
 */
using com.syvanex.data;
using UnityEngine;
using client;

public class Antiknock : MonoBehaviour
{
    [HideInInspector]
    public Transform trans;

    public virtual int roleid
    {
        get;
        protected set;
    }

    public virtual bool alive
    {
        get
        {
            return true;
        }
    }

    public virtual int side
    {
        get
        {
            return 4;
        }
    }

    public virtual int hp
    {
        get;
        set;
    }

    public float VelocityRun { get; protected set; }

    public float VelocityWalk { get; protected set; }

    public float VelocityCrouchWalk { get; protected set; }

    public float JumpHeight { get; protected set; }

    public float Gravity { get; protected set; }

    public virtual void Init(int rid)
    {
        roleid = rid;

        VelocityRun = 7;
        VelocityWalk = 3.5f;
        // A quarter of the run speed: 7 / 4 = 1.75.
        VelocityCrouchWalk = 7 / 4f;
        JumpHeight = 1;
        Gravity = 10;

        if (DataPool.IsWeightLoss)
        {
            Map map = DataPool.CurrentMap;
            if (map != null)
            {
                JumpHeight = map.jumpHeight;
                Gravity = map.gravity;
            }
        }
    }

    public virtual void Awake()
    {
        trans = transform;
    }
}
