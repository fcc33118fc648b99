/*
 * Implements a firearm on top of AWeapon. Synch copies a gun record into fields, Initialize
 * applies buffs and sets up the sight, and Unity coroutines then drive firing, hit detection,
 * reloading and camera and gun motion. For the user, Attack runs FireTask, which spaces trigger
 * pulls by shootGap and runs OneShot for each burst round; for other players, Attack stores the
 * received attack parameters and runs one OneShot, which aims from those parameters instead of the
 * camera. Most coroutines capture an incremented integer counter (reloadIndex, shootVer,
 * retractIndex and others) and stop acting once a newer run bumps it, so the latest call wins.
 * Initialize reads data and scales reloadTimes, both filled by Synch.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using com.syvanex.gclient;
using client.data;
using com.syvanex.data;


public class AGun : AWeapon
{
	private const float SightActionRate = 2.0f;
	/// <summary>
	/// Larger of shots per fire and bullets per shot, set in Synch; a value above one sends OneShot
	/// down the multi-ray path and sizes cachedAimRay and cachedBulletpoints.
	/// </summary>
	private int harmPerFire = 1;
	private float takeinRate = 1.0f;
	private float reloadRate = 1.0f;
	/// <summary>
	/// Measures the wait after a burst in FireTask in real milliseconds.
	/// </summary>
	private readonly Stopwatch stopwatch = new Stopwatch();
	/// <summary>
	/// Filled in OneShot with one entry per ejected shell: a value below 1 ejects from the right
	/// weapon bone, anything else from the left; cleared at the start of each OneShot.
	/// </summary>
	protected readonly List<int> bullet_shells = new List<int>();

	public float shootSpeed;
	public int shootPerFire;
	public float shootInterval;
	public int bulletPerShoot;
	public int shellJump;

	public float speedDown;
	public float drawSpeed;

	public float minDistributionStand;
	public float minDistributionCrouch;
	public float minDistributionRun;
	public float minDistributionWalk;
	public float minDistributionCrouchWalk;
	public float minDistributionJump;

	public float distributionPlusPerBulletStand;
	public float distributionPlusPerBulletCrouch;
	public float distributionPlusPerBulletRun;
	public float distributionPlusPerBulletWalk;
	public float distributionPlusPerBulletCrouchWalk;
	public float distributionPlusPerBulletJump;

	public float maxDistributionStand;
	public float maxDistributionCrouch;
	public float maxDistributionRun;
	public float maxDistributionWalk;
	public float maxDistributionCrouchWalk;
	public float maxDistributionJump;

	public float distributionRecovery;
	public int grapeshotdistribution;

	public float crosshairJumpL;
	public float crosshairJumpH;
	public float cameraJumpX;
	public float cameraJumpY;
	public float cameraRecovery;
	public float hitRange;


	public int clip;
	public int ammo;
	public int vipAmmo;
	public int sightID; //-1表示没有镜。1和2表示红点镜和快瞄镜。-2表示是3倍准星镜。

	public float recoil;
	public float maxRecoil;
	public float recoilRecover;

	public int reloadType;
	public float retract;
	public float retractMax;
	public float retractSpeed;
	public float retractRecover;
	public float retractKeep;
	private com.syvanex.data.Gun data;

	private AGunAudio gunAudio = new AGunAudio();
	private float fireEffectTime = 0.1f;
	private float shellDelay;
	private float shellPosY;
	private float shellPosZ;

	/// <summary>
	/// Rounds in the clip as tracked here; OneShot lowers it by bulletReduce and ClipReloaded
	/// raises it, never above clip.
	/// </summary>
	private int surplusBullets;
	/// <summary>
	/// Rounds taken per OneShot; for twin guns Synch sets it to the configured shots per fire
	/// before collapsing shootPerFire and bulletPerShoot to one.
	/// </summary>
	private int bulletReduce = 1;
	private float gunShootGap;
	/// <summary>
	/// Reload phase durations copied from data.reloadSpeed in Synch and, for the user, scaled by
	/// reloadRate in Initialize.
	/// </summary>
	private float[] reloadTimes;
	/// <summary>
	/// Shared buffers sized harmPerFire; GetAimRays overwrites and returns cachedAimRay on every
	/// call.
	/// </summary>
	private Ray[] cachedAimRay;
	private Vector2[] cachedBulletpoints;
	private bool retractValid;
	private IList<int> fxtype;
	private string suffix;
	private int shootSurplus;
	private PlayerData playerData;
	private bool isRelated;
	private bool isHero;
	private float maxrange;
	private int penetration;
	private float rangeplus;

	private Transform trans;
	private float rangeFireAuto;

	/// <summary>
	/// Reload version: Reload captures ++reloadIndex, and FillBulletAbort and ReFull set it to 0,
	/// so a running reload notices the mismatch and stops filling.
	/// </summary>
	private int reloadIndex;
	private Transform cameraTransform;
	private int jumpRecoverIndex;
	/// <summary>
	/// Bumped by each shot effect and by recoverCamera; a camera glide stops as soon as it no
	/// longer matches.
	/// </summary>
	private int shootVer;
	private int retractIndex;
	private Transform arsenalTransform;
	private int waggleIndex;
	/// <summary>
	/// Preheat state for guns where NeedPreheat holds: preheating while the Fire_B warm-up runs,
	/// hasPreheat once it completes until Flameout clears it.
	/// </summary>
	protected bool hasPreheat;
	protected bool preheating;

	private int openSightIndex;
	private int shutSightIndex;
	private int offsetIndex;

	private float shootGap
	{
		get
		{
			// When warrior.isUserDeed is set the gap is scaled by HideSeek.FireRate, e.g.
			// shootSpeed 0.1 and FireRate 2 gives 0.2 s between pulls.
			return warrior.isUserDeed ? shootSpeed * HideSeek.FireRate : shootSpeed;
		}
	}
	private int ammoTotalReserve
	{
		get
		{
			// Uses the player's pool record when one exists; otherwise everything but one clip,
			// e.g. ammo 120 and clip 30 gives 90.
			PlayerData tempData = client.DataPool.GetPlayerData(warrior.roleid);
			return tempData != null ? tempData.AmmoReserveFull : ammo - clip;
		}
	}

	public override float ReloadGap
	{
		get
		{
			// Sums every phase once, e.g. 0.5 + 0.4 + 0.6 = 1.5 s; for reloadType 3 the middle
			// phase repeats per round in Reload but is counted only once here.
			float total = 0f;
			for (int i = 0; i < reloadTimes.Length; ++i)
			{
				total += reloadTimes[i];
			}
			return total;
		}
	}

	public override float AssistRange
	{
		get
		{
			return data.maximumRange;
		}
	}

	public override float LocateRange
	{
		get
		{
			return data.maximumRange;
		}
	}

	public override float LocateAngle
	{
		get
		{
			return 32f;
		}
	}

	public override float RangeFireAuto
	{
		get
		{
			// Set in Synch: 0 when HasPrepare is true, otherwise data.maximumRange.
			return rangeFireAuto;
		}
	}

	//父类等待所有对象句柄初始化完成后才调用
	protected override void ResetWeapon()
	{
		// Lets the base class reset first, then sends sight UI state and resets the field of view
		// only for warrior.isUserDeed.
		base.ResetWeapon();
		//默认坐标值
		if (warrior.isUserDeed)
		{
			EventManager.Dispatch(Events.Sight_Light, Judger.IsSight1or2(sightID));
			EventManager.Dispatch(Events.Sight_Telescope, false);
			if (Camera.main != null)
				Camera.main.fieldOfView = 45.0f;
		}

		// Cached for every later shot: playerData for ammo bookkeeping, isRelated to decide
		// whether hits are cast and reported, isHero to choose camera aiming over received
		// parameters.
		playerData = client.DataPool.GetPlayerData(warrior.roleid);
		isRelated = client.DataPool.IsRelated(warrior.roleid);
		isHero = client.DataPool.IsHero(warrior.roleid);
		trans = transform;
		preheating = false;
		hasPreheat = false;
	}

	/// <summary>
	/// Draw coroutine; TakeIning stays true until the end, which keeps IsIdle false. The animated
	/// draw, with a wait of takeTime times takeinRate, runs when WatchTakeIn is already set or the
	/// gun is not the observed player's; the first draw of the observed player instead snaps to
	/// idle and sets WatchTakeIn. An empty clip with reserve left starts a refill afterwards.
	/// </summary>
	protected override IEnumerator TakeIn()
	{
		TakeIning = true;
		// Syncs surplusBullets from ammoInClip before the empty check below reads it.
		Equipped();

		if (Status.WatchTakeIn || Status.ObservedId != warrior.roleid)
		{
			if (WeaponAnimator != null)
			{
				WeaponAnimator.TakeIn();
			}
			PlayAudio(gunAudio.TakeAudio, true, 1.0f);
			yield return new WaitForSeconds(takeTime * takeinRate);
		}
		else
		{
			Status.WatchTakeIn = true;
			if (WeaponAnimator != null)
			{
				WeaponAnimator.Idle();
			}
		}

		if (surplusBullets <= 0 && ammoReserve > 0 && warrior != null)
			warrior.FillBullet();
		TakeIning = false;
		yield break;
	}
	//射击任务
	public override IEnumerator FireTask()
	{
		// One trigger pull. Firing stays true for the whole pull, keeping IsIdle false so Attack
		// cannot start another. With an empty clip it waits half a gap during a reload, or plays
		// the empty click and waits a full gap.
		Firing = true;
		if (surplusBullets == 0)
		{
			if (Reloading)
				yield return new WaitForSeconds(shootGap * 0.5f);
			else
			{
				ClipEmpty();
				yield return new WaitForSeconds(shootGap);
			}
		}
		else
		{
			float realTime = Time.time;
			float nextFire = realTime + shootGap;
			shootSurplus = shootPerFire;

			// Example: gap 0.5 s, shootPerFire 3, shootInterval 0.1 s gives rounds near t, t+0.1
			// and t+0.2; the loop ends early when the clip empties or t+0.5 passes.
			float shotTime = realTime;
			while (shootSurplus > 0 && surplusBullets > 0 && Time.time < nextFire)
			{
				if (Time.time >= shotTime)
				{
					--shootSurplus;
					yield return StartCoroutine(OneShot());
					shotTime += shootInterval;
				}
				yield return 0;
			}

			// Burst guns (shootType 2) skip the per-shot camera return in ShakeCamera, so the
			// camera is pulled back once after a multi-round burst.
			if (shootPerFire > 1 && shootType == 2)
				RecoverCamera();
			// Remaining gap in milliseconds, e.g. nextFire 10.5 and Time.time 10.3 gives 200 ms
			// waited out frame by frame.
			float remainTime = (nextFire - Time.time) * 1000;
			if (remainTime > 0)
			{
				stopwatch.Reset();
				stopwatch.Start();
				while (stopwatch.ElapsedMilliseconds < remainTime)
				{
					yield return null;
				}
				stopwatch.Stop();
			}
		}
		Firing = false;
	}

	/// <summary>
	/// Builds the aim ray for one round. For non-hero shooters it replays a received ShootDamage,
	/// or for a Robot uses its view position with a random spread between DistributionMin and
	/// DistributionMax. Otherwise it casts from the LOD camera through the screen centre plus the
	/// crosshair spread, or along the gun's forward axis when there is no camera.
	/// </summary>
	private Ray GetAimRay()
	{
		if (!isHero)
		{
			ShootDamage sDamage = attackParams as ShootDamage;
			if (sDamage != null)
			{
				return new Ray(BeanConverter.toVector3(sDamage.position), BeanConverter.toDirVector3(sDamage.dir));
			}
			else
			{
				Robot robot = attackParams as Robot;
				if (robot != null)
				{
					float distribution = UnityEngine.Random.Range(DistributionMin, DistributionMax);
					return new Ray(robot.ViewPosition, robot.GetShootDirection(distribution));
				}
			}
		}

		Camera camera = Lod.LodCamera;
		if (camera != null)
		{
			Vector3 point = Consts.ScreenCenter;
			Vector2 distribution = GetDistribution();
			point.x += distribution.x;
			point.y += distribution.y;
			return camera.ScreenPointToRay(point);
		}
		else
			return new Ray(trans.position, trans.forward);
	}

	/// <summary>
	/// Multi-ray version of GetAimRay that fills and returns the shared cachedAimRay. Received
	/// ShootDamage lists are copied in order; a Robot gets one spread ray per bullet point around
	/// one shared base direction; heroes get camera rays through the screen centre plus crosshair
	/// spread plus a point from UniformInCircle. Because the same array comes back, OneShot can
	/// enumerate the result twice and see identical rays.
	/// </summary>
	private IEnumerable<Ray> GetAimRays()
	{
		int index = 0;
		if (!isHero)
		{
			List<ShootDamage> sDamages = attackParams as List<ShootDamage>;
			if (sDamages != null)
			{
				for (int i = 0; i < sDamages.Count; ++i)
				{
					ShootDamage shootDamage = sDamages[i];
					cachedAimRay[index++] = new Ray(BeanConverter.toVector3(shootDamage.position),
						BeanConverter.toDirVector3(shootDamage.dir));
				}

				return cachedAimRay;
			}

			Util.UniformInCircle(cachedBulletpoints, grapeshotdistribution);

			Robot robot = attackParams as Robot;
			if (robot != null)
			{
				Vector3 origin = robot.ViewPosition;
				float distribution = UnityEngine.Random.Range(DistributionMin, DistributionMax);
				Vector3 direction = robot.GetShootDirection(distribution);

				for (int i = 0; i < cachedBulletpoints.Length; ++i)
				{
					cachedAimRay[index++] = new Ray(origin, robot.ShootDistribution(direction, grapeshotdistribution));
				}
			}
		}
		else
		{
			Camera camera = Lod.LodCamera;
			if (camera != null)
			{
				Vector3 point = Consts.ScreenCenter;
				Vector2 distribution = GetDistribution();

				Util.UniformInCircle(cachedBulletpoints, grapeshotdistribution);// 散射点与弹孔数量有联系
				for (int i = 0; i < cachedBulletpoints.Length; ++i)
				{
					Vector2 dis = cachedBulletpoints[i];
					cachedAimRay[index++] = camera.ScreenPointToRay(new Vector3(point.x + distribution.x + dis.x,
						point.y + distribution.y + dis.y, 0));
				}
			}
			else
			{
				Ray ray = new Ray(trans.position, trans.forward);
				for (int i = 0; i < cachedBulletpoints.Length; ++i)
				{
					cachedAimRay[index++] = ray;
				}
			}
		}

		return cachedAimRay;
	}

	private Ammo cachedAmmo;

	/// <summary>
	/// Setting the ammo id also caches its Ammo record and looks up maximum range and penetration
	/// for this gun and ammo pair; items with equipPos 12 also get the talent penetration bonus.
	/// </summary>
	public override int ammoid
	{
		set
		{
			_ammoid = value;
			cachedAmmo = GameData.instance.GetAmmo(_ammoid);
			maxrange = AimAssistor.getMaxRange(id, ammoid);
			penetration = AimAssistor.getPenetration(id, ammoid);

			com.syvanex.data.Item item = GameData.instance.getItem(id);
			if (item != null && item.equipPos == 12)
			{
				penetration += TalentManager.AddVicePenetratation;
			}
		}
	}

	// 对类SetAmmo进行重写
	protected override void SetAmmo(int idammo, int reserve, int inClip)
	{
		// The pool record's ammo id, when present, replaces the id passed in.
		PlayerData playerdata = client.DataPool.GetPlayerData(warrior.roleid);
		if (playerdata != null)
		{
			idammo = playerdata.AmmoID;
		}

		base.SetAmmo(idammo, reserve, inClip);
	}

	/// <summary>
	/// Fires one round. While Status.HasActive the clip drops by bulletReduce and the pool is
	/// updated; otherwise it drops only when warrior.viewing. The single-ray path runs when
	/// harmPerFire is at most one or the parameters are one ShootDamage; the multi-ray path runs
	/// only on the first round of a pull. When an active clip runs dry it waits fireTime and then
	/// refills or reloads.
	/// </summary>
	protected override IEnumerator OneShot()
	{
		// Firing during a reload cancels it; the running Reload sees reloadIndex reset to 0 and
		// stops filling.
		if (reloadIndex != 0)
		{
			FillBulletAbort(true);
		}
		if (Status.HasActive)
		{
			surplusBullets -= bulletReduce;
			client.DataPool.AmmoReduce(playerData, isHero);
			client.DataPool.AmmoChanged(playerData, isHero, surplusBullets, ammoReserve);
		}
		else if (warrior.viewing)
			surplusBullets -= bulletReduce;
		bullet_shells.Clear();

		// FireTask decrements shootSurplus before starting OneShot, so this is true only for the
		// first round of a pull, e.g. shootPerFire 3 leaves 2. Remote Attack presets shootSurplus
		// to shootPerFire - 1, so every remote shot counts as first.
		bool firstTrigger = shootSurplus == (shootPerFire - 1);
		if (harmPerFire <= 1 || attackParams is ShootDamage)
		{
			Ray aimRay = GetAimRay();
			switch (data.twin)
			{
				case 1:
					// Twin mode 1 alternates barrels by parity of the remaining count after the
					// deduction above: odd uses the right fire point, even the left one for the
					// user deed or the vice weapon for others, e.g. 7 left fires right and 6 fires
					// left.
					if ((surplusBullets & 1) == 1)
					{
						bullet_shells.Add(0);
						GenerateAmmo(aimRay, maxrange, effets.firePoint);
					}
					else if (warrior.isUserDeed)
					{
						bullet_shells.Add(1);
						GenerateAmmo(aimRay, maxrange, effetsL.firePoint);
					}
					else if (vice != null)
					{
						GenerateAmmo(aimRay, maxrange, vice.firePoint);
					}
					break;
				default:
					bullet_shells.Add(0);
					GenerateAmmo(aimRay, maxrange, effets.firePoint);
					break;
			}

			// Tracers are drawn for every shooter, but hits are cast and sent only when isRelated.
			if (isRelated)
			{
				var targetHits = CaptureHit(aimRay, maxrange, penetration);
				warrior.Shoot(aimRay.origin, aimRay.direction, targetHits, attack_type);
			}
		}
		else if (firstTrigger)
		{
			List<ShootHit> shoots = new List<ShootHit>();
			IEnumerable<Ray> rays = GetAimRays();			
			foreach (var ray in rays)
			{
				if (isRelated)
				{
					List<TargetHit> targetHits = CaptureHit(ray, maxrange, penetration);
					// CaptureHit reuses one cachedTargetHits list on every call, so each ray's
					// hits are copied before the next cast.
					shoots.Add(new ShootHit(BeanConverter.toBean(ray.origin), BeanConverter.toBean(ray.direction),
						new List<TargetHit>(targetHits.ToArray())));
				}
			}

			switch (data.twin)
			{
				case 2:
					int index = 0;
					if (warrior.isUserDeed)
					{
						foreach (var ray in rays)
						{
							// Twin mode 2 alternates fire points by ray index, even indices on the
							// right barrel.
							if ((index++ & 1) == 0)
							{
								bullet_shells.Add(1);
								GenerateAmmo(ray, maxrange, effets.firePoint);
							}
							else
							{
								bullet_shells.Add(1);
								GenerateAmmo(ray, maxrange, effetsL.firePoint);
							}
						}
					}
					else
					{
						foreach (var ray in rays)
						{
							GenerateAmmo(ray, maxrange, (index++ & 1) == 0 ? effets.firePoint : vice.firePoint);
						}
					}
					break;
				default:
					foreach (var ray in rays)
					{
						GenerateAmmo(ray, maxrange, effets.firePoint);
					}
					break;
			}

			// When isRelated is false, shoots stays empty and an empty list is sent.
			warrior.MultiShoot(shoots);
		}

		if (firstTrigger)
		{
			if (data.twin == 1)
			{
				// Twin mode 1 plays the "02" fire animation for the even-count barrel and the
				// default one for odd.
				WeaponAnimator.Fire((surplusBullets & 1) == 1 ? string.Empty : "02");
			}	
			else if (warrior.alive)
			{
				WeaponAnimator.Fire(suffix);
			}

			PlayAudio(gunAudio.FireAudio);
			PlayAudio(gunAudio.FireFeedAudio);
			PlayAudio(gunAudio.FireSlapAudio);
		}

		//抛弹壳
		if (warrior.isUserDeed)
		{
			ACrosshair.shooted = true;
			// One shell coroutine per bullet_shells entry, only for the user deed and only when
			// shellJump is positive.
			if (shellJump > 0)
			{
				for (int i = 0; i < bullet_shells.Count; i++)
				{
					bool right = bullet_shells[i] < 1;
					StartCoroutine(JumpAmmoShell(right ? warrior.arsenal.BoneWeapon : warrior.arsenal.BoneWeaponL, right));
				}
			}
		}

		StartCoroutine(ShootEffects());

		if (Status.HasActive && surplusBullets <= 0)
		{
			// The warrior may be gone once fireTime has passed, hence the null check before it is
			// used again.
			yield return new WaitForSeconds(fireTime);
			if (warrior == null)
				yield break;
			if (warrior.isUserDeed)
				Recover();
			// With no reserve left, only the user with AGreenGuider.IsUndone is refilled;
			// otherwise any remaining reserve starts a reload through warrior.FillBullet.
			if (ammoReserve <= 0)
			{
				if (warrior.isUser && AGreenGuider.IsUndone)
					ReFull();
			}
			else
				warrior.FillBullet();
		}

		yield break;
	}

	/// <summary>
	/// Spawns a shell at the given bone, after waiting 0.02 s less than shellDelay when that delay
	/// is positive, e.g. 0.1 gives 0.08 s.
	/// </summary>
	protected IEnumerator JumpAmmoShell(Transform trans, bool right=true)
	{
		if (shellDelay > 0)
		{
			yield return new WaitForSeconds(shellDelay - 0.02f);
		}
		
		Level.Instance.AddAmmoShell(trans, true, shellPosY, shellPosZ, right);
	}

	/// <summary>
	/// User-only shot that casts hits without reporting them or taking ammo, ejects a shell only
	/// when shellJump is exactly 1, runs the short effect set and then recovers.
	/// </summary>
	protected void OneShotVariety()
	{
		if (warrior.isUser)
		{
			if (harmPerFire <= 1)
			{
				Ray aimRay = GetAimRay();
				CaptureHit(aimRay, maxrange, penetration);
			}
			else
			{
				IEnumerable<Ray> rays = GetAimRays();
				foreach (var ray in rays)
				{
					CaptureHit(ray, maxrange, penetration);
				}	
			}

			ACrosshair.shooted = true;
			if (shellJump == 1)
				Level.Instance.AddAmmoShell(warrior.arsenal.BoneWeapon);

			ShootEffectVariety();
			Recover();
		}
	}

	/// <summary>
	/// Collects targets along a ray, allowing for walls. Uses a plain raycast when hitRange is zero
	/// or below, else a sphere cast of that radius; zero or one hit returns at once. Otherwise hits
	/// are sorted with RaycastHitComparer and only the first 6 (hero) or 3 (others) are used.
	/// Returns the shared cachedTargetHits list.
	/// </summary>
	private List<TargetHit> CaptureHit(Ray ray, float range, float penetration)
	{
		Util.ReleaseToPool(cachedTargetHits);

		RaycastHit[] forwardHits = hitRange <= 0 ? Physics.RaycastAll(ray, range) : Physics.SphereCastAll(ray, hitRange, range);
		if (forwardHits.Length == 0)
		{
			return cachedTargetHits;
		}
		else if (forwardHits.Length == 1)
		{
			TargetHit targetHit = Hit(forwardHits[0], 0);
			if (targetHit != null)
			{
				cachedTargetHits.Add(targetHit);
			}
			return cachedTargetHits;
		}

		Array.Sort(forwardHits, RaycastHitComparer.instance);
		int forwardCount = isHero ? Math.Min(6, forwardHits.Length) : Math.Min(3, forwardHits.Length);
		RaycastHit minforward = forwardHits[forwardCount - 1];
		// A back ray from the farthest used hit toward the origin finds the far faces of surfaces;
		// it is shortened by 0.35 m, e.g. last hit at 10 m gives 9.65 m, and skipped entirely when
		// that hit is within 0.35 m.
		Ray backRay = new Ray(ray.GetPoint(minforward.distance), -ray.direction);

		RaycastHit[] backwardHits = null;
		if (minforward.distance - 0.35f > 0)
		{
			backwardHits = hitRange <= 0 ? 
				Physics.RaycastAll(backRay, minforward.distance - 0.35f) :
				Physics.SphereCastAll(backRay, hitRange, minforward.distance - 0.35f);
		}

		float forwardDis = 0;
		for (int i = 0; i < forwardCount; ++i)
		{
			// Each target is tagged with the wall distance penetrated so far; a target already in
			// the list is skipped, and continue also skips the wall step for it.
			TargetHit targetHit = Hit(forwardHits[i], forwardDis, true);
			if (targetHit != null)
			{
				if (APenetrator.FindHit(cachedTargetHits, targetHit) != -1)
				{
					continue;
				}

				cachedTargetHits.Add(targetHit);
			}

			if (backwardHits != null)
			{
				// A surface also hit by the back ray has a measurable thickness: last hit 10 m,
				// front face 4 m, back face 5 m from the back ray's start gives a 1 m wall fed to
				// APenetrator.Distance.
				int reverseIndex = APenetrator.FindHit(backwardHits, forwardHits[i]);
				if (reverseIndex != -1)
				{
					if (IsIgnoreLayer(forwardHits[i]))
					{
						continue;
					}

					if (IsTpsController(forwardHits[i]))
					{
						continue;
					}

					if (IsSelfHit(forwardHits[i]))
					{
						continue;
					}

					int hitPenetration = APenetrator.GetPenetration(forwardHits[i]);
					// A surface with penetration 0, or at least the weapon's, stops the ray,
					// dropping every farther hit.
					if (hitPenetration == 0 || hitPenetration >= penetration)
					{
						break;
					}

					float wall = minforward.distance - forwardHits[i].distance - backwardHits[reverseIndex].distance;
					forwardDis += APenetrator.Distance(wall, hitPenetration, penetration);
				}
			}
		}

		return cachedTargetHits;
	}

	/// <summary>
	/// Reload coroutine. The fill count is fixed up front, and after every wait the captured index
	/// is compared with reloadIndex, so a new shot, ReFull or FillBulletAbort ends the reload
	/// without filling. reloadType 1 plays one animation and fills everything after reloadTimes[0];
	/// reloadType 3 loads round by round for the user and uses one combined timer for others.
	/// </summary>
	private IEnumerator Reload()
	{
		Reloading = true;
		int fills = GetFillCount();

		// Random.Range(0, 1) is below 0.25 about one time in four, so the extra reload voice plays
		// on roughly a quarter of reloads.
		if (UnityEngine.Random.Range(0f, 1f) < 0.25f)
		{
			client.AudioEffects.AudioExtra(warrior.Property, "Reload", warrior.gameObject);
		}

		PlayAudio(gunAudio.ClipOutAudio, false, 1.0f);
		int tmpReloadIndex = ++reloadIndex;
		if (reloadType == 1)
		{
			WeaponAnimator.Reload(suffix, reloadTimes[0]);
			PlayAudio(gunAudio.ClipFeedAudio, false, reloadRate);
			PlayAudio(gunAudio.ClipSlapAudio, false, reloadRate);
			PlayAudio(gunAudio.ClipInAudio, false, reloadRate);

			yield return new WaitForSeconds(reloadTimes[0]);

			if (tmpReloadIndex == reloadIndex)
			{
				// The user deed also clears Reloading right after the fill.
				warrior.FillBulletStop(fills);
				if (warrior.isUserDeed)
					FillBulletAbort(true);
			}
		}
		else if (reloadType == 3)
		{
			if (warrior.isUserDeed)
			{
				WeaponAnimator.PlayAction("Reload1", reloadTimes[0], false);
				yield return new WaitForSeconds(reloadTimes[0]);
				
				// reloadType 3 loads one round per Reload2 cycle. fill is incremented inside
				// the loop, so each completed cycle advances it by one.
				for (int fill = 0; fill < fills; )
				{
					if (tmpReloadIndex != reloadIndex)
					{
						break;
					}
					WeaponAnimator.PlayAction("Reload2", reloadTimes[1], true);
					PlayAudio(gunAudio.ClipFeedAudio, false, reloadRate);
					float time = reloadTimes[1];
					while (tmpReloadIndex == reloadIndex)
					{
						yield return 0;
						time -= Time.deltaTime;
						if (time <= 0)
						{
							++fill;
							warrior.FillBulletStop(1);
							break;
						}
					}
				}

				// Outro phase; the final FillBulletStop(0) takes the abort path in FillBulletStop.
				if (tmpReloadIndex == reloadIndex)
				{
					PlayAudio(gunAudio.ClipSlapAudio, false, reloadRate);
					PlayAudio(gunAudio.ClipInAudio, false, reloadRate);
					WeaponAnimator.PlayAction("Reload3", reloadTimes[2]);
					yield return new WaitForSeconds(reloadTimes[2]);
					FillBulletAbort(true);
					warrior.FillBulletStop(0);
				}
			}
			else
			{
				// Example: phases 0.5, 0.4, 0.6 s with 3 rounds gives 0.5 + 3 × 0.4 + 0.6 = 2.3 s
				// before all rounds are added at once.
				float time = reloadTimes[0] + fills * reloadTimes[1] + reloadTimes[2];
				WeaponAnimator.Reload();
				PlayAudio(gunAudio.ClipFeedAudio, false, 1.0f);
				while (tmpReloadIndex == reloadIndex && time > 0)
				{
					yield return 0;
					time -= Time.deltaTime;
				}

				if (tmpReloadIndex == reloadIndex)
				{
					warrior.FillBulletStop(fills);
				}
			}
		}
		
	}

	/// <summary>
	/// 同步值。
	/// </summary>
	private void Equipped(bool fill = true)
	{
		// With fill set, the tracked clip count is reloaded from ammoInClip; either way the pool
		// receives the current clip and reserve.
		if (fill)
		{
			surplusBullets = ammoInClip;
		}
		
		client.DataPool.AmmoChanged(warrior.roleid, surplusBullets, ammoReserve);
	}

	private void ClipReloaded(int count)
	{
		// No-op when the clip is full or no reserve is left.
		if (surplusBullets >= clip || ammoReserve <= 0)
		{
			return;
		}

		//要填充的弹药数量。
		int prev = surplusBullets;
		// Example: clip 30, 25 loaded, reserve 3, count 10 gives min(10, 3, 5) = 3, leaving
		// reserve 0.
		int fills = Mathf.Min(count, ammoReserve, clip - prev);
		surplusBullets += fills;
		ammoReserve -= fills;
		client.DataPool.AmmoChanged(warrior.roleid, surplusBullets, ammoReserve);
	}

	/// <summary>
	/// Rounds a reload should add; as a side effect a negative clip count is raised to 0 first.
	/// Example: clip 30 with 4 loaded gives 26 when reserve is 100, or 10 when reserve is 10.
	/// </summary>
	private int GetFillCount()
	{
		if (surplusBullets >= clip || ammoReserve <= 0)
		{
			return 0;
		}

		if (surplusBullets < 0)
		{
			surplusBullets = 0;
		}
		int reserve = Mathf.Min(clip, ammoReserve);
		return Mathf.Min(reserve, clip - surplusBullets);
	}

	/// <summary>
	/// Applies recoil to the camera: up by cameraJumpY and sideways by cameraJumpX with a sign from
	/// Util.Alternative, dropping the vertical kick when normalised pitch is at or below -89. If
	/// normlizeCamera clamps the pitch, x also gets cameraJumpY times Vector3.left. Non-burst guns
	/// glide back right away; burst guns run JumpRecover only when clamped, and glide back only for
	/// an observer.
	/// </summary>
	private IEnumerator ShakeCamera()
	{
		Vector3 shake = ShakeLookAt();
		float elevation = Util.NormlizeAnge(cameraTransform.eulerAngles.x);
		if (elevation <= -89)
			shake.x = 0;
		bool outside = false;
		Vector3 angles = cameraTransform.localEulerAngles + shake;
		angles = normlizeCamera(angles, ref outside);
		cameraTransform.localEulerAngles = angles + (outside? cameraJumpY * Vector3.left : Vector3.zero);
		yield return 0;

		if (shootType != 2)
			yield return StartCoroutine(recoverCamera());
		else
		{
			if (outside)
				yield return StartCoroutine(JumpRecover(angles));
			if (warrior.observe)
				yield return StartCoroutine(recoverCamera());
		}
	}

	/// <summary>
	/// Glides the camera to the clamped angles. Duration is the current rotation angle divided by
	/// cameraRecovery, capped at 0.8 × shootGap, e.g. 6 degrees at 20 gives 0.3 s, or 0.2 s when
	/// shootGap is 0.25. Near-zero durations snap to zero; recoverCamera resets jumpRecoverIndex
	/// and so cancels this glide.
	/// </summary>
	private IEnumerator JumpRecover(Vector3 angles)
	{
		int tmpIndex = ++jumpRecoverIndex;
		float duration = Quaternion.Angle(Quaternion.identity, cameraTransform.localRotation) / cameraRecovery;

		if (duration <= 0.01f)
		{
			cameraTransform.localEulerAngles = Vector3.zero;
			yield break;
		}
		if (duration > shootGap * 0.8f)
			duration = shootGap * 0.8f;
		float time = Time.time;
		
		Vector3 localAngles = Util.Normlize(cameraTransform.localEulerAngles);
		while (tmpIndex == jumpRecoverIndex && !cameraTransform.localEulerAngles.Equals(angles))
		{
			float lerp = (Time.time - time) / duration;
			if (lerp >= 1.0f)
			{
				jumpRecoverIndex = 0;
				cameraTransform.localEulerAngles = angles;
				yield break;
			}
			cameraTransform.localEulerAngles = Vector3.Lerp(localAngles, angles, lerp);
			yield return 0;
		}
	}

	/// <summary>
	/// Glides the camera's local rotation back to zero over angle / cameraRecovery seconds; the
	/// next shot bumps shootVer and stops the glide mid-way.
	/// </summary>
	private IEnumerator recoverCamera()
	{
		jumpRecoverIndex = 0;
		int myShootVer = ++shootVer;
		float duration = Quaternion.Angle(Quaternion.identity, cameraTransform.localRotation) / cameraRecovery;
		if (duration <= 0.01f)
		{
			cameraTransform.localEulerAngles = Vector3.zero;
			yield break;
		}
		float time = Time.time;
		
		Vector3 localAngles = Util.Normlize(cameraTransform.localEulerAngles);
		while (myShootVer == shootVer && !cameraTransform.localEulerAngles.Equals(Vector3.zero))
		{
			float lerp = (Time.time - time) / duration;
			if (lerp >= 1.0f)
			{
				cameraTransform.localEulerAngles = Vector3.zero;
				yield break;
			}
			cameraTransform.localEulerAngles = Vector3.Lerp(localAngles, Vector3.zero, lerp);
			yield return 0;
		}
	}

	/// <summary>
	/// Pushes the gun holder back along z at retractSpeed for tmpRetract / retractSpeed seconds,
	/// e.g. 0.05 / 0.5 = 0.1 s, holds it for retractKeep, then returns it at retractRecover and
	/// finally snaps it to zero. ShootEffects starts this only when retractValid, which requires
	/// positive speeds, so the division is defined.
	/// </summary>
	private IEnumerator RetractTask()
	{
		if (arsenalTransform == null)
		{
			arsenalTransform = transform.parent;
		}
		
		int tmpRetractIndex = ++retractIndex;
		Vector3 localPosition = arsenalTransform.localPosition;
		float tmpRetract = retract;
		float minRetract = localPosition.z - retract;
		// When the push would carry z past -retractMax, tmpRetract is replaced by localPosition.z
		// - retractMax.
		if (minRetract < -retractMax)
		{
			tmpRetract = localPosition.z - retractMax;
		}

		float surplus = tmpRetract / retractSpeed;
		while (tmpRetractIndex == retractIndex && surplus > 0)
		{
			surplus -= Time.deltaTime;
			localPosition = arsenalTransform.localPosition;
			arsenalTransform.localPosition = new Vector3(localPosition.x, localPosition.y, localPosition.z - retractSpeed * Time.deltaTime);
			yield return 0;
		}

		localPosition = arsenalTransform.localPosition;
		yield return new WaitForSeconds(retractKeep);
		while (tmpRetractIndex == retractIndex && localPosition.z < 0)
		{
			localPosition = arsenalTransform.localPosition;
			float zvalue = localPosition.z + retractRecover * Time.deltaTime;
			if (zvalue >= 0)
			{
				break;
			}
			arsenalTransform.localPosition = new Vector3(localPosition.x, localPosition.y, zvalue);
			yield return 0;
		}

		yield return 0;
		if (tmpRetractIndex == retractIndex)
		{
			arsenalTransform.localPosition = Vector3.zero;
		}
	}

	/// <summary>
	/// Adds a random yaw nudge in [-0.2, 0.2], clamped to ±1, then eases the holder's angles toward
	/// zero with a per-frame factor of deltaTime × 2 until their magnitude is at most 0.01.
	/// </summary>
	private IEnumerator WaggleTask()
	{
		if (arsenalTransform == null)
		{
			arsenalTransform = transform.parent;
		}
		int tmpWaggleIndex = ++waggleIndex;
		Vector3 localAngles = arsenalTransform.localEulerAngles;
		localAngles.y += UnityEngine.Random.Range(-0.2f, 0.2f);
		localAngles.y = Mathf.Clamp(localAngles.y, -1, 1);
		localAngles.x += UnityEngine.Random.Range(-0.1f, -0.1f);
		localAngles.x = Mathf.Clamp(localAngles.x, -0.5f, -0.5f);

		arsenalTransform.localEulerAngles = localAngles;
		while (tmpWaggleIndex == waggleIndex && localAngles.magnitude > 0.01f)
		{
			yield return 0;
			arsenalTransform.localEulerAngles = localAngles = Vector3.Lerp(localAngles, Vector3.zero, Time.deltaTime * 2.0f);
		}

		if (tmpWaggleIndex == waggleIndex)
		{
			arsenalTransform.localEulerAngles = Vector3.zero;
		}
	}

	public override void Recover()
	{
		// Adds the preheat flame-out and camera glide to the base recovery.
		base.Recover();
		StartCoroutine(Flameout());
		RecoverCamera();
	}

	private void RecoverCamera()
	{
		StartCoroutine(recoverCamera());
	}

	// 限制相机抬头最大（所有支持抬头的武器
	private Vector3 normlizeCamera(Vector3 angles, ref bool outside)
	{
		// Angles are brought into a signed range before clamping. x is clamped to ±crosshairJumpH,
		// with outside flagged when it passes -crosshairJumpH, and y to half of crosshairJumpL
		// each way.
		angles.x = Util.NormlizeAnge(angles.x);
		angles.y = Util.NormlizeAnge(angles.y);

		if (angles.x < -crosshairJumpH)
		{
			angles.x = -crosshairJumpH;
			outside = true;
		}
		angles.x = Mathf.Clamp(angles.x, -crosshairJumpH, crosshairJumpH);
		angles.y = Mathf.Clamp(angles.y, -crosshairJumpL * 0.5f, crosshairJumpL * 0.5f);

		// y is then tied to x: with H 4, L 2, x -2, y 0.8, the test 0.8 × 2 × 4 = 6.4 > 2 × 2 = 4
		// holds, so y becomes -2 × 2 / 4 × 0.5 = -0.5, taking x's sign.
		if (Mathf.Abs(angles.y) * 2 * crosshairJumpH > Mathf.Abs(angles.x) * crosshairJumpL)
		{
			angles.y = angles.x * crosshairJumpL / crosshairJumpH * 0.5f;
		}
		return angles;
	}

	/// <summary>
	/// The user deed's effects: bumping shootVer cancels any running camera glide before the new
	/// shake, then waggle and, when not Praparing and retractValid, retract; every shooter then
	/// shows the muzzle effects for fireEffectTime.
	/// </summary>
	private IEnumerator ShootEffects()
	{
		if (warrior.isUserDeed)
		{
			++shootVer;
			StartCoroutine(ShakeCamera());
			StartCoroutine(WaggleTask());
			if (!Praparing && retractValid)
			{
				StartCoroutine(RetractTask());
			}
		}
		
		yield return StartCoroutine(ShowEffects(fireEffectTime));
	}

	/// <summary>
	/// Same motion as ShootEffects minus the camera shake, with the effects switched on and off at
	/// once.
	/// </summary>
	private void ShootEffectVariety()
	{
		PlayEffects();
		++shootVer;
		StartCoroutine(WaggleTask());
		if (!Praparing && retractValid)
		{
			StartCoroutine(RetractTask());
		}
		StopEffects();
	}

	/// <summary>
	/// Copies the gun record into fields and derives fire settings. shootPerFire and bulletPerShoot
	/// are raised to at least 1 and recoilRecover of 0 or below becomes 1. harmPerFire and the ray
	/// buffers are sized before the twin branch collapses the counts, so twin guns keep the larger
	/// buffers.
	/// </summary>
	protected override void Synch(int id)
	{
		base.Synch(id);
		data = GameData.instance.GetGun(id);
		actType = data.actType;
		shootType = data.shootType;
		shootSpeed = data.shootSpeed;
		gunShootGap = shootSpeed;
		shootPerFire = data.firePerShoot;
		if (shootPerFire < 1)
		{
			shootPerFire = 1;
		}
		shootInterval = data.shootInterval;
		bulletPerShoot = data.bulletPerShoot;
		if (bulletPerShoot < 1)
		{
			bulletPerShoot = 1;
		}
		shellJump = data.shellJump;
		harmPerFire = Mathf.Max(shootPerFire, bulletPerShoot);
		cachedAimRay = new Ray[harmPerFire];
		cachedBulletpoints = new Vector2[harmPerFire];

		speedDown = data.speedDown;
		drawSpeed = data.drawSpeed;
		minDistributionStand = data.minDistributionStand;
		minDistributionCrouch = data.minDistributionCrouch;
		minDistributionRun = data.minDistributionRun;
		minDistributionWalk = data.minDistributionWalk;
		minDistributionCrouchWalk = data.minDistributionCrouchWalk;
		// The jump spread values come from the record's crouch-jump fields.
		minDistributionJump = data.minDistributionCrouchJump;
		distributionPlusPerBulletStand = data.distributionPlusPerBulletStand;
		distributionPlusPerBulletCrouch = data.distributionPlusPerBulletCrouch
			;distributionPlusPerBulletRun = data.distributionPlusPerBulletRun;
		distributionPlusPerBulletWalk = data.distributionPlusPerBulletWalk;
		distributionPlusPerBulletCrouchWalk = data.distributionPlusPerBulletCrouchWalk;
		distributionPlusPerBulletJump = data.distributionPlusPerBulletJump;
		maxDistributionStand = data.maxDistributionStand;
		maxDistributionCrouch = data.maxDistributionCrouch;
		maxDistributionRun = data.maxDistributionRun;
		maxDistributionWalk = data.maxDistributionWalk;
		maxDistributionCrouchWalk = data.maxDistributionCrouchWalk;
		maxDistributionJump = data.maxDistributionCrouchJump;
		distributionRecovery = data.distributionRecovery;
		grapeshotdistribution = data.grapeshotdistribution;
		crosshairJumpL = data.crosshairJumpL;
		crosshairJumpH = data.crosshairJumpH;
		cameraJumpX = data.cameraJumpX;
		cameraJumpY = data.cameraJumpY;
		cameraRecovery = data.cameraRecovery;
		hitRange = data.hitRange;
		
		clip = data.clip;
		ammo = data.ammo;
		vipAmmo = data.vipAmmo;
		sightID = data.sightID;
		rangeFireAuto = HasPrepare ? 0.0f : data.maximumRange;
		recoil = data.recoil;
		maxRecoil = data.maxRecoil;
		recoilRecover = data.recoilRecover;
		if (recoilRecover <= 0f)
		{
			recoilRecover = 1f;
		}
		retract = data.retract;
		retractMax = data.retractMax;
		retractSpeed = data.retractSpeed;
		retractRecover = data.retractRecover;
		retractKeep = data.retractKeep;
		// Retract runs only with positive retract, speed and recover and retractMax of at least
		// retract.
		retractValid = retract > 0 && retractMax >= retract && retractSpeed > 0 && retractRecover > 0;
		int index = 0;
		reloadTimes = new float[data.reloadSpeed.Count];
		List<float> reloadSpeeds = (List<float>)data.reloadSpeed;
		for (int i = 0; i < reloadSpeeds.Count; ++i)
		{
			reloadTimes[index++] = reloadSpeeds[i];
		}
		reloadType = data.reloadType;

		// Effect time is 0.1 s, lowered to shootInterval for bursts and to shootSpeed, then less
		// 0.05, e.g. shootSpeed 0.08 gives 0.03 s.
		fireEffectTime = 0.1f;
		if (shootPerFire > 1 && fireEffectTime > shootInterval)
		{
			fireEffectTime = shootInterval;
		}
		if (fireEffectTime > shootSpeed)
		{
			fireEffectTime = shootSpeed;
		}
		fireEffectTime -= 0.05f;
		shellDelay = data.shellDelay;
		shellPosY = data.shellPosY;
		shellPosZ = data.shellPosZ;

		fxtype = data.fx;
		// A positive suffix number becomes "0" plus that number, e.g. 2 gives "02"; otherwise
		// empty.
		suffix = data.suffix > 0 ? new StringBuilder("0").Append(data.suffix).ToString() : string.Empty;
		if (data.twin > 0)
		{
			bulletReduce = shootPerFire;
			shootPerFire = bulletPerShoot = 1;
		}
		else
			bulletReduce = 1;
	}

	/// <summary>
	/// 初始化所有属性。   在editor上新增加的模型，要调用到哪些属性就赋予初始值
	/// </summary>
	protected override void Initialize()
	{
		// Runs after the base and reads data and reloadTimes set in Synch.
		base.Initialize();

		// Negative counters mean unset: ammo falls back to the default id also used by GetAmmo,
		// the clip to full and the reserve to ammoTotalReserve.
		if (ammoid < 0)
		{
			ammoid = 900000;
		}

		if (ammoInClip < 0)
		{
			ammoInClip = clip;
		}

		if (ammoReserve < 0)
		{
			ammoReserve = ammoTotalReserve;
		}

		if (sightID != -1)
		{
			ASight sight = gameObject.GetComponent<ASight>();
			if (sight == null)
				sight = gameObject.AddComponent<ASight>();

			sight.SynchData(sightID, warrior);
			// 把镜体渲染设成可见
			transform.GetChild(0).gameObject.SetActive(true);

			// Bumping the three indices stops any sight or offset coroutine still running from
			// before.
			openSightIndex++;
			shutSightIndex++;
			offsetIndex++;
		}
		gunAudio = AGunAudio.GetGunAudio(id);

		if (!CurrentRoom.instance.isBlackMode)
		{
			this.AttachFX(fxtype, warrior);
		}

		bool isUserDeed = warrior.isUserDeed;
		if (effets.muzzleFlash != null && effets.muzzleFlashTrans.childCount == 0)
		{
			effets.SetMuzzleFlash(isUserDeed, data.mf_fp, data.mf_tp);
			effetsL.SetMuzzleFlash(isUserDeed, data.mf_fp, data.mf_tp);
		}

		if (warrior.isUser)
		{
			GunBuff addGunbufflist = BuffCounter.GainSubjoinGunBuff(warrior.roleid, warrior.RoleInfo.id);

			// Buff percentages shorten timings: takeinAcc 30 gives takeinRate 0.7; reload bonuses
			// totalling 20 give 0.8; both are floored at 0.1.
			takeinRate = 1 - 0.01f * addGunbufflist.takeinAcc;
			if (takeinRate < 0.1f)
				takeinRate = 0.1f;

			reloadRate = 1 - 0.01f * (addGunbufflist.reloadAcc + TalentManager.ReloadAcc + BuffCounter.GainPvEGunBuff(warrior.roleid));
			if (reloadRate < 0.1f)
				reloadRate = 0.1f;

			// reloadTimes is scaled in place here, so these are the durations Reload and ReloadGap
			// use.
			for (int i = 0; i < reloadTimes.Length; ++i)
			{
				reloadTimes[i] *= reloadRate;
			}
			int temp = TalentManager.AccuratyAcc;
			if (temp != 0)
			{
				// AccuratyAcc is a percent cut in camera kick, e.g. 10 scales both jumps by 0.9.
				float rate = 1 - temp * 0.01f;
				cameraJumpX *= rate;
				cameraJumpY *= rate;
			}

			ComponentBuff componentBuff;
			PlayerData playerData = client.DataPool.GetPlayerData(warrior.roleid);
			if (playerData != null && playerData.ComponentsBuff.buffs.TryGetValue(id, out componentBuff))
			{
				cameraRecovery *= 1 + componentBuff.addAccuracy * 0.01f;		// buff增加射击镜头恢复回归
				rangeplus =	data.effectiveRange * componentBuff.addRange * 0.01f;		// 战术槽射程增加
				speedDown *= 1 - componentBuff.reduceWeight * 0.01f;		// buff减少武器重量(速度加成：拿枪速度(收惊喜包))
				if (speedDown < 0)
					speedDown = 0;															// 不加速
			}

			cameraTransform = Camera.main.transform;									// 获得摄像机的原始矩阵（包括镜头抖动）
			arsenalTransform = transform.parent;
		}																				// 如果是OB级自己或者其他观察者。。旁观
		else if (warrior.observe)
		{
			cameraTransform = Lod.LodCamera.transform;
			arsenalTransform = transform.parent;
		}
		else
		{
			// Other players' guns play the default fire animation.
			suffix = string.Empty;
		}

		if(isUserDeed)
		{
			// Channels are divided by 255; with three entries alpha becomes 1, e.g. (255, 128, 0)
			// gives (1, 0.5, 0, 1).
			if(data.rgb.Count == 3)
			{
				crossColor = new Color(data.rgb[0], data.rgb[1], data.rgb[2], 255) / 255.0f;
			}
			else if (data.rgb.Count > 3)
			{
				crossColor = new Color(data.rgb[0], data.rgb[1], data.rgb[2], data.rgb[3]) / 255.0f;
			}
		}
	}

	protected override void PlayEffects()
	{
		// Color depends on ShopState; twin mode 1 chooses a muzzle by the same odd/even count as
		// OneShot, mode 2 plays both, others use the base effect.
		Color fireColor = ShopState ? Colors.AmmoCart : Colors.AmmoNormal;
		if (warrior.isUserDeed)
		{
			switch (data.twin)
			{
				case 1:
					if ((surplusBullets & 1) == 1)
					{
						effets.Play(fireColor);
					}
					else
					{
						effetsL.Play(fireColor);
					}
					break;
				case 2:
					effets.Play(fireColor);
					effetsL.Play(fireColor);
					break;
				default:
					base.PlayEffects();
					break;
			}
		}
		else
		{
			switch (data.twin)
			{
				case 1:
					if ((surplusBullets & 1) == 1)
					{
						effets.Play(fireColor);
					}
					else
					{
						if (vice != null)
							vice.effets.Play(fireColor);
					}
					break;
				case 2:
					effets.Play(fireColor);
					if (vice != null)
						vice.effets.Play(fireColor);
					break;
				default:
					base.PlayEffects();
					break;
			}
		}
	}

	public override void SetFxActive(bool active)
	{
		// Enabling reattaches the configured effects; disabling only hides the existing effect
		// objects.
		if (active)
		{
			this.AttachFX(fxtype, warrior);
		}
		else
		{
			//预览界面的枪械
			for (int i = 0, len = fxObjs.Count; i < len; i++)
			{
				fxObjs[i].SetActive(false);
			}
		}
	}

	public override void ReFull(bool all = true)
	{
		// Cancels any reload before resetting counts. With all set the clip becomes full; the
		// reserve always returns to ammoTotalReserve, and an empty clip then starts a refill.
		reloadIndex = 0;
		Reloading = false;
		//这句代码很神奇。不能省略的。
		WeaponAnimator.Idle(); //底层不会动画播放状态机中最后持续状态和无状态的动画。偶尔播放下
		if(all)
		{
			ammoInClip = clip;
		}

		ammoReserve = ammoTotalReserve;
		Equipped(all);

		if (surplusBullets < 1)
			warrior.FillBullet();
	}

	public override void ClipEmpty()
	{
		// Only the user's warrior gets action 4; every shooter plays the empty sound.
		if (warrior.isUser)
		{
			warrior.Action(4);
		}
		PlayAudio(gunAudio.EmptyAudio);
	}

	public override void FillBulletBegin()
	{
		// An open sight is closed in the quick mode (acc) before reloading, and the reload starts
		// only while the component is enabled.
		if (PrepareEnabled) 
			Prepare(false, true);
		if (enabled)
			StartCoroutine(Reload());
	}

	public override void FillBulletStop(int count)
	{
		// A count of zero or below ends the reload, forced for the user.
		if (count <= 0)
		{
			FillBulletAbort(warrior.isUser);
			return;
		}

		ClipReloaded(count);
		// Non-user reloads end here once the reserve runs out or the clip fills; the user's Reload
		// ends itself.
		if (!warrior.isUser)
		{
			if (ammoReserve <= 0 || IsClipFull)
				FillBulletAbort();
		}
	}

	protected void FillBulletAbort(bool force = false)
	{
		// Setting reloadIndex to 0 makes every running Reload fail its index check.
		Reloading = false;
		reloadIndex = 0;
		if (!warrior.isUser && warrior.alive)
			WeaponAnimator.Idle();
	}

	public override bool IsIdle()
	{
		// && binds before ||, so a user with reloadType 3 counts as idle mid-reload and can fire,
		// which aborts the reload in OneShot.
		return !Firing && !TakeIning && (!Reloading || reloadType == 3 && warrior.isUser);
	}

	public override bool HasPrepare
	{
		get
		{
			return Judger.IsSight3(sightID);
		}
	}
	public override bool Prepared
	{
		get
		{
			// prepared becomes true only when OpenSight finishes its zoom wait.
			return prepared && Judger.IsSight3(sightID);
		}
	}

	public override int PrepareType
	{
		get
		{
			return PrepareEnabled? Judger.SightType(sightID) : -1;
		}
	}

	public override float Zoom
	{ 
		get
		{
			// Zoom comes from the sight record only while Prepared; otherwise 1.
			return Prepared? GameData.instance.GetSight(sightID).zoom : 1;
		}
	}

	public override void Prepare(bool enable, bool acc = false)
	{
		// Acts only for guns with a sight and a real state change. Bumping the opposite index
		// cancels an open or close still in progress.
		if (sightID!=-1 && PrepareEnabled != enable)
		{
			PrepareEnabled = enable;
			warrior.Sight(enable? 1 : 0);

			ASight sight = GetComponent<ASight>();
			if (sight)
			{
				if (enable)
				{
					++shutSightIndex;
					StartCoroutine(OpenSight(sight));
				}
				else
				{
					++openSightIndex;
					StartCoroutine(ShutSight(new SightOper(sight, acc)));
				}
				
				// 该瞄具带VS信息（瞄具隐藏）
				if (Judger.IsSight3(sightID))
				{
					EventManager.Dispatch(Events.Sight_Telescope, enable);
				}
				// 开启拉近操作或者关闭拉近操作(镜头拉近操作)
				else
				{
					WeaponSightOffset weaponSightOffsetItem = GameData.instance.GetOffset(Prototype(id));
					if (weaponSightOffsetItem != null)
					{
						// Gun moves back toward the offset when opening and forward when closing,
						// over 0.2 s in quick mode or the sight's zoomTime otherwise.
						StartCoroutine(Offseting(enable? -1 : 1, acc? 0.2f : sight.zoomTime, weaponSightOffsetItem.offsetZ));
					}
				}
			}
		}
	}

	//客户端独享
	public override void Attack(object data = null)
	{
		// User path: on a preheat gun the first idle Attack starts the warm-up and returns without
		// firing, and calls during it return too; once hasPreheat is true pulls fire. shootType 3
		// closes the sight after each pull. Others: each received attack fires one OneShot if the
		// clip is not empty.
		if (warrior.isUser)
		{
			if (IsIdle())
			{
				if (NeedPreheat && !hasPreheat)
				{
					if (!preheating)
					{
						preheating = true;
						warrior.ShootPrepare(id);
						StartCoroutine(Preheat());
					}
					return;
				}
				StartCoroutine(FireTask());
				if (shootType == 3)
					Prepare(false);
			}
		}
		//其他人
		else
		{
			attackParams = data;
			if (!IsClipEmpty)
			{
				// Makes OneShot treat this as a first round, so animation and sound play.
				shootSurplus = shootPerFire -1;
				StartCoroutine(OneShot());
			}
		}
	}

	protected bool NeedPreheat
	{
		get
		{
			return actType == 8;
		}
	}

	protected float preheatTime
	{
		get
		{
			// Computed once from the Fire_B clip minus 0.03 s and capped at 2 s, e.g. 2.5 gives 2;
			// -1 marks it as not yet computed.
			if (_preheatTime < 0.0f)
			{
				_preheatTime = WeaponAnimator.GetDuration("Fire_B") - 0.03f;
				if (_preheatTime > 2.0f)
				{
					_preheatTime = 2.0f;
				}
			}
			return _preheatTime;
		}
	}

	protected float _preheatTime = -1.0f;
	/// <summary>
	/// Counts frame time while the component is enabled; disabling it ends the warm-up with
	/// hasPreheat still false.
	/// </summary>
	private IEnumerator Preheat()
	{
		float elapse = 0.0f;
		WeaponAnimator.PlayAction("Fire_B", -1f, false);
		while (enabled)
		{
			yield return 0;
			elapse += Time.deltaTime;
			if (elapse >= preheatTime)
			{
				hasPreheat = true;
				break;
			}
		}

		preheating = false;
	}

	private IEnumerator Flameout()
	{
		// Waits out an unfinished warm-up, then plays the spin-down and clears hasPreheat so the
		// next attack warms up again; nothing happens during a reload.
		if (Reloading)
		{
			yield break;
		}

		while (preheating)
		{
			yield return 0;
		}
		if (hasPreheat)
		{
			hasPreheat = false;
			WeaponAnimator.PlayAction("Fire_E", -1f, false);
		}
	}

	public override bool IsClipFull
	{
		get
		{
			return surplusBullets >= clip;
		}
	}

	public override bool IsClipEmpty
	{
		get
		{
			return surplusBullets <= 0;
		}
	}

	/// <summary>
	/// 打开镜头
	/// </summary>
	private IEnumerator OpenSight(ASight sight)
	{
		// After zoomTime, unless superseded, hides the first child for IsSight3 sights, slows fire
		// by adding sight.fireSpeedDown to the base gap, e.g. 0.1 + 0.15 = 0.25 s, and sets
		// prepared.
		operating = true;
		int tmpIndex = ++openSightIndex;
		sight.Sight = true;

		//拉近镜头
		yield return new WaitForSeconds(sight.zoomTime);
		if (tmpIndex == openSightIndex)
		{
			if (Judger.IsSight3(sightID))
			{
				cachedTrans.GetChild(0).gameObject.SetActive(false);
			}
			shootSpeed = gunShootGap + sight.fireSpeedDown;
			prepared = true;
		}
		operating = false;
	}

	/// <summary>
	/// 关闭镜头
	/// </summary>
	private IEnumerator ShutSight(SightOper oper)
	{
		// prepared drops at once; the zoomDuration wait happens only if the sight was fully open
		// and force is unset. The base fire gap returns only after zoomTime and only if no newer
		// close started.
		operating = false;
		int tmpIndex = ++shutSightIndex;
		bool sighted = prepared;
		prepared = false;
		if (sighted && !oper.force)
		{
			yield return new WaitForSeconds(oper.sight.zoomDuration);
		}
		if (tmpIndex == shutSightIndex)
		{
			oper.sight.Sight = false;
			if (Judger.IsSight3(sightID))
			{
				transform.GetChild(0).gameObject.SetActive(true);
			}
			yield return new WaitForSeconds(oper.sight.zoomTime);
			if (tmpIndex == shutSightIndex)
			{
				shootSpeed = gunShootGap;
			}
		}

		operating = false;
	}

	/// <summary>
	/// 偏移枪的绑定。
	/// </summary>
	private IEnumerator Offseting(int dir, float time, float min)
	{
		// Slides the gun along z between min and 0 at |min| / time per second, with the time
		// scaled to the distance left: min -0.1, time 0.2, z -0.05 toward 0 gives speed 0.5 for
		// 0.1 s. Unless superseded it ends exactly at dest.
		int tmpOffsetIndex = ++offsetIndex;
		float dest = dir == -1 ? min : 0f;
		
		Transform cachedtrans = transform;
		Vector3 localPosition = cachedtrans.localPosition;
		if (time > 0)
		{
			float speed = Mathf.Abs(min) / time;
			time = Mathf.Abs((localPosition.z - dest) * time / min);
			while (tmpOffsetIndex == offsetIndex && time > 0)
			{
				yield return 0;
				time -= Time.deltaTime;
				localPosition = cachedtrans.localPosition;
				localPosition.z += (speed * Time.deltaTime * dir);
				localPosition.z = Mathf.Clamp(localPosition.z, min, 0);
				cachedtrans.localPosition = localPosition;
			}
		}

		if (tmpOffsetIndex == offsetIndex)
		{
			localPosition.z = dest;
			cachedtrans.localPosition = localPosition;
		}
	}

	public override float DistributionMin
	{
		get
		{
			if (Prepared)
			{
				// While scoped, jumping, then running, then walking sets the spread at twice the
				// matching minimum; standing still gives 0.
				return warrior.jumping ? minDistributionJump * 2 :
					(
						warrior.action == EAction.Run ? minDistributionRun * 2 :
						(
							warrior.action == EAction.Walk ? (warrior.crouching? minDistributionCrouchWalk: minDistributionWalk) * 2 : 0
						)
					);
			}
			else
			{
				// Unscoped priority: jumping, then crouching (walking or still), then running,
				// then walking, else standing.
				return warrior.jumping ? minDistributionJump :
				(
					warrior.crouching ? (
						warrior.action == EAction.Walk ? minDistributionCrouchWalk : minDistributionCrouch) :
						(
						warrior.action == EAction.Run ? minDistributionRun :
						(
							warrior.action == EAction.Walk ? minDistributionWalk : minDistributionStand
						)
					)
				);
			}
		}
	}

	public override float DistributionMax
	{
		get
		{
			if (Prepared)
			{
				// The scoped branch reuses the minimum values, so minimum and maximum are equal
				// and the spread is fixed.
				return warrior.jumping?  minDistributionJump * 2 :
				(
					warrior.action == EAction.Run ? minDistributionRun * 2 :
					(
						warrior.action == EAction.Walk ? (warrior.crouching ? minDistributionCrouchWalk : minDistributionWalk) * 2 : 0
					)
				);
			}
			else
			{
				return warrior.jumping ? maxDistributionJump :
				(
					warrior.crouching ? 
						(warrior.action == EAction.Walk ? maxDistributionCrouchWalk : maxDistributionCrouch) :
						(
						warrior.action == EAction.Run ? maxDistributionRun :
						(
							warrior.action == EAction.Walk ? maxDistributionWalk : maxDistributionStand
						)
					)
				);
			}
		}
	}

	public override float DistributionPlus
	{
		get
		{
			if (Prepared)
			{
				// Scoped fire adds no spread per bullet.
				return 0;
			}

			return warrior.jumping? distributionPlusPerBulletJump :
					(
						warrior.crouching ? 
							(warrior.action == EAction.Walk ? distributionPlusPerBulletCrouchWalk : distributionPlusPerBulletCrouch) :
							(
							warrior.action == EAction.Run ? distributionPlusPerBulletRun :
							(
								warrior.action == EAction.Walk ? distributionPlusPerBulletWalk : distributionPlusPerBulletStand
							)
						)
					);
		}
	}

	public override float DistributionRecovery
	{
		get
		{
			return distributionRecovery;
		}
	}

	public override float SpeedDown
	{
		get
		{
			return speedDown;
		}
	}

	public override float ShootFreq
	{
		get
		{
			return shootSpeed;
		}
	}


	private Vector2 GetDistribution()
	{
		// Random point inside a circle of radius ACrosshair.sight - 2, e.g. sight 10 gives up to 8
		// screen units from centre.
		return UnityEngine.Random.insideUnitCircle * (ACrosshair.sight - 2.0f);
	}

	private Vector3 ShakeLookAt()
	{
		// Pitch kick is -cameraJumpY; yaw is cameraJumpX times the factor from
		// Util.Alternative(-1, 1).
		return new Vector3(-cameraJumpY, cameraJumpX * Util.Alternative(-1, 1));
	}

	//// 产生射击子弹（射线是由玩家视角位置开始偏移产生的
	private void GenerateAmmo(Ray ray, float range, Transform point)
	{
		// No tracers at all in dark mode.
		if (client.DataPool.IsDarkMode)
		{
			return;
		}

		// 方向射线的出发点
		Vector3 from = ray.origin;
		// 如果是玩家的话，射线向面向方向移动 0.15m
		if (warrior.isUser)
		{
			from = ray.GetPoint(0.15f);
		}

		// The fire point position goes in separately from the shifted ray start.
		AAmmo.Trigger(range, from, ray.direction, point.position, warrior.isUserDeed, GetAmmo());
	}

	private Ammo GetAmmo()
	{
		if (cachedAmmo == null)
		{
			cachedAmmo = GameData.instance.GetAmmo(900000); // 默认弹药
		}
		return cachedAmmo;
	}
}
