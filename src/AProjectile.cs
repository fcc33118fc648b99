/*
 * Abstract base for thrown projectiles on a timed fuse. CreateProjectile runs as a coroutine: it
 * waits for the gun prefab to load, then spawns and places it. It then sets owner, id and serial,
 * registers the projectile with ProjectileLogger, launches it with a velocity and calls Trigger to
 * start the fuse. Each FixedUpdate checks IsTimeOut and calls Explode once the fuse runs out.
 * Explode may report the blast through the owner, then calls Present for audio and effects.
 * Present finishes with Dispose, which nulls cachedTrans, so any later Explode or Present call
 * skips its guarded work.
 */
using UnityEngine;

using System.Collections;

using client;

using com.syvanex.data;

public abstract class AProjectile : AObject
{
	/// <summary>
	/// Added to the fuse only for projectiles whose owner is not the user: with blastTime 2, a
	/// user's grenade goes off 2 s after Trigger and anyone else's after 7 s.
	/// </summary>
	private const float offDelay = 5.0f;

	protected int blindTime;

	protected int takeinID;

	protected int blastID;
	protected AudioArg takeinAudio;

	protected AudioArg blastAudio;

	[HideInInspector]
	public Warrior owner;

	protected bool triggered;
	
	protected float flexibility = 1.0f;

	protected float blastTime = 2f;

	protected float impactRange = 8f;

	protected float impactTime = 1.0f;

	protected float falloff = 0.5f;

	protected int blastEffect = 1;

	protected int trailEffect = -1;

	[HideInInspector]
	public int serial = -1;

	[HideInInspector]
	public int skillid = -1;
	
	protected AProjectile(){} 
	
	public Transform cachedTrans { get; protected set; }
	
	/// <summary>
	/// Starts at float.MaxValue so IsTimeOut stays false until Trigger sets a real deadline.
	/// </summary>
	private float triggerTime = float.MaxValue;
	
	protected override void Awake()
	{
		base.Awake();
		// A non-null cachedTrans also marks the projectile as live; Dispose clears it, and Explode
		// and Present check it before doing anything.
		cachedTrans = base.transform;
	}

	public virtual void FixedUpdate()
	{
		if (IsTimeOut)
		{
			// Cleared before exploding so the next physics step does not fire again, even when an
			// override of Explode skips Dispose; owner must be set here.
			triggered = false;
			Explode(owner.roleid, transform.position);
		}
	}

	public virtual void Explode(int roleid, Vector3 pos)
	{
		var isRelated = DataPool.IsRelated(roleid);
		// The owner is only asked to report the blast for a related roleid with an assigned serial
		// (not the -1 default) on a projectile not yet disposed; the local presentation runs in
		// every case.
		if (isRelated && serial != -1 && cachedTrans != null)
		{
			owner.ExplodeGrenade(pos, id, serial);
		}
		Present (pos);
	}

	/// <summary>
	/// takeinID and blastID are read here, so they must hold their final values before Configure is
	/// called.
	/// </summary>
	public virtual void Configure (int id)
	{
		this.id = id;
		takeinAudio = AudioTools.FromAudio (takeinID);
		blastAudio = AudioTools.FromAudio (blastID);
	}
	
	public virtual void Prepare(){}
	
	public virtual void Trigger()
	{
		triggered = true;
		// Example: user owner and blastTime 2 at Time.time 10 gives a deadline of 12; any other
		// owner gets 17.
		triggerTime = Time.time + blastTime + (isUser ? 0.0f : offDelay);
	}
	
	protected bool isUser
	{
		get {
			return owner != null && owner.isUser;
		}
	}
	
	protected bool IsTimeOut
	{
		get {
			return triggered && Time.time >= triggerTime;
		}
	}

	protected virtual void Present(Vector3 pos)
	{
		if (cachedTrans != null)
		{
			Level.Instance.PlayAudio(blastAudio, pos);
			// Audio plays even for an inactive object, but effects are spawned only while it is
			// active in the hierarchy.
			if (gameObject != null && gameObject.activeInHierarchy)
				PresentEffects(pos);
			Dispose();
		}
	}

	public virtual void Dispose()
	{
		StopAllCoroutines();
		triggered = false;
		cachedTrans = null;
		ProjectileLogger.Remove(this);
	}

	protected void PresentEffects (Vector3 pos)
	{
		var effectid = blastEffect;
		var effectName = EffectConfigs.Instance.GetFightEffect(effectid);
		if (string.IsNullOrEmpty(effectName))
			return;

		
		// A cached prototype is instantiated at once; otherwise the effect is handed to Level by
		// name to be created from its cache.
		var tobeload = ACache.GetPrototype(effectName);
		if (tobeload != null)
		{
			Instantiate(tobeload, pos, Quaternion.identity);
		}
		else
		{
			Level.Instance.AddCacheEffect (pos, Vector3.zero, effectName, 0.0f);
		}
	}
	
	public static IEnumerator CreateProjectile(Item ammo, Vector3 pos, Vector3 speed, Warrior creator, int serial = -1, bool playAudio = true)
	{
		var loader = Level.Instance.AssetLoader;
		// Must be run as a coroutine; the prefab lookup below depends on this load having
		// finished.
		yield return Level.Instance.StartCoroutine (loader.LoadGunPrefab (ammo.resource, ammo.tex));
		var prototype = AssetLoader.GetTpsGunPrefab (ammo.resource);
		var cachedGrenade = (GameObject)Instantiate (prototype);
		var matHolder = AssetLoader.GetTpsMaterialHolder (ammo.resource, ammo.tex);
		if (matHolder != null)
		{
			matHolder.Apply (cachedGrenade);
		}
		var grenadeTrans = cachedGrenade.transform;
		grenadeTrans.position = pos;
		// Faces the model along the launch velocity, then turns it a further -90 degrees about the
		// Y axis.
		grenadeTrans.rotation = Quaternion.Euler (0.0f, -90f, 0.0f) * 
			Quaternion.LookRotation (speed);

		var projectile = cachedGrenade.GetComponent<AProjectile> ();
		projectile.owner = creator;
		projectile.Configure (ammo.id);
		projectile.serial = serial;
		// Registration happens here, and Dispose removes the projectile again.
		ProjectileLogger.Push (projectile, creator.isUser);
		NGUITools.SetLayer (cachedGrenade, 17);
		var grenadeRigidBody = cachedGrenade.rigidbody;
		// The body must be non-kinematic so the physics engine moves it with the assigned
		// velocity.
		grenadeRigidBody.isKinematic = false;
		grenadeRigidBody.velocity = speed;
		// Trigger comes last, after owner and serial are set, because the fuse length depends on
		// owner.isUser.
		projectile.Trigger ();
		if (playAudio)
		{
			var launchAudio = AGunAudio.GetGunAudio(ammo.id);
			Level.Instance.PlayAudio (launchAudio.FireAudio, pos);
		}
	}
}
