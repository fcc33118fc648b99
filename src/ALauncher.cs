/*
 * Runs a thrown or launched projectile weapon. Synch copies the launcher's timing and speed values
 * from game data, and TakeIn calls Feed, which loads a projectile model in the background and
 * attaches it to the hand. FireTask braces the weapon, reports the throw, and after launchTime
 * calls Launch, which detaches the model and gives it a physics velocity. For grenade types, rate
 * shortens every animation time to 0.75 of its value. After a throw the weapon either takes itself
 * in again or switches back to the previous weapon. Three counters let a newer coroutine cancel an
 * older one of the same kind.
 */
using System;
using System.Collections;
using UnityEngine;
using com.syvanex.data;
using com.syvanex.gclient;

public class ALauncher : AWeapon
{
	private const float Rate = 0.75f;	//榴弹发射器动作时间缩短比

	public float shootFreq;	//射击时间间隔

	public float launchTime;	//投掷导弹／子弹出膛时间（拉栓时间）

	public float launchSpeed;

	public float boostY;	//设置弹道上升幅度

	public Transform feedTrans;

	protected float fillTime;	//从填弹到开火间隔

	protected float fireIdle;	//开火动作后持枪等待时间

	private AGunAudio launchAudio;

	/// <summary>
	/// Stays null until LoadProjectile instantiates the model, and TakeIn polls it for that.
	/// Prepare(false) clears it after a launch, so the next Feed attaches a fresh model.
	/// </summary>
	private GameObject cachedGrenade;	//存放当前模型投掷物

	private AProjectile projectile;	//投掷物属性

	private Launcher launcher;

	/// <summary>
	/// Set from the ammo's Grenade record in SetAmmo and exposed through SpeedDown.
	/// </summary>
	private float speedDown;

	private Transform cameraTransform;

	/// <summary>
	/// Generation counter for ShakeRecover: each new recovery increments it, and an older loop
	/// stops when the value no longer matches its own.
	/// </summary>
	private int jumpRecoverIndex;

	/// <summary>
	/// Generation counter for RetractTask, used the same way as jumpRecoverIndex.
	/// </summary>
	private int retractIndex;

	private Transform arsenalTransform;

	protected float rate = 1f;

	/// <summary>
	/// Decides the rate scaling, the spread values, the launch position and direction, and the
	/// model's orientation.
	/// </summary>
	private bool grenader = true;	//是否榴弹类型

	/// <summary>
	/// Generation counter for LoadProjectile: only the newest load may attach a model.
	/// </summary>
	private int projectileIndex = 1;

	/// <summary>
	/// A negative value means the Wait clip duration has not been read yet; see waitTime.
	/// </summary>
	protected float _waitTime = -1f;
	public override float SpeedDown
	{
		get
		{
			return this.speedDown;
		}
	}

	/// <summary>
	/// Non-grenade launchers use a fixed spread of 50 to 100, while grenade types keep the base
	/// values.
	/// </summary>
	public override float DistributionMin
	{
		get
		{
			return this.grenader ? base.DistributionMin : 50f;
		}
	}

	public override float DistributionMax
	{
		get
		{
			return this.grenader ? base.DistributionMax : 100f;
		}
	}

	public override float DistributionPlus
	{
		get
		{
			if (this.grenader)
			{
				return base.DistributionPlus;
			}
			// Jumping is checked before the run and walk actions, so a running jump yields 60.
			if (this.warrior.jumping)
			{
				return 60f;
			}
			if (this.warrior.action == EAction.Run)
			{
				return 40f;
			}
			if (this.warrior.action == EAction.Walk)
			{
				return 20f;
			}
			return base.DistributionPlus;
		}
	}

	/// <summary>
	/// Locked for the whole of FireTask, which covers the prepare wait, the fire animation, the
	/// idle time and the fill time.
	/// </summary>
	public override bool Locked
	{
		get
		{
			return this.Firing;
		}
	}

	/// <summary>
	/// shootType is always 5. A rate of 0.75 for grenade ids shortens take, wait, fire and launch
	/// times; for example, a takeTime of 1.2s becomes 0.9s.
	/// </summary>
	protected override void Synch(int id)
	{
		base.Synch(id);
		this.launcher = GameData.instance.GetLauncher(id);
		this.actType = this.launcher.actType;
		this.shootType = 5;
		this.shootFreq = this.launcher.shootFreq;
		this.launchTime = this.launcher.launchTime;
		this.launchSpeed = this.launcher.launchSpeed;
		this.fillTime = this.launcher.fillTime;
		this.boostY = this.launcher.boostY;
		this.fireIdle = this.launcher.fireIdle;
		this.launchAudio = AGunAudio.GetGunAudio(id);
		this.grenader = Judger.IsGrenader(id);
		this.rate = (this.grenader ? 0.75f : 1f);
	}

	//消除又Instantiate()生成的游戏物体
	public override void OnDisable()
	{
		// The model is only destroyed while it is still parented. Launch sets the parent to null,
		// so a projectile already in flight is left in the scene.
		if (this.cachedGrenade != null && this.cachedGrenade.transform.parent != null)
		{
			UnityEngine.Object.Destroy(this.cachedGrenade);
		}
		base.OnDisable();
	}

	protected override void SetAmmo(int idammo, int reserve=-1, int inClip=-1)
	{
		base.SetAmmo(idammo, reserve, inClip);
		// speedDown changes only when a grenade record exists for this ammo id; otherwise it keeps
		// its earlier value.
		Grenade grenade = GameData.instance.GetGrenade(idammo);
		if (grenade != null)
		{
			this.speedDown = grenade.speedDown;
		}
	}

	protected override IEnumerator TakeIn()
	{
		this.TakeIning = true;
		// Feed starts loading before the animation, so the model can be ready by the time the
		// take-in finishes.
		this.Feed();
		// When a throw was queued before the switch, or a prepare was requested, the take
		// animation and its wait are skipped.
		bool ignoreTake = client.data.UserData.LaunchPreFired || client.data.UserData.PreparePreStart;
		if (!ignoreTake)
		{
			float time = this.takeTime * this.rate;
			this.WeaponAnimator.TakeIn(time);
			this.PlayAudio(this.launchAudio.TakeAudio, true, 1f);
			yield return new WaitForSeconds(time);
		}
		// Only the local user waits for the model and then resumes a queued action; other warriors
		// just clear TakeIning.
		if (this.warrior.isUser)
		{
			while (this.cachedGrenade == null)
			{
				yield return new WaitForFixedUpdate();
			}
			// A queued launch takes priority over a queued prepare. Only the prepare flag is
			// cleared here; FireTask clears LaunchPreFired after the throw.
			if (client.data.UserData.LaunchPreFired)
			{
				base.StartCoroutine(this.FireTask());
			}
			else if (client.data.UserData.PreparePreStart)
			{
				this.Prepare(true, false);
				client.data.UserData.PreparePreStart = false;
			}
		}
		this.TakeIning = false;
		yield break;
	}

	public override IEnumerator FireTask()
	{
		this.Firing = true;
		// If the weapon is not already braced, it prepares and waits out the Wait clip scaled by
		// rate before throwing.
		if (!this.PrepareEnabled)
		{
			this.Prepare(true, false);
			yield return new WaitForSeconds(this.waitTime * this.rate);
		}
		// Without both a model and its AProjectile component nothing is thrown, and Firing is
		// simply cleared.
		if (this.cachedGrenade != null && this.projectile != null)
		{
			// serial is -1 when attackParams is not a ScGrenadeThrow, and that case is passed to
			// ProjectileLogger.Push as the second argument.
			this.projectile.serial = this.serial;
			ProjectileLogger.Push(this.projectile, this.projectile.serial == -1);
			// Position and velocity are computed once and used for both ThrowGrenade and the
			// delayed Launch, so both see the same values even if the camera moves in between.
			Vector3 pos = this.LaunchPos;
			Vector3 speed = this.LaunchSpeed;
			this.warrior.ThrowGrenade(pos, speed, this.ammoid);
			float realFireTime = this.fireTime * this.rate;
			this.WeaponAnimator.Fire(WrapMode.ClampForever, realFireTime);
			// Ammo is deducted when the animation starts. The result is later passed negated to
			// Retrieve, so it forces a shortcut refresh only when AmmoReduced did not already
			// refresh.
			bool reduced = this.AmmoReduced();
			float stamp = Time.time;
			yield return new WaitForSeconds(this.launchTime * this.rate);
			this.Launch(pos, speed);
			// Time left in the fire animation after the launch. For example, with fireTime 1.0 and
			// launchTime 0.4 at rate 0.75, the launch comes at 0.3s and about 0.45s remain.
			float surplus = realFireTime + stamp - Time.time;
			if (surplus >= 0f)
			{
				yield return new WaitForSeconds(surplus);
			}
			if (this.fireIdle > 0f)
			{
				yield return new WaitForSeconds(this.fireIdle);
			}
			// In infinite mode the weapon waits fillTime and then runs TakeIn again to load a new
			// projectile; otherwise it switches back to the previous weapon.
			if (this.warrior.alive)
			{
				client.data.UserData.LaunchPreFired = false;
				if (this.IsInfinite)
				{
					yield return new WaitForSeconds(this.fillTime);
					base.StartCoroutine(this.TakeIn());
				}
				else
				{
					this.Retrieve(!reduced);
				}
			}
		}
		this.Firing = false;
		yield break;
	}

	protected override IEnumerator OneShot()
	{
		// Runs FireTask to completion, so a single shot is the whole throw cycle.
		yield return base.StartCoroutine(this.FireTask());
		yield break;
	}

	public override bool HasPrepare
	{
		get
		{
			return true;
		}
	}

	private int serial
	{
		get
		{
			// Comes from attackParams when it is a ScGrenadeThrow; otherwise -1.
			ScGrenadeThrow sc = this.attackParams as ScGrenadeThrow;
			return (sc == null) ? -1 : sc.serial;
		}
	}

	protected float waitTime
	{
		get
		{
			// Read lazily on first use and then cached for the component's lifetime. Clip lengths
			// over 2s become 1s: 2.5 becomes 1, while 1.5 stays 1.5.
			if (this._waitTime < 0f)
			{
				this._waitTime = this.WeaponAnimator.GetDuration("Wait");
				if (this._waitTime > 2f)
				{
					this._waitTime = 1f;
				}
			}
			return this._waitTime;
		}
	}

	public override void Prepare(bool enable, bool acc= false)
	{
		// Calling it with the current state returns immediately. Enabling while the warrior is
		// dead still sets the flags but runs the else branch.
		if (this.PrepareEnabled == enable)
		{
			return;
		}
		this.PrepareEnabled = enable;
		this.operating = enable;
		if (enable && this.warrior.alive)
		{
			this.warrior.behaviour.BraceGrenade();
			this.WeaponAnimator.Prepare(this.waitTime * this.rate);
			if (this.projectile != null)
			{
				this.projectile.Prepare();
			}
		}
		else
		{
			// Drops the references without destroying anything, so a launched model stays in the
			// scene on its own.
			this.projectile = null;
			this.cachedGrenade = null;
		}
	}

	public override float ShootFreq
	{
		get
		{
			return this.shootFreq;
		}
	}

	//投弹／导弹补上弹倶
	private void Feed()
	{
		// When no item exists for the ammo id, nothing is loaded and cachedGrenade stays null.
		Item item = GameData.instance.getItem(this.ammoid);
		if (item != null)
		{
			base.StartCoroutine(this.LoadProjectile(item.resource, item.tex));
		}
	}

	//发射导弹／投雷
	private void Launch(Vector3 trans, Vector3 speed)
	{
		// The model is unparented before it is positioned, so the position is in world space.
		// Turning off isKinematic hands the model to physics with the computed velocity. Recoil
		// and camera kick apply only to a user's non-grenade launcher. The closing Prepare(false)
		// releases the model so the next Feed can attach another.
		if (this.cachedGrenade == null || this.projectile == null)
		{
			return;
		}
		if (this.warrior.isUserDeed)
		{
			NGUITools.SetLayer(this.cachedGrenade, 17);
		}
		this.cachedGrenade.transform.parent = null;
		Rigidbody rigidbody = this.cachedGrenade.rigidbody;
		rigidbody.transform.position = trans;
		rigidbody.isKinematic = false;
		rigidbody.velocity = speed;
		this.projectile.Trigger();
		if (this.grenader)
		{
			client.AudioEffects.AudioExtra(this.warrior.Property, "Grenade", this.warrior.gameObject, 0, 0);
		}
		else if (this.warrior.isUserDeed)
		{
			if (this.launcher.retract > 0f)
			{
				base.StartCoroutine(this.RetractTask());
			}
			if (this.launcher.cameraJumpY > 0)
			{
				base.StartCoroutine(this.ShakeCamera((float)this.launcher.cameraJumpY, this.launcher.recoveryTime));
			}
		}
		this.PlayAudio(this.launchAudio.FireAudio, false, 1f);
		this.Prepare(false, false);
	}

	private IEnumerator ShakeCamera(float jump, float recoverTime)
	{
		// Pitches the camera up by jump degrees for one frame, then starts ShakeRecover toward the
		// saved angles.
		Vector3 angles = this.cameraTransform.localEulerAngles;
		this.cameraTransform.localEulerAngles = angles + new Vector3(-jump, 0f);
		yield return 0;
		base.StartCoroutine(this.ShakeRecover(angles, recoverTime));
		yield break;
	}

	private IEnumerator ShakeRecover(Vector3 angles, float recoverTime)
	{
		// Eases linearly from the angles at start back to the saved ones over recoverTime; with
		// 0.2s, after 0.1s it is halfway. When the lerp reaches 1 it snaps to the saved angles and
		// resets the counter to 0.
		int tmpIndex = this.jumpRecoverIndex = this.jumpRecoverIndex + 1;
		float timmer = Time.time;
		Vector3 localAngles = Util.Normlize(this.cameraTransform.localEulerAngles);
		while (tmpIndex == this.jumpRecoverIndex && !this.cameraTransform.localEulerAngles.Equals(angles))
		{
			float lerp = (Time.time - timmer) / recoverTime;
			if (lerp >= 1f)
			{
				this.jumpRecoverIndex = 0;
				this.cameraTransform.localEulerAngles = angles;
				yield break;
			}
			this.cameraTransform.localEulerAngles = Vector3.Lerp(localAngles, angles, lerp);
			yield return 0;
		}
		yield break;
	}

	protected override void Initialize()
	{
		base.Initialize();
		if (this.warrior.isUser)
		{
			// The user aims with the main camera and an observer with the LOD camera. For anyone
			// else the camera stays null, which LaunchPos and LaunchSpeed check for.
			this.cameraTransform = Camera.main.transform;
			this.arsenalTransform = base.transform.parent;
		}
		else if (this.warrior.observe)
		{
			this.cameraTransform = Lod.LodCamera.transform;
			this.arsenalTransform = base.transform.parent;
		}
	}

	private IEnumerator RetractTask()
	{
		// Pushes the parent transform back along local z at retractSpeed, holds for retractKeep,
		// then moves it forward at retractRecover until z would reach 0. Finally it snaps the
		// whole local position to zero. A newer call stops an older one through retractIndex.
		if (this.arsenalTransform == null)
		{
			this.arsenalTransform = base.transform.parent;
		}
		int tmpRetractIndex = this.retractIndex = this.retractIndex + 1;
		Vector3 localPosition = this.arsenalTransform.localPosition;
		float tmpRetract = this.launcher.retract;
		float minRetract = localPosition.z - this.launcher.retract;
		// When the full retract would take z below -retractMax, the distance becomes z -
		// retractMax.
		if (minRetract < -this.launcher.retractMax)
		{
			tmpRetract = localPosition.z - this.launcher.retractMax;
		}
		// Duration of the backward move; for example, a retract of 0.1 at speed 0.5 lasts 0.2s.
		float surplus = tmpRetract / this.launcher.retractSpeed;
		while (tmpRetractIndex == this.retractIndex && surplus > 0f)
		{
			surplus -= Time.deltaTime;
			localPosition = this.arsenalTransform.localPosition;
			this.arsenalTransform.localPosition = new Vector3(localPosition.x, localPosition.y, localPosition.z - (this.launcher.retractSpeed * Time.deltaTime));
			yield return 0;
		}
		localPosition = this.arsenalTransform.localPosition;
		yield return new WaitForSeconds(this.launcher.retractKeep);
		while (tmpRetractIndex == this.retractIndex && localPosition.z < 0f)
		{
			localPosition = this.arsenalTransform.localPosition;
			float zvalue = localPosition.z + (this.launcher.retractRecover * Time.deltaTime);
			if (zvalue >= 0f)
			{
				break;
			}
			this.arsenalTransform.localPosition = new Vector3(localPosition.x, localPosition.y, zvalue);
			yield return 0;
		}
		yield return 0;
		// The snap applies only if no newer retract has started, and it zeroes x and y as well.
		if (tmpRetractIndex == this.retractIndex)
		{
			this.arsenalTransform.localPosition = Vector3.zero;
		}
		yield break;
	}

	private void Retrieve(bool force)
	{
		// Switches the warrior to the previous weapon's slot. For the user it also records the
		// choice, and it refreshes the shortcuts only when forced.
		int prewp = client.data.UserData.PreviousWeaponId;
		int theItem = Judger.GetWeaponPos(prewp);
		this.warrior.ChangeWeapon(theItem);
		if (this.warrior.isUser)
		{
			client.data.UserData.ApplyWeapon(prewp);
			if (force)
			{
				this.ShortcutRefresh();
			}
		}
	}

	private bool AmmoReduced()
	{
		// Reports an ammo change and refreshes the shortcuts only outside infinite mode, and
		// returns whether it did so.
		if (!this.IsInfinite)
		{
			client.DataPool.AmmoChanged(this.warrior.roleid, 0, 0);
			this.ShortcutRefresh();
			return true;
		}
		return false;
	}

	private void ShortcutRefresh()
	{
		if (this.warrior.isUser && Operations.Instance != null)
		{
			Operations.Instance.RefreshGrenades();
		}
	}

	private bool IsInfinite
	{
		get
		{
			// Infinite mode holds only when EquipLimit equals 3.
			return 3 == client.DataPool.EquipLimit;
		}
	}

	private IEnumerator LoadProjectile(string pName, int tex)
	{
		// If Feed starts another load while this one waits, this load abandons itself, so only the
		// newest load attaches a model.
		int tmpIndex = this.projectileIndex = this.projectileIndex + 1;
		AssetLoader loader = Level.Instance.AssetLoader;
		yield return base.StartCoroutine(loader.LoadGunPrefab(pName, tex));
		if (tmpIndex != this.projectileIndex)
		{
			yield break;
		}
		GameObject prototype = AssetLoader.GetTpsGunPrefab(pName);
		this.cachedGrenade = (UnityEngine.Object.Instantiate(prototype) as GameObject);
		GunMaterialHolder matHolder = AssetLoader.GetTpsMaterialHolder(pName, tex);
		if (matHolder != null)
		{
			matHolder.Apply(this.cachedGrenade, null, null, null);
		}
		this.warrior.arsenal.OnGrenadeAttached(this.cachedGrenade);
		Transform grenadeTrans = this.cachedGrenade.transform;
		// Attaches the model to feedTrans when set, otherwise to the weapon bone, with its local
		// transform reset.
		Transform loadTrans = (this.feedTrans != null) ? this.feedTrans : this.warrior.arsenal.BoneWeapon;
		grenadeTrans.position = loadTrans.position;
		grenadeTrans.parent = loadTrans;
		grenadeTrans.localPosition = Vector3.zero;
		grenadeTrans.localScale = Vector3.one;
		grenadeTrans.localRotation = (this.grenader ? Quaternion.Euler(0f, 0f, 90f) : Quaternion.Euler(0f, 180f, 0f));
		// For the user's own weapon the model also changes layer and is scaled by missileScale.
		if (this.warrior.isUserDeed)
		{
			NGUITools.SetLayer(this.cachedGrenade, 9);
			grenadeTrans.localScale = Vector3.one * this.launcher.missileScale;
		}
		this.projectile = this.cachedGrenade.GetComponent<AProjectile>();
		this.projectile.owner = this.warrior;
		// The projectile is given its owner and ammo id before it can be prepared or triggered.
		this.projectile.Configure(this.ammoid);
		yield break;
	}

	private Vector3 LaunchPos
	{
		get
		{
			// Order of sources: the position from attackParams, then 0.2 above the camera for
			// grenades, then the projectile's position, then 0.2 above eye height.
			ScGrenadeThrow sc = this.attackParams as ScGrenadeThrow;
			if (sc != null)
			{
				return BeanConverter.toVector3(sc.pos);
			}
			if (this.grenader && this.cameraTransform != null)
			{
				return this.cameraTransform.position + Vector3.up * 0.2f;
			}
			if (this.projectile != null)
			{
				return this.projectile.cachedTrans.position;
			}
			return this.cachedTrans.position + Vector3.up * (this.warrior.EyeHeight + 0.2f);
		}
	}

	private Vector3 LaunchSpeed
	{
		get
		{
			// Falls back to Vector3.one when the warrior, camera or projectile is missing. For
			// grenades, camera forward (0,0,1) with a boostY of 0.5 normalizes to (0,0.447,0.894);
			// at launchSpeed 20 that gives (0,8.9,17.9) plus the warrior's velocity.
			ScGrenadeThrow sc = this.attackParams as ScGrenadeThrow;
			if (sc != null)
			{
				return BeanConverter.toVector3(sc.speed);
			}
			if (this.warrior == null || this.cameraTransform == null || this.projectile == null)
			{
				return Vector3.one;
			}
			if (this.grenader)
			{
				Vector3 dir = this.cameraTransform.forward + Vector3.up * this.boostY;
				return this.warrior.Speed + dir.normalized * this.launchSpeed;
			}
			// Aims at a point 15 units ahead, or at the raycast hit, which starts at the camera
			// but follows the weapon's forward. The direction runs from the projectile to that
			// point, is raised by boostY and normalized again.
			Vector3 point = this.cameraTransform.position + this.cameraTransform.forward * 15f;
			RaycastHit hit;
			if (Physics.Raycast(this.cameraTransform.position, this.cachedTrans.forward, out hit, 15f, 1048577))
			{
				point = hit.point;
			}
			Vector3 dir2 = (point - this.projectile.cachedTrans.position).normalized + Vector3.up * this.boostY;
			return this.warrior.Speed + dir2.normalized * this.launchSpeed;
		}
	}
}
