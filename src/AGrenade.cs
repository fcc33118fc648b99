/*
 * A physics grenade. While held, its collider is a trigger. Trigger attaches a wake trail, makes
 * the collider solid and enables DontGoThroughThings. On collision, a triggered grenade with a
 * blast type explodes if its owner is related to the local player, and does nothing further once
 * it has timed out. Otherwise it plays the bounce sound and damps its first bounce.
 * OnContinousCollisionDetected applies the same explode rule for hits reported by continuous
 * detection.
 */
using UnityEngine;
using client;

[RequireComponent(typeof(Rigidbody))]

public class AGrenade : AProjectile
{
    public GameObject ring;

    protected int blastType; // 0-not blast, 1- trigger and wait, 2-trigger and blast
    private bool slowDown;
    private DontGoThroughThings goThroughThings;

    protected override void Awake()
    {
        if (collider != null)
        {
            collider.isTrigger = true;
        }

        goThroughThings = GetComponent<DontGoThroughThings>();
        // CurrentRoom.instance must exist when the grenade wakes up.
        if (CurrentRoom.instance.isBlackMode)
            gameObject.AddComponent<Light>().type = LightType.Point;

        NGUITools.SetLayer(gameObject, 17);
        cachedTrans = transform;
    }

    public override void Configure(int id)
    {
        var data = GameData.instance.GetGrenade(id);
        if (data != null)
        {
            flexibility = data.flexibility;
            blastTime = data.blastTime;
            impactRange = data.impactRange;
            impactTime = data.impactTime;
            falloff = data.falloff;
            takeinID = data.takinSound;
            blastID = data.blastSound;
            blastEffect = data.blastEffect;
            blindTime = data.blindTime;
            blastType = data.blastType;
        }
        // The mass is forced to 0.1 even when no data is found for the id.
        rigidbody.mass = .1f;

        // The base Configure runs after the fields are copied, so it sees the loaded values.
        base.Configure (id);
    }

    public override void Prepare()
    {
        if (ring != null) ring.SetActive(false);
        base.Prepare();
    }

    public override void Trigger()
    {
        TrailEffect();

        if (collider != null)
        {
            collider.isTrigger = false;
        }

        base.Trigger();
        goThroughThings.enabled = true;
    }

    private void TrailEffect()
    {
        var trail = ACache.GetPrototype(ACache.GrenadeWake);
        var trailObj = (GameObject)Instantiate(trail, transform.position, Quaternion.identity);
        var trailTransform = trailObj.transform;
        // The trail is parented at the grenade's origin, so it follows the grenade in flight.
        trailTransform.parent = transform;
        trailTransform.localPosition = Vector3.zero;
        trailTransform.localRotation = Quaternion.identity;
    }
		
	public virtual void OnCollisionEnter(Collision collision)
	{
	    // Uses the first contact point, or the grenade's own position when there are no contacts.
	    var point = (collision.contacts.Length > 0 ? collision.contacts[0].point : transform.position);
	    if (DataPool.IsRelated(owner.roleid) && triggered && blastType > 0)
        {
            // The explode path returns before the bounce sound, so an exploding or timed-out
            // grenade makes no bounce noise.
            if (!IsTimeOut) Explode(owner.roleid, point);
            return;
        }
        else
        {
            Level.Instance.PlayAudio(takeinAudio, point, 1f, true);
        }
	    
		// Damping applies at most once per grenade, on the first collision that reaches this
		// point. If no contact matches either branch, the flag is still set and no later damping
		// happens.
		if(!slowDown) 
		{
			slowDown = true;
            foreach (var contact in collision.contacts)
            {
                var normal = contact.normal;
                
                if(normal.y > .5f)
                {
                    var v = rigidbody.velocity; v.y = 0f;
				    // On a floor-like normal (y > 0.5), horizontal speed is halved and replaced by
				    // a vertical speed of 2 × flexibility. For example, flexibility 1.5 gives 3
				    // upward.
				    rigidbody.velocity = v * .5f + Vector3.up * 2f * flexibility;
                    return;
                }
                else if(normal.x*normal.x + normal.z*normal.z > .75f)
                {
                    // For a wall-like normal, whose horizontal length squared is above 0.75, a
                    // push of 3.5 along the normal is added.
                    rigidbody.velocity += normal * 3.5f; return;
                }
            }
		}
	}

    public void OnContinousCollisionDetected(Vector3 point)
    {
        if (DataPool.IsRelated(owner.roleid) && triggered && blastType > 0)
        {
            if (!IsTimeOut) Explode(owner.roleid, point);
            return;
        }
    }
}
