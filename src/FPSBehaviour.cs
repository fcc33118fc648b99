/*
 * Shared first-person behaviour that caches the mover, position syncher, rotator, death animation
 * and nav obstacle in Awake and switches them on or off together through EnableComponents. On
 * death it plays die audio and disables control. In hider mode it then adds a death effect and
 * enables the main camera; otherwise it plays the death animation. Die is then called and the
 * field of view is reset. OnRelive stops the death animation and re-enables everything.
 */
using UnityEngine;
using client;
using com.syvanex.gclient;

public abstract class FPSBehaviour : BaseBehaviour
{
    protected AWeapon weapon;
    protected DeadAnimation deadAnimation;
    protected NavMeshObstacle obstacle;
	
	private TouchMover touchMover;
	private PosSyncherServer synchServer;
	private TouchRotator rotator;
	
	public Warrior AutoAim { get; protected set; }

    /// <summary>
    /// Keeps the current weapon reference; EnableComponents(false) clears it again.
    /// </summary>
    public void WeaponSwitched(AWeapon newWeapon)
    {
        this.weapon = newWeapon;
    }

    protected override void Awake() 
    {
        base.Awake();

        this.deadAnimation = GetComponent<DeadAnimation>();
        this.obstacle = GetComponent<NavMeshObstacle>();
		this.touchMover = GetComponent<TouchMover>();
		this.synchServer = GetComponent<PosSyncherServer>();
		this.rotator = GetComponentInChildren<TouchRotator>();
    }
	
	private void KilledTask(int attacker, int killtype)
	{
		this.EnableComponents(false);
		if (DataPool.IsHeroHider)
        {
            Level.Instance.AddCacheEffect(this.warrior.trans.position, Vector3.zero, this.warrior.seekProp.deathEffect, 0f);
            Level.Instance.EnableMainCamera();
        }
        else
		if (this.deadAnimation != null)
		{
			this.deadAnimation.Play(attacker, killtype);
		}
	}
	
	/// <summary>
	/// touchMover, synchServer and rotator are used without null checks, so they must have been
	/// found in Awake; only the obstacle is optional. Position sync runs only when enabled and
	/// Status.online are both true.
	/// </summary>
	public override void EnableComponents(bool enable)
	{
		this.touchMover.enabled = enable;
		this.synchServer.enabled = enable && Status.online;
		this.rotator.enabled = enable;
		if (!enable)
		{
			this.weapon = null;
		}
		if (this.obstacle != null)
		{
			this.obstacle.enabled = enable;
		}
	}
	
	public override void OnHurt(int attacker, Vector3 dir, TargetDamage damage)
	{
		if (damage.hpdamage > 0)
		{
		}
	}

    public override void OnKilled(int attacker, int killtype)
	{
		this.warrior.PlayDieAudio();
		this.KilledTask(attacker, killtype);
		this.warrior.Die();

        if (Camera.main != null)
        {
            // The field of view is set back to 45 on both death and relive.
            Camera.main.fieldOfView = 45f;
        }
	}
	
	public override void OnRelive()
	{
		if (Camera.main != null)
		{
			Camera.main.fieldOfView = 45f;
			// This resets the TouchRotator on the main camera, found by a separate lookup from the
			// rotator cached from children in Awake. The death animation is then stopped before
			// the components come back on.
			Camera.main.GetComponent<TouchRotator>().ResetRotation();
		}
		
		if (this.deadAnimation != null)
		{
			this.deadAnimation.Stop();
		}
		this.EnableComponents(true);
	}
}
