/*
 * Melee weapon with a normal and a heavy attack, whose settings Synch loads. Attack starts
 * FireTask, which holds Firing for one swing interval, and AttackPrepare starts OneShot directly.
 * OneShot plays the animation, audio and effects; for related roles it waits out the ready time,
 * then finds a target with CaptureHit and reports it through warrior.Shoot. attack_type 1 selects
 * the heavy attack and is reset to 0 after each swing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.data;
using com.syvanex.gclient;

public class AMelee : AWeapon
{
	private const int Prepare_Normal = -1;

	private const int Prepare_Strike = -2;

	public float speed;	//射击时间

	public float range;

	public float fanAngle = 90f;	//判定角度

	protected float readyTime;

	public float heavySpeed;	//预热射击时间

	public float heavyRange;

	public float heavyFanAngle = 90f;	//预热判定角度

	protected float heavyReadyTime;

	private Melee melee;

	private int attackIndex;

	private AudioArg heavyBodyAudio;

	private AudioArg heavyFireAudio;

	private AGunAudio meleeAudio;

	private AudioArg bodyAudio;

	private AudioArg wallAudio;

	private IList<int> fxtype;

	public override float ShootFreq
	{
		get
		{
			return this.speed;
		}
	}

	/// <summary>
	/// 65% of fireTime; for example, 1.0 becomes 0.65.
	/// </summary>
	public override float HitGap
	{
		get
		{
			return this.fireTime * 0.65f;
		}
	}

	public override float FanAngle
	{
		get
		{
			return this.fanAngle;
		}
	}

	public override float LocateRange
	{
		get
		{
			return this.melee.enemyDetectRange;
		}
	}

	public override float LocateAngle
	{
		get
		{
			return this.fanAngle;
		}
	}

	public override float RangeFireAuto
	{
		get
		{
			return this.melee.autoFireRange;
		}
	}

	private bool heavyHit
	{
		get
		{
			return this.attack_type == 1;
		}
	}

	protected override void Synch(int id)
	{
		base.Synch(id);
		this.melee = GameData.instance.GetMelee(id);
		this.actType = this.melee.actType;
		this.shootType = 1;
		this.speed = this.melee.speed;
		this.range = this.melee.range;
		this.fanAngle = this.melee.fanAngle;
		this.readyTime = this.melee.readyTime;
		this.bodyAudio = AGunAudio.GetAudio(this.melee.bodyAudioSource, this.melee.hitAudioDelay, 1f);
		this.wallAudio = AGunAudio.GetAudio(this.melee.wallAudioSource, this.melee.hitAudioDelay, 1f);
		if (this.warrior != null && this.warrior.isUser)
		{
			// The talent shortens only the normal swing interval, since heavySpeed is assigned
			// afterward. A MeleeAcc of 10 makes speed 0.9 times its value.
			this.speed *= 1f - TalentManager.MeleeAcc * 0.01f;
		}
		this.meleeAudio = AGunAudio.GetGunAudio(id);
		this.fxtype = this.melee.fx;
		this.heavySpeed = this.melee.heavySpeed;
		this.heavyRange = this.melee.heavyRange;
		this.heavyFanAngle = this.melee.heavyFanAngle;
		this.heavyReadyTime = this.melee.heavyReadyTime;
		this.heavyBodyAudio = AGunAudio.GetAudio(this.melee.heavyBodyAudioSource, this.melee.heavyHitAudioDelay, 1f);
		this.heavyFireAudio = AGunAudio.GetAudio(this.melee.heavyAudioSource, this.melee.heavyHitAudioDelay, 1f);
	}

	public override void SetFxActive(bool active)
	{
		if (active)
		{
			this.AttachFX(this.fxtype, this.warrior);
		}
		else
		{
			for (int i = 0; i < this.fxObjs.Count; i++)
			{
				this.fxObjs[i].SetActive(false);
			}
		}
	}

	protected override void Initialize()
	{
		base.Initialize();
		this.AttachFX(this.fxtype, this.warrior);
	}

	public override void Attack(object data = null)
	{
		// Both branches require IsIdle. Only a robot's call stores data as attackParams, which
		// GetAimRay reads.
		if (this.warrior.isUser && this.IsIdle())
		{
			base.StartCoroutine(this.FireTask());
		}
		else if (this.warrior.isRobot && this.IsIdle())
		{
			this.attackParams = data;
			base.StartCoroutine(this.FireTask());
		}
	}

	public override void AttackPrepare(int para)
	{
		// A para of -2 selects the heavy attack and any other value the normal one. OneShot starts
		// without setting Firing.
		this.attack_type = ((para != -2) ? 0 : 1);
		base.StartCoroutine(this.OneShot());
	}

	public override IEnumerator FireTask()
	{
		this.Firing = true;
		float time0 = Time.time;
		base.StartCoroutine(this.OneShot());
		// Waits out the rest of the swing interval measured from the start; with speed 0.8 the
		// flag clears about 0.8s later.
		float surplus = time0 + (this.heavyHit ? this.heavySpeed : this.speed) - Time.time;
		if (surplus > 0f)
		{
			yield return new WaitForSeconds(surplus);
		}
		this.Firing = false;
		yield break;
	}

	protected override IEnumerator OneShot()
	{
		if (this.heavyHit)
		{
			float realTime = Time.time + this.heavySpeed;
			if (this.warrior.alive)
			{
				this.WeaponAnimator.Dunt(this.heavySpeed);
			}
			this.PlayAudio(this.heavyFireAudio, true, 1f);
			base.StartCoroutine(this.ShowEffects(this.heavySpeed));
			// Only related roles run hit detection; for anyone else the swing is visual and audio
			// only.
			if (client.DataPool.IsRelated(this.warrior.roleid))
			{
				this.warrior.ShootPrepare(-2);
				yield return new WaitForSeconds(this.heavyReadyTime);
				Ray ray = this.GetAimRay();
				List<TargetHit> targetHits = this.CaptureHit(ray, this.heavyRange, true);
				this.warrior.Shoot(ray.origin, ray.direction, targetHits, this.attack_type);
				if (targetHits.Count > 0)
				{
					yield return new WaitForSeconds(0.05f);
					this.PlayAudio(this.heavyBodyAudio, false, 1f);
				}
			}
			this.attack_type = 0;
			// Pads the coroutine so it lasts the full heavySpeed from its start.
			yield return new WaitForSeconds(realTime - Time.time);
		}
		else
		{
			float realTime2 = Time.time + this.speed;
			if (this.warrior.alive)
			{
				if (this.melee.twin == 0)
				{
					if (this.warrior.isUser || this.actType == 10)
					{
						// The integer Random.Range excludes its upper bound, so the result is 1 or
						// 2.
						this.fireIndex = UnityEngine.Random.Range(1, 3);
						this.WeaponAnimator.Fire(this.fireIndex, this.speed);
					}
					else
					{
						this.WeaponAnimator.Fire(1, this.speed);
					}
				}
				else
				{
					AnimationAct animator = this.WeaponAnimator;
					// Twin weapons alternate clips: odd swings play the default clip and even
					// swings play "02".
					string clip = (((this.attackIndex = this.attackIndex + 1) & 1) != 1) ? "02" : string.Empty;
					animator.Fire(clip, -1f);
				}
			}
			this.PlayAudio(this.meleeAudio.FireAudio, true, 1f);
			base.StartCoroutine(this.ShowEffects(this.speed));
			if (client.DataPool.IsRelated(this.warrior.roleid))
			{
				this.warrior.ShootPrepare(-1);
				yield return new WaitForSeconds(this.readyTime);
				if (this.warrior == null)
				{
					yield break;
				}
				Ray ray2 = this.GetAimRay();
				List<TargetHit> targetHits2 = this.CaptureHit(ray2, this.range, true);
				this.warrior.Shoot(ray2.origin, ray2.direction, targetHits2, this.attack_type);
				if (targetHits2.Count > 0)
				{
					yield return new WaitForSeconds(0.05f);
					this.PlayAudio(this.bodyAudio, false, 1f);
				}
			}
			// The reset makes the next swing normal unless AttackPrepare selects heavy again.
			this.attack_type = 0;
			yield return new WaitForSeconds(realTime2 - Time.time);
		}
		yield break;
	}

	protected override IEnumerator TakeIn()
	{
		this.TakeIning = true;
		this.WeaponAnimator.TakeIn(-1f);
		this.PlayAudio(this.meleeAudio.TakeAudio, true, 1f);
		yield return new WaitForSeconds(this.takeTime);
		this.TakeIning = false;
		yield break;
	}

	//判断敌人碰撞位置
	protected List<TargetHit> CaptureHit(Ray ray, float maxRange, bool hitAudio = false)
	{
		// Reuses one shared list after returning its old hits to the pool, so the returned list is
		// overwritten by the next call.
		Util.ReleaseToPool<TargetHit>(this.cachedTargetHits);
		TargetHit hit = ClientManager.IsAlarmEnemy(this.warrior, ray.direction, maxRange, this.fanAngle, false);
		if (hit != null)
		{
			this.cachedTargetHits.Add(hit);
		}
		else if (Physics.Raycast(ray, maxRange, 1048577))
		{
			this.PlayAudio(this.wallAudio, false, 1f);
		}
		return this.cachedTargetHits;
	}

	private Ray GetAimRay()
	{
		// A robot aims from its view position; everything else uses the screen-centre ray.
		Robot arg = this.attackParams as Robot;
		if (arg != null)
		{
			return new Ray(arg.ViewPosition, arg.GetShootDirection(0f));
		}
		return Consts.ScreenCenterRay;
	}
}
