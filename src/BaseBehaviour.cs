/*
 * Base Unity component for a warrior's behaviour. Awake caches the Warrior on the same GameObject,
 * and its death and hurt events are subscribed while the component is enabled. It declares empty
 * virtual hooks for shooting, grenades, reloading, movement and skills, which subclasses override
 * to either send them onward or turn them into animation. Init registers the component as the
 * warrior's behaviour.
 */
using UnityEngine;
using System.Collections.Generic;
using client;
using com.syvanex.gclient;

public abstract class BaseBehaviour : MonoBehaviour
{
    protected Warrior warrior;
	
	private bool initialized = false;
	
	/// <summary>
	/// The flag makes repeat calls no-ops, so warrior.behaviour is assigned only by the first call.
	/// Awake must have run first so that warrior is set.
	/// </summary>
	public virtual void Init()
	{
		if (this.initialized)
		{
			return;
		}
		this.initialized = true;
        this.warrior.behaviour = this;
	}

    protected virtual void Awake() 
	{ 
        this.warrior = base.GetComponent<Warrior>(); 
	}
    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps the handlers balanced across enable
    /// toggles. If no Warrior is on the GameObject, warrior is null and these lines throw.
    /// </summary>
    protected virtual void OnEnable() 
    {
        this.warrior.DeadEvent += this.OnKilled;
        this.warrior.HurtEvent += this.OnHurt;
    }
    protected virtual void OnDisable() 
	{ 
        this.warrior.DeadEvent -= this.OnKilled;
        this.warrior.HurtEvent -= this.OnHurt;
	}
	
	public virtual void EnableComponents(bool enable)
	{
	}
    public virtual void ShootPrepare(int weaponid) { }
    public virtual void Shoot(Vector3 from, Vector3 dir, List<TargetHit> targets, int specialAtkType = 0) { }
    public virtual void MultiShoot(List<ShootHit> shoots) { }

    public virtual void ChangeWeapon(int roleid, int weaponpos) { }
    public virtual void BraceGrenade() { }
    public virtual void ThrowGrenade(Vector3 from, Vector3 speed, int grenadeid) { }
    public virtual void ExplodeGrenade(Vector3 from, int grenadeid, int serial) { }
    public virtual void FillBullet() { }
    public virtual void FillBulletStop(int times) {}

    public virtual void Action(int action) { }
    public virtual void Jump(Vector3 from, Vector3 speed) { }
    public virtual void Skill(int skillid) { }
    public virtual void Sight(int type) { }

    public virtual void SkillReady(int skillid, Vector3 from, Vector3 dir) { }
    public virtual void SkillFire(int skillid, Vector3 from, Vector3 dir, List<int> targetid, Vector3 dest) { }

    public virtual void Fall(float velocityY) { }
    public virtual void OnKilled(int attacker, int killtype) {}
    public virtual void OnHurt(int attacker, Vector3 dir, TargetDamage damage) {}
    public virtual void OnRelive() {}
}
