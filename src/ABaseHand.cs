/*
 * Base for melee hand weapons. FireTask sets Firing, starts one swing through OneShot, and keeps
 * Firing set for speed plus fireDuration. OneShot plays a random swing animation and the fire
 * sound. For roles the data pool relates to, it then waits a quarter of the swing, captures at
 * most one target in the fan, and reports it through warrior.Shoot. When a target was hit, it
 * plays the body sound after HitGap.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 基础武器类，其他武器类基于该类或其派生类
/// </summary>
public abstract class ABaseHand : AWeapon
{
	#region Properties
	
	public float speed;
	public float range;
	public float fanAngle = 90f;
	public float fireDuration;

	protected AudioArg takeAudio, fireAudio, bodyAudio, wallAudio;
	protected float locateRange;
	protected float locateAngle;
	protected float rangeFireAuto;
    protected bool all_world = false;
	
	/// <summary>
	/// Example: speed 0.5 gives a shot frequency of 0.6.
	/// </summary>
	public override float ShootFreq { get { return speed+0.1f; } }
	public override float HitGap { get { return fireTime*0.65f; } }
	public override float Range { get { return range; } }
	public override float FanAngle { get { return fanAngle; } }
	public override float LocateRange { get { return locateRange; } }
	public override float RangeFireAuto { get { return rangeFireAuto; } }
	#endregion

	protected override void Synch(int id)
	{
		base.Synch(id);
		
		actType = 9;
		shootType = 1;
		fireIndex = 1;
	}

	#region Interface

	public override IEnumerator FireTask()
	{
		Firing = true;
		
		var realTime = Time.time;
		StartCoroutine(OneShot());

		// Time.time does not advance within a frame, so this is normally speed + fireDuration;
		// e.g. 0.5 + 0.3 keeps Firing true for 0.8 s.
		var remainTime = realTime + speed + fireDuration - Time.time;
		if(remainTime > 0) yield return new WaitForSeconds(remainTime);
		
		Firing = false;
	}

	#endregion
	
	#region Functional
	
	protected override IEnumerator OneShot()
	{
        if(warrior.alive)
        {
            // Integer Random.Range excludes its upper bound, so the swing animation index is 1 or
            // 2.
            fireIndex = Random.Range(1,3);
            WeaponAnimator.Fire(fireIndex, fireDuration);
        }
		
		PlayAudio(fireAudio);
		
		if(client.DataPool.IsRelated(warrior.roleid))
		{
			yield return new WaitForSeconds(fireDuration*0.25f);
			
			var ray = GetAimRay();
			var targetHits = CaptureHit(ray, range, true);
			warrior.Shoot(ray.origin, ray.direction, targetHits, attack_type);
			
			if(targetHits.Count > 0)
			{
				yield return new WaitForSeconds(fireTime*0.65f);
				
				// 刀起刀落差距大，声音错开
				PlayAudio(bodyAudio, false);
			}
		}
		yield return 0;
	}

	protected override IEnumerator TakeIn()
	{
		TakeIning = true;
		
		WeaponAnimator.TakeIn();
		PlayAudio(takeAudio);
		yield return new WaitForSeconds(takeTime);
		
		TakeIning = false;
	}

	protected virtual List<com.syvanex.gclient.TargetHit> CaptureHit(Ray ray, float maxRange, bool hitAudio = false)
	{
		// The cached list is emptied and reused, so the list returned here is overwritten by the
		// next call.
		Util.ReleaseToPool(cachedTargetHits);
		
        com.syvanex.gclient.TargetHit th = ClientManager.IsAlarmEnemy(warrior, ray.direction, maxRange, fanAngle, all_world);
        if (th != null)
        {
            cachedTargetHits.Add(th);
        }
        else if (Physics.Raycast(ray, maxRange))
        {
            PlayAudio(wallAudio, false);
        }
	
		return cachedTargetHits;
	}

	protected virtual Ray GetAimRay()
	{
		var robot = attackParams as Robot;
		// Falls back to the screen-centre ray when attackParams is not a Robot, including when it
		// is null.
		return null == robot ? Consts.ScreenCenterRay : new Ray(robot.ViewPosition, robot.GetShootDirection());
	}
	
	#endregion
}
