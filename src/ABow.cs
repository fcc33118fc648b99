/*
 * Implements a bow as a weapon component. Synch loads the per-weapon tables, Initialize sets up
 * ammo and buffed timings, and TakeIn builds a separate arrow object on the weapon. Drawing goes
 * through Prepare, which starts coroutines for drawing, charging to a critical state, zooming the
 * field of view and pushing the weapon forward. A release request sets directived, which makes
 * ShotTask call OneShot; OneShot aims, launches a parabolic arrow, gathers hits through a
 * penetration-aware raycast and then spends an arrow and asks for a refill. Each coroutine keeps a
 * counter taken at its start and stops acting once that counter is bumped, which is how
 * Prepare(false) and Shot cancel work already in progress.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.gclient;
using InstantiateTask = System.Collections.Generic.IEnumerator<UnityEngine.Object>;
using com.syvanex.io;

public class ABow : AWeapon,
	IMarshalableBehavior,
	IMarshalableBehaviorPrev1219,
	IMarshalableBehaviorPrev0126
{
	/// <summary>
	/// The state moves from Prepare to Active after the draw time and to Critical once the charge
	/// time runs out. In the Critical state a shot reports 2 to warrior.Shoot and flies at
	/// criticalSpeed.
	/// </summary>
	enum State { Prepare, Active, Critical }
	public const int MarshalId = 67;
	private client.data.PlayerData playerData;
	protected Gun data;
	protected Bow bowData;
	protected AGunAudio bowAudio;

	/// <summary>
	/// Arrows in the clip as this component counts them. Equipped copies it from ammoInClip and
	/// OneShot lowers it, separately from ammoInClip.
	/// </summary>
	private int surplusBullets;
	/// <summary>
	/// Copy of data.reloadSpeed. Only element 0 is read, and for the user it is scaled by
	/// reloadRate.
	/// </summary>
	private float[] reloadTimes;
	private IList<int> fxtype;
	private float totalTime;

	/// <summary>
	/// Duration multipliers: 1 leaves a time unchanged. Initialize lowers them with buffs and
	/// floors them at 0.1.
	/// </summary>
	private float takeinRate = 1;
	private float reloadRate = 1;

	private bool isHero;
	private bool isRelated;
	private float maxrange;
	private string suffix = string.Empty;
	private Ammo cachedAmmo;
	private Vector3 arrowRotate = new Vector3(0, -90, 0);
	/// <summary>
	/// Replaced in Synch by the larger of the run and crouch-jump maxima.
	/// </summary>
	private float maxDistribution = 500;
	private GameObject arrowObj;
	private State state;
	/// <summary>
	/// Set when a release is requested and cleared by FillBulletAbort. While it is set, FireTask
	/// ignores further requests and ShotTask fires as soon as it checks.
	/// </summary>
	private bool directived;
	private GameObject baoqi;

	/// <summary>
	/// Cancellation counters. A coroutine keeps going only while the value it took at its start
	/// still matches.
	/// </summary>
	private int shotIndex;
	private int drawIndex;
	private int sightIndex;
	private int offsetIndex;
	private int reloadIndex;
	#region 分散控制
	public override float DistributionMin
	{
		get
		{
			// Drawing (Prepared or operating) uses the min table and idle uses the max table.
			// Within each table the order is jumping, then crouching, then run, then walk, then
			// stand.
			if (Prepared || operating)
			{
				if (warrior.jumping)
				{
					return data.minDistributionCrouchJump;
				}
				if (warrior.crouching)
				{
					return warrior.action == com.syvanex.data.EAction.Walk ? data.minDistributionWalk : data.minDistributionCrouch;
				}
				if (warrior.action == com.syvanex.data.EAction.Run)
				{
					return data.minDistributionRun;
				}
				if (warrior.action == com.syvanex.data.EAction.Walk)
				{
					return data.minDistributionWalk;
				}
				return data.minDistributionStand;
			}
			else
			{
				if (warrior.jumping)
				{
					return data.maxDistributionCrouchJump;
				}
				if (warrior.crouching)
				{
					return warrior.action == com.syvanex.data.EAction.Walk ? data.maxDistributionCrouchWalk : data.maxDistributionCrouch;
				}
				if (warrior.action == com.syvanex.data.EAction.Run)
				{
					return data.maxDistributionRun;
				}
				if (warrior.action == com.syvanex.data.EAction.Walk)
				{
					return data.maxDistributionWalk;
				}
				return data.maxDistributionStand;
			}
		}
	}

	public override float DistributionMax
	{
		get { return maxDistribution; }
	}

	public override float DistributionPlus
	{
		get { return 0; }
	}

	public override float DistributionRecovery
	{
		get { return data.distributionRecovery; }
	}
	#endregion
	public override float SpeedDown
	{
		get { return data.speedDown; }
	}

	public override float ShootFreq
	{
		get { return data.shootSpeed; }
	}

	public override bool HasPrepare
	{
		// A bow with no charge time has no prepare phase.
		get { return bowData.chargeTime > 0; }
	}

	public override bool IsClipFull
	{
		get { return surplusBullets >= data.clip; }
	}

	public override bool IsClipEmpty
	{
		get { return surplusBullets < 1; }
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
			return 32;
		}
	}

	public override float RangeFireAuto
	{
		get
		{
			return data.maximumRange;
		}
	}

	public override bool CanFireViewing
	{
		get { return false; }
	}

	public override bool Locked
	{
		// The weapon is locked while firing and during every step of a draw.
		get { return Firing || prepared || operating; }
	}

	public override int PrepareType
	{
		get { return 5; }
	}

	public override void OnDestroy()
	{
		// baoqi was found under arrowObj, so it is only hidden and released here.
		if (arrowObj != null)
		{
			UnityEngine.Object.Destroy(arrowObj);
			arrowObj = null;
		}
		if (baoqi != null)
		{
			baoqi.SetActive(false);
			baoqi = null;
		}
		base.OnDestroy();
	}

	public override void OnDisable()
	{
		if (bowData != null)
		{
			// Removes the charge and critical screen effects so they do not outlive the weapon.
			// Destroying the arrow makes the next TakeIn build it again.
			ACacheEffects.Remove(bowData.fx_sc_charge);
			ACacheEffects.Remove(bowData.fx_sc_critical);
		}
		if (arrowObj != null)
		{
			UnityEngine.Object.Destroy(arrowObj);
			arrowObj = null;
		}
		base.OnDisable();
	}

	/// <summary>
	/// Loads the gun, bow and audio tables by id. reloadTimes is a new array, so the scaling in
	/// Initialize leaves data.reloadSpeed untouched.
	/// </summary>
	protected override void Synch(int id)
	{
		base.Synch(id);
		data = GameData.instance.GetGun(id);
		bowData = GameData.instance.GetBow(id);
		bowAudio = AGunAudio.GetGunAudio(id);
		actType = data.actType;
		shootType = data.shootType;
		int i = 0;
		reloadTimes = new float[data.reloadSpeed.Count];
		foreach (float _f in data.reloadSpeed)
		{
			 reloadTimes[i++] = _f;
        }
		fxtype = data.fx;

		// For example, a suffix of 3 gives "03" and a suffix of 12 gives "012".
		suffix = (data.suffix > 0) ? new StringBuilder("0").Append(data.suffix).ToString() : string.Empty;

		totalTime = bowData.normalTime + bowData.chargeTime;

		// When rotate is non-empty, it must hold at least three entries.
		if (bowData.rotate.Count > 0)
		{
			arrowRotate = new Vector3(bowData.rotate[0], bowData.rotate[1], bowData.rotate[2]);
		}

		maxDistribution = Mathf.Max(data.maxDistributionRun, data.maxDistributionCrouchJump);
	}

	protected override void Initialize()
	{
		base.Initialize();
		directived = false;
		state = State.Prepare;

		// A negative value means unset. Each field is filled only while still negative, so values
		// given earlier by SetAmmo survive.
		if (ammoid < 0) ammoid = bowData.ammoid;
		if (ammoInClip < 0) ammoInClip = data.clip;
		// The starting reserve is the full reserve.
		if (ammoReserve < 0) ammoReserve = ammoTotalReserve;
		// In black mode no weapon effects are attached.
		if (!CurrentRoom.instance.isBlackMode) this.AttachFX(fxtype, warrior);

		bool hasMF = warrior.isUserDeed;
		effets.SetMuzzleFlash(hasMF, data.mf_fp, data.mf_tp);
		effetsL.SetMuzzleFlash(hasMF, data.mf_fp, data.mf_tp);

		if (warrior.isUser)
		{
			GunBuff tbuff = BuffCounter.GainSubjoinGunBuff(warrior.roleid, warrior.RoleInfo.id);
			// takeinAcc is a percentage. For example, 30 gives 0.7, while 95 would give 0.05 and
			// is raised to 0.1.
			takeinRate = 1 - 0.01f * tbuff.takeinAcc;
			if (takeinRate < 0.1f) takeinRate = 0.1f;
			// Three percentages are summed. For example, 10 + 15 + 5 gives 0.7, so a 2.0 s reload
			// becomes 1.4 s.
			reloadRate = 1 - 0.01f * (tbuff.reloadAcc + TalentManager.ReloadAcc + BuffCounter.GainPvEGunBuff(warrior.roleid));
			if (reloadRate < 0.1f) reloadRate = 0.1f;
			for (int i = 0; i < reloadTimes.Length; i++)
			{
				reloadTimes[i] *= reloadRate;
			}
		}
		else suffix = string.Empty;
	}

	protected override void ResetWeapon()
	{
		// Caches the player data and the hero and related flags that OneShot, GetAimRay and
		// CaptureHit read later. For the own player, it also clears screen effects, resets the
		// field of view to 45 and turns the telescope view off.
		playerData = client.DataPool.GetPlayerData(warrior.roleid);
		isHero = client.DataPool.IsHero(warrior.roleid);
		isRelated = client.DataPool.IsRelated(warrior.roleid);
		if (warrior.isUserDeed)
		{
			ClearFX();
			Lod.LodCamera.fieldOfView = 45;
			EventManager.Dispatch(Events.Sight_Telescope, false);
		}
		base.ResetWeapon();
	}

	protected override void SetAmmo(int idammo, int reserve, int inClip)
	{
		// Only the VIP ammo or the bow's default ammo id is accepted; any other id is ignored, but
		// the counts are still applied.
		if (idammo == data.vipAmmo || idammo == bowData.ammoid) ammoid = idammo;
		ammoInClip = inClip;
		ammoReserve = reserve;
	}

	public override int ammoid
	{
		set
		{
			// Changing the ammo refreshes cachedAmmo and the parabolic range maxrange.
			_ammoid = value;
			cachedAmmo = GameData.instance.GetAmmo(_ammoid);
			maxrange = AimAssistor.getMaxRange(id, ammoid);
		}
	}

	protected override IEnumerator TakeIn()
	{
		TakeIning = true;

		// The end time is fixed before the arrow loads, so the load time counts toward the take-in
		// time and the final wait shrinks by that much.
		float endTime = Time.time + takeTime * takeinRate;
		WeaponAnimator.TakeIn();
		PlayAudio(bowAudio.TakeAudio, true);

		// The arrow is built once and reused on later take-ins until OnDestroy or OnDisable
		// destroys it.
		if (arrowObj == null)
		{
			Item item = GameData.instance.getItem(ammoid);
			if (item != null)
			{
				AssetLoader loader = Loader;
				string resource = item.resource;
				yield return StartCoroutine(loader.LoadGunPrefab(resource, item.tex));
				GameObject prototype = AssetLoader.GetTpsGunPrefab(resource);

				arrowObj = (GameObject)Instantiate(prototype);
				GunMaterialHolder matHolder = AssetLoader.GetTpsMaterialHolder(resource, item.tex);
				if (matHolder != null)
				{
					matHolder.Apply(arrowObj);
				}

				Transform tmpTrans = arrowObj.transform;
				// In first person the arrow goes on BoneWeapon01 under the weapon, falling back to
				// the arsenal bone. In third person it goes on the attach point, and a non-zero
				// gender selects the male scale.
				if (warrior.isUserDeed)
				{
					Transform attach = Util.FindChildrenRecursive(cachedTrans, "BoneWeapon01", false);
					if (attach == null)
					{
						attach = warrior.arsenal.BoneWeapon;
					}
					tmpTrans.parent = attach;
					tmpTrans.localPosition = Vector3.zero;
					tmpTrans.localScale = Util.toVector3(bowData.ammo_scale_fp);
				}
				else
				{
					tmpTrans.parent = warrior.arsenal.attachPoint;
					tmpTrans.localPosition = Vector3.zero;
					tmpTrans.localScale = warrior.RoleInfo.gender != 0 ? Util.toVector3(bowData.ammo_scale_male) : Util.toVector3(bowData.ammo_scale_female);
				}
				tmpTrans.localRotation = Quaternion.Euler(arrowRotate);
				// The baoqi child stays hidden until the draw reaches Critical.
				Transform tmp = Util.FindChildrenRecursive(tmpTrans, "P_ArrowBaoqi");
				if (tmp != null) (baoqi = tmp.gameObject).SetActive(false);

				if (warrior.viewing)
				{
					ShaderFilter.ReplaceShaders(arrowObj);
				}
				else
				{
					warrior.arsenal.OnGrenadeAttached(arrowObj);
				}
			}
		}
		// The arrow stays hidden during take-in. The layer it gets depends on isUserDeed.
		if (arrowObj != null)
		{
			arrowObj.SetActive(false);
			NGUITools.SetLayer(arrowObj, warrior.isUserDeed ? 9 : 13);
		}

		// Loads surplusBullets from ammoInClip before waiting out the take-in time.
		Equipped(true);
		yield return new WaitForSeconds(endTime - Time.time);
		// With an empty clip, the own player with no reserve idles on Idle02; everyone else asks
		// for a refill. Otherwise the arrow is shown and a reload-length nock animation plays.
		if (surplusBullets < 1)
		{
			if (ammoReserve < 1 && warrior.isUserDeed) WeaponAnimator.PlayAction("Idle02", -1);
			else warrior.FillBullet();
		}
		else
		{
			if (arrowObj != null)
			{
				arrowObj.SetActive(true);
			}
			WeaponAnimator.Reload(suffix, reloadTimes[0]);
			yield return new WaitForSeconds(reloadTimes[0]);
		}
		TakeIning = false;
	}

	/// <summary>
	/// Holds Firing for shootSpeed seconds. A shot is allowed only once per draw, because
	/// directived stays set until FillBulletAbort clears it.
	/// </summary>
	public override IEnumerator FireTask()
	{
		if (surplusBullets < 1) yield break;
		if (directived) yield break;
		Firing = true;
		directived = true;
		yield return new WaitForSeconds(data.shootSpeed);
		Firing = false;
	}

	public override void Attack(object data = null)
	{
		// The user only requests a release here, and ShotTask does the firing. A robot fires at
		// once with the given parameters. Any other player that is not the own player replays the
		// shot through HitTP.
		if (warrior.isUser)
		{
			if (IsIdle()) StartCoroutine(FireTask());
		}
		else if (warrior.isRobot)
		{
			if (IsIdle() && !IsClipEmpty)
			{
				attackParams = data;
				StartCoroutine(OneShot());
			}
		}
		else if (!warrior.isUserDeed)
		{
			attackParams = data;
			HitTP();
		}
	}

	public override void AttackPrepare(int para)
	{
		// para is not read.
		if (warrior.isUserDeed) StartCoroutine(FireTask());
		else StartCoroutine(OneShot());
	}

	protected override IEnumerator OneShot()
	{
		warrior.ShootPrepare(id);
		// The speed is read before any wait, so the state at the moment of release decides between
		// normal and critical speed.
		float speed = SendSpeed;
		Ray ray = GetAimRay();
		PlayAudio(bowAudio.FireAudio);
		PlayAudio(bowAudio.FireFeedAudio);
		PlayAudio(bowAudio.FireSlapAudio);
		Ammo ammo = GetAmmo();

		if (warrior.isUserDeed)
		{
			ACrosshair.shooted = true;
			WeaponAnimator.Fire(suffix, bowData.fireTime);
			if (arrowObj != null) arrowObj.SetActive(false);
			// Hits are resolved once the arrow lands, but never later than fireTime. For example,
			// with flyTime 0.3 and fireTime 0.5 the waits are 0.3 and 0.2; with flyTime 0.8 they
			// are 0.5 and 0.
			float flyTime = AAmmo.TriggerParabolic(ray, warrior.arsenal.BoneWeapon.position, ammo, maxrange, speed);
			if (flyTime > bowData.fireTime) flyTime = bowData.fireTime;

			ClearFX();
			Lod.LodCamera.fieldOfView = 45;
			cachedTrans.localPosition = Vector3.zero;
			yield return new WaitForSeconds(flyTime);

			List<TargetHit> targetHits = CaptureHit(ray, maxrange, 1);
			warrior.Shoot(ray.origin, ray.direction, targetHits, state == State.Critical ? 2 : 0);
			HitFX(ray, ammo, maxrange, targetHits);
			yield return new WaitForSeconds(bowData.fireTime - flyTime);
		}
		else
		{
			// For other players, only related ones compute and report hits; the visual arrow
			// leaves from the arrow object's position.
			if (isRelated)
			{
				List<TargetHit> targetHits = CaptureHit(ray, maxrange, 1);
				warrior.Shoot(ray.origin, ray.direction, targetHits, state == State.Critical ? 2 : 0);
				if (arrowObj != null)
				{
					AAmmo.TriggerParabolic(ray, arrowObj.transform.position, ammo, maxrange, speed, true);
				}
			}
			WeaponAnimator.Fire(suffix);
			if (arrowObj != null) arrowObj.SetActive(false);
			yield return new WaitForSeconds(bowData.fireTime);
		}

		// The spent arrow is reported only when Status.HasActive is set. In viewing it is counted
		// only locally, and otherwise the count is left as is.
		if (Status.HasActive)
		{
			surplusBullets--;
			client.DataPool.AmmoReduce(playerData, isHero);
			client.DataPool.AmmoChanged(playerData, isHero, surplusBullets, ammoReserve);
		}
		else if (warrior.viewing)
		{
			surplusBullets--;
		}

		// With no arrows and no reserve, the tutorial case refills the user, the bow idles and the
		// draw ends; with reserve left, a refill is requested.
		if (surplusBullets <= 0)
		{
			if (ammoReserve <= 0)
			{
				if (warrior.isUser && AGreenGuider.IsUndone)
				{
					ReFull();
				}
				WeaponAnimator.PlayAction("Idle02", -1);
				Prepare(false);
				yield break;
			}
			warrior.FillBullet();
		}
		Prepare(false);
	}

	/// <summary>
	/// Replays a remote shot from ShootDamage, always at criticalSpeed. It does nothing without an
	/// arrow object or damage parameters.
	/// </summary>
	private void HitTP()
	{
		if (arrowObj != null)
		{
			ShootDamage sd = attackParams as ShootDamage;
			if (sd == null) return;
			Ammo ammo = GetAmmo();
			Ray ray = new Ray(sd.position.toVector3(), sd.dir.toDirVector3());
			AAmmo.TriggerParabolic(ray, arrowObj.transform.position, ammo, maxrange, bowData.criticalSpeed, true);

			if (sd.targets.Count > 0)
			{
				Vector3 hitPosition = sd.targets[0].targetpos.toVector3() + sd.targets[0].hitpos.toVector3();
				AAmmo.HitFX(ammo.fx_blood, hitPosition, ray.direction);
			}
			else
			{
				AAmmo.Hit(ray, ammo.fx_hit, maxrange);
			}
		}
	}

	/// <summary>
	/// A first target gets blood at its position plus the hit offset; a miss plays the hit effect
	/// along the ray up to range.
	/// </summary>
	private static void HitFX(Ray ray, Ammo ammo, float range, List<TargetHit> targets)
	{
		if (targets.Count > 0)
		{
			Vector3 hitPosition = targets[0].targetpos.toVector3() + targets[0].hitpos.toVector3();
			AAmmo.HitFX(ammo.fx_blood, hitPosition, ray.direction);
		}
		else
		{
			AAmmo.Hit(ray, ammo.fx_hit, range);
		}
	}

	public override void Prepare(bool enable, bool acc = false)
	{
		// baoqi is hidden on every call, even one that repeats the current mode.
		if (baoqi != null) baoqi.SetActive(false);
		if (PrepareEnabled == enable) return;

		state = State.Prepare;

		if (enable)
		{
			// A draw cannot start with an empty clip. The own player runs the shot, zoom and
			// offset coroutines, while others run only DrawTask, which tracks state.
			if (surplusBullets < 1) return;
			PrepareEnabled = true;
			operating = true;
			prepared = false;
			warrior.Sight(1);
			if (warrior.isUserDeed)
			{
				StartCoroutine(ShotTask(bowData.normalTime, bowData.chargeTime));
				StartCoroutine(SightTask(bowData.sightTime, totalTime, bowData.sightFov));
				// The forward offset starts after sightTime and lasts for the rest of the total
				// draw time.
				StartCoroutine(Offseting(bowData.sightTime, totalTime - bowData.sightTime, bowData.sightOffset));
			}
			else
			{
				StartCoroutine(DrawTask(bowData.normalTime, bowData.chargeTime));
			}
		}
		else
		{
			PrepareEnabled = false;
			operating = false;
			prepared = false;
			warrior.Sight(0);
			// Bumping the counters cancels every running draw coroutine; reloadIndex is left
			// alone.
			shotIndex++;
			sightIndex++;
			offsetIndex++;
			drawIndex++;
			if (warrior.isUserDeed)
			{
				ClearFX();
				cachedTrans.localPosition = Vector3.zero;
				Lod.LodCamera.fieldOfView = 45;
				WeaponAnimator.Stop();
				WeaponAnimator.EnterIdle();
			}
		}
		if (warrior.isUser)
		{
			EventManager.Dispatch(Events.Sight_Telescope, enable);
		}
	}

	private void ClearFX()
	{
		ACacheEffects.Remove(bowData.fx_sc_charge);
		ACacheEffects.Remove(bowData.fx_sc_critical);
	}

	/// <summary>
	/// After prepare seconds the state becomes Active, and a release already requested fires right
	/// away. Otherwise the charge count runs down, and a release before zero fires a normal shot.
	/// Reaching zero enters Critical and waits for a release. For example, with 0.5 prepare and 1.0
	/// charge, a release at 1.0 s fires in the Active state, while one after 1.5 s fires in the
	/// Critical state.
	/// </summary>
	private IEnumerator ShotTask(float prepare, float charge)
	{
		int tmpIndex = ++shotIndex;
		WeaponAnimator.PlayAction("Fire_F", prepare);
		yield return new WaitForSeconds(prepare);
		if (tmpIndex == shotIndex)
		{
			state = State.Active;
			if (directived)
			{
				Shot();
			}
			else
			{
				ACacheEffects.Add(bowData.fx_sc_charge, charge);
				while (tmpIndex == shotIndex && charge > 0 && !directived)
				{
					yield return null;
					charge -= Time.deltaTime;
				}
				if (tmpIndex == shotIndex)
				{
					if (charge > 0)
					{
						Shot();
					}
					else
					{
						prepared = true;
						operating = false;
						state = State.Critical;
						ACacheEffects.Remove(bowData.fx_sc_charge);
						ACacheEffects.Add(bowData.fx_sc_critical, charge);
						if (baoqi != null) baoqi.SetActive(true);
						while (tmpIndex == shotIndex && !directived)
						{
							yield return null;
						}
						if (tmpIndex == shotIndex)
						{
							Shot();
						}
					}
				}
			}
		}
	}

	private IEnumerator DrawTask(float prepare, float charge)
	{
		// Same timing as ShotTask without input, and it only updates state and baoqi.
		int tmpIndex = ++drawIndex;
		yield return new WaitForSeconds(prepare);
		if (tmpIndex == drawIndex)
		{
			state = State.Active;
			yield return new WaitForSeconds(charge);
			if (tmpIndex == drawIndex)
			{
				state = State.Critical;
				if (baoqi != null) baoqi.SetActive(true);
			}
		}

	}

	private void Shot()
	{
		// Bumps the sight and offset counters so the zoom and the push stop moving; OneShot resets
		// the field of view and the position itself.
		StartCoroutine(OneShot());
		sightIndex++;
		offsetIndex++;
	}

	private IEnumerator SightTask(float delay, float total, float fov)
	{
		// After the delay the draw counts as prepared. A target field of view of 45 only waits,
		// since nothing changes.
		int tmpIndex = ++sightIndex;
		if (delay > 0.001f)
		{
			yield return new WaitForSeconds(delay);
		}
		if (tmpIndex == sightIndex)
		{
			prepared = true;
			operating = false;

			if (Mathf.Abs(45 - fov) < 0.001f)
			{
				yield return new WaitForSeconds(total - delay);
				yield break;
			}

			float elapse = 0f;
			float time = total - delay;
			while (tmpIndex == sightIndex && elapse < time)
			{
				yield return null;
				elapse += Time.deltaTime;
				// Eases from 45 toward fov along t(2 - t). For example, half the time gives 0.75
				// of the way.
				Lod.LodCamera.fieldOfView = Mathf.Lerp(45, fov, elapse / time * (2 - elapse / time));
			}
			if (tmpIndex == sightIndex)
			{
				Lod.LodCamera.fieldOfView = fov;
			}
		}
	}

	private IEnumerator Offseting(float delay, float time, float dest)
	{
		int tmpIndex = ++offsetIndex;
		// The position is captured before the delay, so the duration below is based on the start
		// point.
		Vector3 localPosition = cachedTrans.localPosition;
		if (delay > 0.001f)
		{
			yield return new WaitForSeconds(delay);
		}
		// Goes on only while the offset and sight counters agree, which holds as long as Prepare
		// and Shot bump them together.
		if (offsetIndex == sightIndex)
		{
			if (Mathf.Abs(dest) < 0.001f)
			{
				yield return new WaitForSeconds(time);
				yield break;
			}

			if (tmpIndex == offsetIndex && time > 0 && Mathf.Abs(dest) > 0)
			{
				// Moves z at dest/time per second for a duration scaled by the distance left. For
				// example, dest 0.2 and time 0.4 give 0.5 per second; starting at z 0.1 gives a
				// duration of 0.2. z then snaps exactly to dest.
				float speed = dest / time;
				time = Mathf.Abs((localPosition.z - dest) * time / dest);
				while (tmpIndex == offsetIndex && time > 0)
				{
					yield return null;
					time -= Time.deltaTime;
					localPosition = cachedTrans.localPosition;
					localPosition.z += speed * Time.deltaTime;
					cachedTrans.localPosition = localPosition;
				}
			}
			if (tmpIndex == offsetIndex)
			{
				localPosition.z = dest;
				cachedTrans.localPosition = localPosition;
			}
		}
	}

	#region Ammo

	private void Equipped(bool fill = true)
	{
		if (fill) surplusBullets = ammoInClip;
		client.DataPool.AmmoChanged(warrior.roleid, surplusBullets, ammoReserve);
	}

	private int ammoTotalReserve
	{
		get
		{
			client.data.PlayerData pdata = client.DataPool.GetPlayerData(warrior.roleid);
			// Without player data the reserve falls back to total ammo minus one clip; for
			// example, 30 and 1 give 29.
			return pdata != null ? pdata.AmmoReserveFull : data.ammo - data.clip;
		}
	}

	public override void ReFull(bool all = true)
	{
		// Zeroing reloadIndex keeps any pending Reload from completing, since those captured
		// values start at 1.
		reloadIndex = 0;
		Reloading = false;
		WeaponAnimator.EnterIdle();
		if (all) ammoInClip = data.clip;
		ammoReserve = ammoTotalReserve;
		Equipped(all);
		if (surplusBullets < 1) warrior.FillBullet();
	}

	public override void SetFxActive(bool actived)
	{
		if (actived)
		{
			this.AttachFX(fxtype, warrior);
		}
		else
		{
			// Hides each attached effect object.
			int i = 0;
			int count = fxObjs.Count;
			while (i < count)
			{
				fxObjs[i++].SetActive(false);
			}
		}
	}

	#endregion

	#region Animations

	IEnumerator Reload()
	{
		Reloading = true;
		if (arrowObj != null)
		{
			arrowObj.SetActive(true);
		}

		PlayAudio(bowAudio.ClipOutAudio);
		// The fill count is fixed when the reload starts. ReFull or FillBulletAbort cancel the
		// completion by zeroing reloadIndex.
		int tmpReloadIndex = ++reloadIndex;
		int fills = GetFillCount();
		WeaponAnimator.Reload(suffix, reloadTimes[0]);
		PlayAudio(bowAudio.ClipFeedAudio, false, reloadRate);
		PlayAudio(bowAudio.ClipSlapAudio, false, reloadRate);
		PlayAudio(bowAudio.ClipInAudio, false, reloadRate);
		yield return new WaitForSeconds(reloadTimes[0]);
		if (tmpReloadIndex == reloadIndex)
		{
			warrior.FillBulletStop(fills);
			if (baoqi != null)
			{
				baoqi.SetActive(false);
			}
			if (warrior.isUserDeed)
			{
				FillBulletAbort(true);
			}
		}
        Reloading = false;
    }

	private int GetFillCount()
	{
		// For example, with clip 1, 0 left and reserve 5, the count is min(1, 5) = 1 and then
		// min(1, 1) = 1. A negative count is first raised to 0.
		if (surplusBullets >= data.clip || ammoReserve <= 0)
		{
			return 0;
		}
		if (surplusBullets < 0)
		{
			surplusBullets = 0;
		}
		int left = Mathf.Min(data.clip, ammoReserve);
		return Mathf.Min(left, data.clip - surplusBullets);
	}

	void ClipReloaded(int count)
	{
		if (surplusBullets >= data.clip || ammoReserve <= 0)
		{
			return;
		}
		int oriNum = surplusBullets;
		// Moves at most the space left, the reserve and the count. For example, with clip 3, 1
		// loaded, reserve 1 and count 2, one arrow moves.
		int incre = Mathf.Min(count, ammoReserve, data.clip - oriNum);
		surplusBullets += incre;
		ammoReserve -= incre;
		client.DataPool.AmmoChanged(warrior.roleid, surplusBullets, ammoReserve);
	}

	public override void FillBulletBegin()
	{
		// A reload cancels any draw in progress before starting.
		if (PrepareEnabled)
		{
			Prepare(false, true);
		}
		StartCoroutine(Reload());
	}

	public override void FillBulletStop(int count)
	{
		// A count of zero or less ends the reload. For players other than the user, the reload
		// also ends once the reserve is empty or the clip is full.
		if (count <= 0)
		{
			FillBulletAbort(warrior.isUser);
			return;
		}

		ClipReloaded(count);
		if (!warrior.isUser)
		{
			if (ammoReserve <= 0 || IsClipFull)
			{
				FillBulletAbort(false);
			}
		}
	}

	protected void FillBulletAbort(bool force = false)
	{
		Reloading = false;
		reloadIndex = 0;
		// Clearing directived lets the next draw be released again.
		directived = false;
		if (!warrior.isUser && warrior.alive)
		{
			WeaponAnimator.EnterIdle();
		}
	}

	#endregion

	#region Math

	private Ray GetAimRay()
	{
		// A non-hero aims from ShootDamage or from a robot with random spread. Otherwise the ray
		// goes from the screen center plus spread, and the weapon transform is the last fallback.
		if (!isHero)
		{
			ShootDamage sd = attackParams as ShootDamage;
			if (sd != null) return new Ray(sd.position.toVector3(), sd.dir.toDirVector3());

			Robot robot = attackParams as Robot;
			if (robot != null)
			{
				float inta = UnityEngine.Random.Range(DistributionMin, DistributionMax);
				return new Ray(robot.ViewPosition, robot.GetShootDirection(inta));
			}
		}

		Camera eyeCamera = Lod.LodCamera;
		if (eyeCamera != null)
		{
			Vector3 screenPoint = Consts.ScreenCenter;
			Vector2 distribution = GetDistribution();
			screenPoint.x += distribution.x;
			screenPoint.y += distribution.y;
			return eyeCamera.ScreenPointToRay(screenPoint);
		}
		return new Ray(cachedTrans.position, cachedTrans.forward);
	}

	private Vector2 GetDistribution()
	{
		// A random offset within a circle of radius sight - 2 around the screen center.
		return UnityEngine.Random.insideUnitCircle * (ACrosshair.sight - 2);
	}

	private Ammo GetAmmo()
	{
		// Falls back to the bow's default ammo when no ammo id has set the cache.
		if (cachedAmmo == null)
		{
			cachedAmmo = GameData.instance.GetAmmo(bowData.ammoid);
		}
		return cachedAmmo;
	}

	private float SendSpeed
	{
		get
		{
			ShootDamage sd = attackParams as ShootDamage;
			// Replayed shots always use normal speed.
			if (sd != null) return bowData.normalSpeed;
			return state == State.Critical ? bowData.criticalSpeed : bowData.normalSpeed;
		}
	}

	private List<TargetHit> CaptureHit(Ray ray, float range, float penetration)
	{
		// The returned list is the shared cachedTargetHits, so the next call overwrites it.
		Util.ReleaseToPool(cachedTargetHits);
		RaycastHit[] hits = Physics.RaycastAll(ray, range);
		if (hits.Length == 0)
		{
			return cachedTargetHits;
		}
		if (hits.Length == 1)
		{
			TargetHit target = Hit(hits[0], 0, true);
			if (target != null)
				cachedTargetHits.Add(target);
			return cachedTargetHits;
		}

		Array.Sort(hits, RaycastHitComparer.instance);
		// A hero considers up to 6 hits and others up to 3. A back ray from the last considered
		// hit toward the origin finds where each object is exited, and the 0.35 margin keeps it
		// short of the origin.
		int loopTimes = isHero ? Math.Min(6, hits.Length) : Math.Min(3, hits.Length);
		RaycastHit lastHit = hits[loopTimes - 1];
		Ray backRay = new Ray(ray.GetPoint(lastHit.distance), -ray.direction);
		RaycastHit[] behinds = null;
		if (lastHit.distance - 0.35f > 0)
		{
			behinds = Physics.RaycastAll(backRay, lastHit.distance - 0.35f);
		}
		float prevPenetr = 0;
		for (int i = 0; i < loopTimes; i++)
		{
			TargetHit target = Hit(hits[i], prevPenetr, true);
			if (target != null)
			{
				if (APenetrator.FindHit(cachedTargetHits, target) != -1)
				{
					continue;
				}
				cachedTargetHits.Add(target);
			}

			if (behinds == null)
				continue;

			int index = APenetrator.FindHit(behinds, hits[i]);
			if (index == -1)
				continue;

			if (IsIgnoreLayer(hits[i]))
				continue;

			if (IsTpsController(hits[i]))
				continue;

			if (IsSelfHit(hits[i]))
				continue;

			int objPenetr = APenetrator.GetPenetration(hits[i]);
			// Stops at any object whose penetration value is 0 or reaches the allowed value; with
			// the 1 that OneShot passes, any non-zero value stops.
			if (objPenetr == 0 || objPenetr >= penetration) break;

			// Thickness of the object. For example, with the last hit at 10, this hit at 4 and the
			// exit found 5.5 back, the exit lies at 4.5, so the object is 0.5 thick.
			float interval = lastHit.distance - hits[i].distance - behinds[index].distance;
			prevPenetr += APenetrator.Distance(interval, objPenetr, penetration);
		}
		return cachedTargetHits;
	}
	#endregion

	AssetLoader Loader
	{
		// Uses the level's loader when a level exists and the current dialog's loader otherwise.
		get { return Level.Instance != null ? Level.Instance.AssetLoader : ModalMgr.currentDialog.loader; }
	}

	#region IMarshalable

	public OctetsStream marshal(OctetsStream os)
	{
		// Ensures a ResourceHolder exists with an empty resource array. The four integers are then
		// written in the same order unmarshal reads them.
		ResourceHolder holder = GetComponent<ResourceHolder>();
		if (holder == null) holder = gameObject.AddComponent<ResourceHolder>();
		int size = 0;
		holder.holdedResource = new UnityEngine.Object[size];

		os.marshal(id);
		os.marshal(actType);
		os.marshal(shootType);
		os.marshal((int)muzzleFlashType);
		return os;
	}

	public OctetsStream unmarshal(OctetsStream os)
	{
		ResourceHolder holder = GetComponent<ResourceHolder>();
		// Without a holder nothing is read, so the stream is returned unread.
		if (holder == null) return os;

		id = os.unmarshal_int();
		actType = os.unmarshal_int();
		shootType = os.unmarshal_int();
		muzzleFlashType = (MuzzleFlashType)os.unmarshal_int();

		return os;
	}

	#endregion
}
