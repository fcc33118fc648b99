/*
 * Third-person behaviour that maps movement changes to animations and plays hit reactions. It
 * turns incoming shoot, sight and grenade data into calls on the warrior's current weapon. Death
 * runs as a coroutine: it can play a hit and wait 0.25 s first, then plays die audio, disables
 * components, plays a death animation unless killtype is 4, and calls Die. All animation calls are
 * skipped when no AnimationAct is present.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using client;
using com.syvanex.gclient;
using EAction = com.syvanex.data.EAction;

public abstract class TPSBehaviour : BaseBehaviour
{
	protected AnimationAct animationAct;
	protected Ray curAimeRay;
    protected NavMeshAgent navMeshAgent;
    protected PosSyncClient posSyncherClient;
    protected Locomation locomation;
    protected Lod lod;

    protected override void Awake()
    {
        base.Awake();

        this.animationAct = GetComponent<AnimationAct>();
        this.navMeshAgent = GetComponent<NavMeshAgent>();
        this.posSyncherClient = GetComponent<PosSyncClient>();
        this.locomation = GetComponent<Locomation>();
        this.lod = GetComponent<Lod>();
    }

    public void Start()
    {
        // The aim ray starts at the origin pointing along world forward, and movement changes are
        // subscribed once the component starts.
        this.curAimeRay = new Ray(Vector3.zero, Vector3.forward);
        this.warrior.MoveChangeEvent += this.OnMoveChanged;
    }

    private void OnMoveChanged(EAction action)
    {
        if (this.animationAct != null)
        {
            // Any action other than Walk or Run falls back to the idle animation.
            switch (action)
            {
                case EAction.Idle:
                    {
                        this.animationAct.EnterIdle();
                    }
                    break;
                case EAction.Walk:
                    {
                        this.animationAct.EnterWalk();
                    }
                    break;
                case EAction.Run:
                    {
                        this.animationAct.EnterRun();
                    }
                    break;
                default:
                    {
                        this.animationAct.EnterIdle();
                    }
                    break;
            }
        }
    }

    public override void OnHurt(int attacker, Vector3 dir, TargetDamage damage)
    {
        if (this.animationAct != null)
        {
            if (warrior.isZombie)
            {
                // Zombies pick a directional hit by comparing dir with the forward-left diagonal.
                // For example, dir equal to forward gives a dot product of 1, which plays HitBR;
                // dir equal to right gives -1, which plays HitFL.
                if (Vector3.Dot(dir, -warrior.trans.right + warrior.trans.forward) > 0.0f)
                {
                    this.animationAct.HitBR();
                }
                else
                {
                    this.animationAct.HitFL();
                }
            }
            else
            {
                this.animationAct.Hit();
            }
        }
    }

    public override void OnKilled(int attacker, int killtype)
    {
        StartCoroutine(this.DeadTask(attacker, killtype));
    }

    private IEnumerator DeadTask(int attacker, int killtype)
    {
        if (this.warrior == null)
        {
            yield break;
        }

        if (this.warrior.HitBeforeDie)
        {
            if (this.animationAct != null)
            {
                this.animationAct.Hit();
            }
            // This wait lets the hit reaction play before dying. The null checks that follow skip
            // the audio and Die if the warrior has been destroyed meanwhile.
            yield return new WaitForSeconds(0.25f);
        }

        if (this.warrior != null)
        {
            this.warrior.PlayDieAudio();
        }
		
		this.KilledTask(attacker, killtype);
		
        if (this.warrior != null)
        {
            this.warrior.Die();
        }
    }
	
    public override void Action(int action)
    {
        if (this.animationAct != null)
        {
            // Only actions 2 and 3 are handled; any other value does nothing.
            switch (action)
            {
                case 3: //CrouchUp
                    this.animationAct.CrouchUp(-1f);
                    break;
                case 2: //CrouchDown
                    this.animationAct.CrouchDown(-1f);
                    break;
            }
        }
    }

    public void ShootPrepareAt(int para)
    {
        AWeapon weapon = this.warrior.weapon;
        if (weapon != null)
        {
            weapon.AttackPrepare(para);
        }
    }

    public void ShootAt(ShootDamage shoot, int atktype)
    {
        Attack(shoot, atktype);
    }

    public void MultiShootAt(List<ShootDamage> shoots)
    {
        Attack(shoots);
    }

    public void SightAt(ScSight sight)
    {
        AWeapon weapon = this.warrior.weapon;
        // The sight change applies only to conventional weapons. opertype 0 calls Prepare(false,
        // false) and 1 calls Prepare(true, false); any other value is ignored.
        if (weapon != null && Judger.IsConventionalByID(weapon.id))
        {
            switch (sight.opertype)
            {
                case 0:
                    {
                        weapon.Prepare(false, false);
                    }
                    break;
                case 1:
                    {
                        weapon.Prepare(true, false);
                    }
                    break;
            }
        }
    }
	
    public void BraceGrenadeAt(ScGrenadeBrace grenade)
    {
        AWeapon weapon = this.warrior.weapon;
        // Only launcher weapons are readied by a brace.
        if (weapon != null && Judger.IsLauncher(weapon.id))
        {
            weapon.Prepare(true, false);
        }
    }

    public void ThrowGrenadeAt(ScGrenadeThrow grenade)
    {
        Attack(grenade);
    }
	
	public void ExplodeGrenadeAt(ScGrenadeExplode grenade)
	{
		Attack(grenade);
	}
	
    /// <summary>
    /// attack_type is written before Attack so the weapon can read it. Multi-shoot and grenade
    /// calls use the default, so they reset it to 0.
    /// </summary>
    private void Attack(object data, int atktype = 0)
	{
        AWeapon weapon = this.warrior.weapon;
		if (weapon != null)
		{
			weapon.attack_type = atktype;
			weapon.Attack(data);
		}
	}
	
	private void KilledTask(int attacker, int killtype)
	{
		// EnableComponents is the empty base version unless a subclass overrides it. The
		// DeadAnimation is looked up on every death rather than being cached.
		this.EnableComponents(false);
        if (killtype != 4)
        {
			DeadAnimation dead = this.GetComponent<DeadAnimation>();
			if (dead != null)
			{
				dead.Play(attacker, killtype);
			}
        }
	}
}
