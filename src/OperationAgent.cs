/*
 * Turns UI input events from GameUIFacade and EventManager into actions on the local Warrior and
 * requests sent through Commander; Initialize subscribes all handlers. Two static fields remember
 * the chosen equipment group and actor; they start at -1, OnEnter fills defaults and Clear resets
 * them. Weapon switches from several handlers meet in ApplyWeapon, and grenade and skill presses
 * go through LaunchPress, which coordinates pre-fire flags kept in UserData.
 */
using UnityEngine;
using client;
using client.data;

class OperationAgent
{
	/// <summary>
	/// The value -1 means not chosen yet, and OnEnter then substitutes a default.
	/// </summary>
	static int equipindex = -1;
	static int actorid = -1;
	
	internal static void Clear()
	{
		equipindex = -1;
		actorid = -1;
	}

	internal static void Awake()
	{

	}

	internal static void Initialize()
	{
		GameUIFacade.onEnter += OnEnter;
		GameUIFacade.onPickEquip += OnPickEquip;
		GameUIFacade.onSeekEquip += OnSeekEuip;
		GameUIFacade.onActor += OnActor;
		GameUIFacade.onSwitchWeapon += OnSwitchWeapon;
		GameUIFacade.SelectWeapon += OnSelectWeapon;
		GameUIFacade.onPickWeapon += onPickWeapon;
		GameUIFacade.onBulletChange += OnChangeBullet;
		GameUIFacade.onBulletFill += OnFillBullet;
		GameUIFacade.OnGrenadePress += OnGrenade;
		GameUIFacade.OnFlashPress += OnFlash;
		GameUIFacade.OnPreWeapon += OnPreWeapon;
		GameUIFacade.onPoseChange += OnPoseChange;
		GameUIFacade.onJump += OnJump;
		GameUIFacade.onSight += OnSight;
		GameUIFacade.onCloseSight += OnCloseSight;
		EventManager.AddListener(Events.Sight_Light, OnSightLight);
		EventManager.AddListener(Events.Sight_Telescope, OnSightTelescope);
		GameUIFacade.onMined += onMine;
		GameUIFacade.onDemining += onDemine;
		GameUIFacade.onSupplying += onSupplying;
		GameUIFacade.onSkill += OnSkill;
		GameUIFacade.onViewPlayer += ViewPlayer;
		GameUIFacade.onRecover += Relive;
		GameUIFacade.onQuit += OnQuit;
	}
	
	static void OnEnter()
	{
		// Defaults apply only while -1, so choices made by OnSeekEuip, OnActor or ChangeGroup
		// persist across entries.
		if (equipindex == -1)
		{
			equipindex = EquipManager.defaultActiveIndex;
		}
		Settings.EquipTab = equipindex;
		if (actorid == -1)
		{
			// A zombie hero gets the biochem actor; otherwise the actor for the hero's side.
			if (DataPool.IsHeroZombie)
			{
				actorid = EquipManager.defaultBiochemactor;
			}
			else
			{
				actorid = EquipManager.GetActorid(DataPool.HeroSide);
			}
		}
		Commander.ChooseEquipGroup(equipindex, actorid);
	}
	
	static void OnQuit()
	{
		Commander.Quit(DataPool.HeroID);
	}
	
	static void OnSkill(int skillid)
	{
		PlayerData userdata = DataPool.HeroData;
		if (userdata != null && userdata.Skill != null)
		{
			// Needs hp strictly above rageHpMinus; equal hp shows notice 638 instead.
			if (userdata.hp > userdata.Skill.rageHpMinus)
			{
				Commander.Skill(userdata.roleid, skillid);
				
				if (BattleEvent.SkillCD != null)
				{
					BattleEvent.SkillCD.Invoke(userdata.Skill.duration, userdata.Skill.cd);
				}
			}
			else
			{
				Callboard.Show(638);
			}
		}
	}
	
	static void OnPickEquip(int tab)
	{
		ChangeGroup(tab);
	}

	static void OnSeekEuip(int tab)
	{
		equipindex = tab;
	}
	
	static void OnActor(int actor)
	{
		actorid = actor;
	}

	static void OnSwitchWeapon(int weaponid, int position)
	{
		Warrior user = ClientManager.GetUser();
		if (user != null && user.alive)
		{
			ApplyWeapon(user, null, position);
		}
	}

	static void OnSelectWeapon(int weaponpos)
	{
		Warrior user = ClientManager.GetUser();
		PlayerData data = DataPool.HeroData;
		// Selecting the slot already in hand does nothing.
		if (user != null && user.alive && data.weaponpos != weaponpos)
		{
			ApplyWeapon(user, data, weaponpos);
		}
	}

	static void onPickWeapon(int dropid)
	{
		if (dropid == -1)
		{
			return;
		}
		AItemPicker item = ItemLogger.GetItem(dropid);
		Warrior user = ClientManager.GetUser();
		if (item != null && user != null && user.alive)
		{
			// The requested point lies one unit past the item along the user's facing.
			Vector3 pos = item.transform.position + user.trans.forward;
			Commander.PickWeapon(DataPool.HeroID, dropid, pos);
		}
	}
	
	static void OnFillBullet()
	{
		Warrior user = ClientManager.GetUser();
		if (user == null)
		{
			return;
		}
		AWeapon weapon = user.weapon;

		// Guide task 7 completes on any press with an idle weapon, even when no reload follows.
		bool res1 = user && user.alive && weapon != null && weapon.IsIdle();
		if (res1)
		{
			if (AGreenGuider.GuideTask(7))
				AGreenGuider.TaskComplete();
		}

		if (res1)
		{
			// Checked in order: a full clip, then an empty reserve, then a reload only if none is
			// already running.
			if (weapon.IsClipFull)
			{
				Callboard.Show(320);
			}
			else if (weapon.IsReserveEmpty)
			{
				Callboard.Show(321);
			}
			else if (!weapon.Reloading)
			{
				user.FillBullet();
			}
		}
	}
	
	static void OnChangeBullet()
	{
		PlayerData userdata = DataPool.HeroData;
		if (userdata != null)
		{
			int currentammo = -1;
			if (userdata.weaponpos == (int)GlobalEnum.EquipPos.PrimaryWeapon)
			{
				// Flips the slot between explosive and universal ammo: explosive goes to
				// universal, anything else to explosive. Other slots leave -1 and send nothing.
				currentammo = userdata.mainAmmoType == (int)GlobalEnum.AmmoType.MainExplosive ? (int)GlobalEnum.AmmoType.MainUniversal : (int)GlobalEnum.AmmoType.MainExplosive;
			}
			else if (userdata.weaponpos == (int)GlobalEnum.EquipPos.MinorWeapo)
			{
				currentammo = userdata.minorAmmoType == (int)GlobalEnum.AmmoType.MinorExplosive ? (int)GlobalEnum.AmmoType.MinorUniversal : (int)GlobalEnum.AmmoType.MinorExplosive;
			}
			if (currentammo != -1 )
			{
				int state = DataPool.AmmoState(userdata);
				// With AmmoState at or below 0, switching to a shop-type ammo sends no request.
				if (state <= 0 && ExpenseData.IsShopType(currentammo))
				{
					return ;
				}
				Commander.BulletChange(userdata.roleid, currentammo);
			}
		}
	}
	
	static void OnPoseChange(bool press)
	{
		Warrior user = ClientManager.GetUser();
		if (user != null && user.alive)
		{
			// In toggle mode only presses act and flip the pose; in hold mode a press crouches and
			// a release stands.
			if (GameOptions.IsCrouch)
			{
				if (press)
				{
					if (user.crouching)
					{
						Stand(user);
					}
					else
					{
						Crouch(user);
					}
				}
			}
			else
			{
				if (press)
				{
					Crouch(user);
				}
				else
				{
					Stand(user);
				}
			}
		}
	}
	
	static void Stand(Warrior user)
	{
		bool result = user.Stand();
		// The crouch UI stays on if standing fails.
		Operations.SetCrouch(!result);
		if (result)
		{
			if (AGreenGuider.GuideTask(9))
				AGreenGuider.TaskComplete();
		}
	}
	
	static void Crouch(Warrior user)
	{
		bool result = user.Crouch();
		Operations.SetCrouch(result);
		if (result)
		{
			if (AGreenGuider.GuideTask(8))
				AGreenGuider.TaskComplete();
		}
	}
	
	static void OnJump()
	{
		Warrior user = ClientManager.GetUser();
		if (user && user.alive)
		{
			// Jumping while crouched only stands up.
			if (user.crouching)
			{
				Operations.SetCrouch(!user.Stand());
			}
			else
			{
				bool result = user.Jump();
				if (result)
				{
					if (AGreenGuider.GuideTask(10))
						AGreenGuider.TaskComplete();
				}
			}
		}
	}
	
	static void OnGrenade(bool press)
	{
		if (Status.Rounding)
		{
			LaunchPress((int)GlobalEnum.EquipPos.Grenade, press);
		}
	}
	
	static void OnFlash(bool press)
	{
		if (Status.Rounding)
		{
			LaunchPress((int)GlobalEnum.EquipPos.Skill, press);
		}
	}
	
	static void LaunchPress(int weaponpos, bool press)
	{
		Warrior user = ClientManager.GetUser();
		if (user != null && user.alive)
		{
			AWeapon weapon = user.weapon;
			// If the weapon is idle and the hero's current slot is already this one, press or
			// release fires at once and returns.
			if (weapon != null && weapon.IsIdle())
			{
				PlayerData data = DataPool.HeroData;
				if (data != null && data.weaponpos == weaponpos)
				{
					weapon.Attack(null);
					return;
				}
			}
			if (press)
			{
				// A press is ignored while a pre-fire is still pending; otherwise it marks the
				// prepare state and switches to the slot.
				if (UserData.LaunchPreFired)
				{
					return ;
				}
				UserData.PreparePreStart = true;
				ApplyWeapon(user, null, weaponpos);
			}
			else
			{
				// On release, an idle launcher in hand fires and clears the pre-fire flag.
				// Otherwise LaunchPreFired records whether UserData's current weapon id is a
				// launcher.
				bool isLauncher = weapon != null && Judger.IsLauncher(weapon.id);
				if (isLauncher && weapon.IsIdle())
				{
					UserData.LaunchPreFired = false;
					weapon.Attack(null);
				}
				else
				{
					int weaponid = UserData.CurrentWeaponId;
					UserData.LaunchPreFired = Judger.IsLauncher(weaponid);
				}
				UserData.PreparePreStart = false;
			}
		}
	}
	
	static void OnPreWeapon()
	{
		Warrior user = ClientManager.GetUser();
		if (user != null && user.alive)
		{
			int weaponid = UserData.PreviousWeaponId;
			// The value -1 means no previous weapon; both pre-fire flags clear before switching.
			if (weaponid != -1)
			{
				UserData.PreparePreStart = false;
				UserData.LaunchPreFired = false;
				ApplyWeapon(user, null, Judger.GetWeaponPos(weaponid));
			}
		}
	}

	static void ApplyWeapon(Warrior user, PlayerData data, int weaponpos)
	{
		if (data == null)
		{
			data = DataPool.HeroData;
		}
		
		int weaponid = data.GetEquipID(weaponpos);
		// The slot must hold an item, and launchers also need a clip above 0, so a launcher with 0
		// loaded is not selected. A locked current weapon blocks the change.
		if (weaponid != -1 && (data.GetAmmoInClip(weaponpos) > 0 || !Judger.IsLauncher(weaponid)))
		{
			if (user.weapon != null && user.weapon.Locked)
			{
				return ;
			}
			UserData.ApplyWeapon(weaponid);
			user.ChangeWeapon(weaponpos);
			user.arsenal.Drop(false);
		}
	}
	
	static void OnSight()
	{
		Warrior user = ClientManager.GetUser();
		if (user && user.alive && user.weapon != null)
		{
			// Toggles aiming, opening it when it is not enabled.
			bool isOpened = !user.weapon.PrepareEnabled;
			user.weapon.Prepare(isOpened);
		}
	}

	static void OnSightLight(GameEvent e)
	{
		if (Operations.Instance != null)
		{
			// The event data is a bool that shows or hides the Sight control.
			Operations.Instance.Show("Sight", (bool)e.data);
		}
	}
	
	static void OnCloseSight()
	{
		Warrior user = ClientManager.GetUser();
		if (user && user.alive && user.weapon != null)
		{
			user.weapon.Prepare(false);
		}
	}
	
	static void OnSightTelescope(GameEvent e)
	{
		if (Operations.Instance != null)
		{
			Operations.Instance.Show("CloseSight", (bool)e.data);
		}
	}

	#region bomb
	static void BombRequest(int oper)
	{
		Commander.BombOper(DataPool.HeroID, oper);
	}
	
	public static void BombResponse(int roleid, int oper)
	{
		switch (oper)
		{
		case (int)GlobalEnum.WeaponBomb.PlantStop:
		case (int)GlobalEnum.WeaponBomb.Prepared:
			// Only the local hero's events act. Stop and Prepared use Hide, Interrupt and
			// UnPrepared use HideOnAddingCancel, and both restore the non-mine UI; other ops are
			// ignored.
			if (DataPool.IsHero(roleid))
			{
				BombPanel.Instance.Hide();
				ShowNoneMineUI(true);
			}
			break;
		case (int)GlobalEnum.WeaponBomb.PlantInterrupt:
		case (int)GlobalEnum.WeaponBomb.UnPrepared:
			if (DataPool.IsHero(roleid))
			{
				BombPanel.Instance.HideOnAddingCancel();
				ShowNoneMineUI(true);
			}
			break;
		}
	}
	#endregion
	
	#region BOMB
	static void onMine(bool pressed)
	{
		// Pressing requests Plant and releasing requests DeactiveInNoCd.
		BombRequest(pressed ? (int)GlobalEnum.WeaponBomb.Plant : (int)GlobalEnum.WeaponBomb.DeactiveInNoCd);
		int timer = 0;
		if (pressed)
		{
			// Plant time minus the hero's bombPlant buff, at least 1, so 5 minus 6 gives 1; a
			// release passes 0.
			timer = DataPool.CurrentGameRule.boomPlantTime - DataPool.HeroData.ComponentsBuff.bombPlant;
			if (timer < 1)
			{
				timer = 1;
			}
		}
		BombPanel.Instance.ShowMineProgress(pressed, timer);
	}
	
	static void onDemine(bool pressed)
	{
		BombRequest(pressed ? (int)GlobalEnum.WeaponBomb.DisarmSetup : (int)GlobalEnum.WeaponBomb.DisarmFailed);
		int timer = 0;
		if (pressed)
		{
			// Same floor of 1 as planting, using the defuse time and the bombDefuse buff.
			timer = DataPool.CurrentGameRule.boomDefusedTime - DataPool.HeroData.ComponentsBuff.bombDefuse;
			if (timer < 1)
			{
				timer = 1;
			}
		}
		BombPanel.Instance.ShowDeMineProgress(pressed, timer);
	}
	
	static void onSupplying(bool pressed)
	{
		// Sends 0 on press and 2 on release; the progress bar runs only on press, for pveAmmoTime.
		Commander.FillAmmo(DataPool.HeroID, pressed ? 0 : 2);
		BombPanel.Instance.ShowSupplyProgress(pressed, pressed ? DataPool.CurrentGameRule.pveAmmoTime : 0);
	}
	
	static void ShowNoneMineUI(bool visible)
	{
		Settings.Instance.Show(visible);
		// Showing also shows StatePanel; hiding also hides StatePanel and the UIDimmer.
		if (visible)
		{
			StatePanel.Instance.Show();
		}
		else
		{
			StatePanel.Instance.Hide();
			UIDimmer.instance.Hide();
		}
	}
	#endregion
	
	static void ViewPlayer(int roleid)
	{
		SeekPlayer(roleid);
	}
	
	static void Relive()
	{
		Commander.Relive(DataPool.HeroID);
	}
	
	static void SeekPlayer(int roleid)
	{
		ClientManager.ChangeObserved(roleid, false);
	}
	
	static void ChangeGroup(int tab)
	{
		// Switches only to a different tab that EquipManager has equipment for; other tabs are
		// ignored.
		if (equipindex != tab && EquipManager.GetEquip(tab) != null)
		{
			equipindex = tab;
		}
	}
}
