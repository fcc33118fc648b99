/*
 * Holds several battle HUD components. PersonalScoreBoard shows the hero's kills, the top kill
 * count and the hero's rank, and refreshes them from DataPool.KillChanged while enabled.
 * SeekScoreBoard shows the round, per-camp win tallies and alive counts, and refreshes them on
 * render and on ClientManager.IndicatorChanged. Settings is the hero status panel: from Awake to
 * OnDestroy it listens on EventManager battle events for health, armor, ammo and equipment data,
 * and while enabled it also hooks ClientManager events and BattleEvent delegate slots for skill
 * cooldown, protection, auto fire and melee. Its static EquipTab and tabChanged pair lets a tab
 * change made elsewhere trigger a one-shot component buff effect on a later enable.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using client;
using client.data;
using com.syvanex.data;

    public class PersonalScoreBoard : AbstractScoreBoard
    {
        public UILabel gameMode;
        public UILabel selfScore;
        public UILabel topKillerScore;
        public UILabel selfRank;

        /// <summary>
        /// Zeroes the labels before the first OnEnable fills in real values.
        /// </summary>
        public void Awake()
        {
            selfScore.text = "0";
            topKillerScore.text = "0";
        }

        public void Start()
        {
            // Mode text is read once at Start and is not updated afterwards.
            gameMode.text = DataPool.ModeRule;
        }

        public void OnEnable()
        {
            // Runs before subscribing so the labels show current values at once, not only after
            // the next kill.
            OnKillChanged();
            DataPool.KillChanged += OnKillChanged;
        }

        public void OnDisable()
        {
            DataPool.KillChanged -= OnKillChanged;
        }

        private void OnKillChanged()
        {
            selfScore.text = DataPool.SelfKills.ToString(CultureInfo.InvariantCulture);
            topKillerScore.text = DataPool.TopKills.ToString(CultureInfo.InvariantCulture);
            SortSelfRank();
        }

        private void SortSelfRank()
        {
            // Without hero data the previous rank text stays as it is.
            PlayerData hero = DataPool.HeroData;
            if (hero == null)
            {
                return;
            }
            var players = DataPool.AllPlayers;
            int rank = 1;
            // Rank is one plus the number of players whose Compare against the hero is below zero.
            // If two of five listed players compare below zero, rank is 3. Ties, where Compare
            // returns 0, do not increase the rank.
            for (int i = 0; i < players.Count; i++)
            {
                if (players[i].Compare(hero) < 0)
                    rank++;
            }
            selfRank.text = rank.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Declares no members of its own, so all behaviour comes from Window.
    /// </summary>
    public class PlayerWheel : Window
    {
    }

    public class SeekScoreBoard : AbstractScoreBoard
    {
        public UILabel mode;
        public UILabel rounds;
        public UILabel seekWins;
        public UILabel hideWins;
        public UILabel seekers;
        public UILabel hiders;

        protected void Awake()
        {
            mode.text = TextPool.GetConcept(ETaken.Game_Mode);
        }

        protected void OnEnable()
        {
            // Round text is set only on enable. render refreshes wins and alive counts but not the
            // round.
            rounds.text = string.Format("{0} Round", DataPool.CurrentGameRule.round);
            UpdateWins();
            UpdateHumans();

            ClientManager.IndicatorChanged += UpdateHumans;
        }

        protected void OnDisable()
        {
            ClientManager.IndicatorChanged -= UpdateHumans;
        }

        private void UpdateWins()
        {
            // D3 pads to three digits, so 7 wins shows as 007; values of 1000 or more show in
            // full.
            seekWins.text = string.Format("{0:D3}", Status.PoliceWins);
            hideWins.text = string.Format("{0:D3}", Status.TerristWins);
        }

        private void UpdateHumans()
        {
            // Alive counts per camp are passed as arguments into text fetched from TextPool.
            seekers.text = TextPool.Get(EScript.HuntAlive, DataPool.GetAlive((int)AHeadMark.Camp.Police));
            hiders.text = TextPool.Get(EScript.HidingAlive, DataPool.GetAlive((int)AHeadMark.Camp.Terrist));
        }

        public override void render()
        {
            // Refreshes the team figures before the base rendering runs.
            UpdateWins();
            UpdateHumans();
            base.render();
        }
    }

    public class Settings : MonoBehaviour
    {
        public UILabel ac, hp;
        public UITexture head;
        public UISlider acSlider, hpSlider;
        public UILabel ammoLabel;
        public GameObject ammoFill;
        public GameObject bulletChange;
        private UIImageButton bulletChangeBtn;
        public UITexture bulletTexture;
        public UILabel bulletCount;
        public UISprite bulletEnhance;
        public GameObject bulletEffect;

        public SketchGrid weaponSketch;
        public GunPanel gunPanel;
        public GameObject AcHpPanel, ammoPanel, bulletPanel, skillPanel;
        public SkillSlider skillSlider;
        public UISprite skillIcon;
        public GameObject protection;
        public UISprite stateIcon, specialstate;
        public UIImageButton fireAuto, chop;
        public EffectController componentFX;
        public UILabel componentBuff;

        public static Settings Instance { get; private set; }

        /// <summary>
        /// Makes the next Update copy Status.FireAuto onto the auto-fire button. OnDisable sets it
        /// again, so each enable resyncs once.
        /// </summary>
        private bool isFirst = true;
        /// <summary>
        /// Static, so a tab choice made while no panel exists survives until the next one enables.
        /// Awake and OnDestroy reset it to -1.
        /// </summary>
        private static int equipTab = -1;
        public static int EquipTab
        {
            get { return equipTab; }
            set
            {
                // Only a real change sets tabChanged, so assigning the same tab again does not
                // retrigger the buff effect.
                if (equipTab != value)
                {
                    equipTab = value;
                    tabChanged = true;
                }
            }
        }
        /// <summary>
        /// Consumed by OnEnable, which clears it when it plays the buff effect.
        /// </summary>
        private static bool tabChanged = false;

        public void Awake()
        {
            // When not assigned in the inspector, the effect and its buff label are looked up by
            // child path.
            if (componentFX == null)
            {
                Transform fx = transform.Find("LingjianTip/P_LingjianSX");
                componentFX = fx.GetComponent<EffectController>();
                componentBuff = fx.FindChild("ComponentBuff").GetComponent<UILabel>();
            }
            // Auto-fire and chop start hidden. OnEnable shows them through OnFireAutoChanged and
            // OnWeaponChanged according to the hero's state.
            fireAuto.gameObject.SetActive(false);
            chop.gameObject.SetActive(false);

            Instance = this;
            // These listeners are added here and removed only in OnDestroy, so they keep running
            // while the panel is disabled. Handlers that start coroutines check activeInHierarchy
            // first, because Unity cannot start a coroutine on an inactive object.
            EventManager.AddListener(BattleEvent.Data_User_All, onDataUserAll);
            EventManager.AddListener(BattleEvent.Data_User_Ammo, onDataUserAmmo);
            EventManager.AddListener(BattleEvent.Data_User_HpAc, onDataUserHpAc);
            EventManager.AddListener(BattleEvent.Data_User_Equip, onDataUserEquip);

            UIEventListener.Get(weaponSketch.gameObject).onClick += OnWeapon;
            UIEventListener.Get(ammoFill.gameObject).onClick += OnAmmoFill;
            UIEventListener.Get(bulletChange.gameObject).onClick += OnBulletChange;

            EventManager.AddListener(BattleEvent.UI_Bullet_Change, OnBulletState);

            UIEventListener.Get(fireAuto.gameObject).onClick += OnFireAuto;
            UIEventListener.Get(chop.gameObject).onClick += OnChop;
             
            // Searched under bulletChange, so the button may sit on a child. OnBulletState drives
            // it.
            bulletChangeBtn = bulletChange.GetComponentInChildren<UIImageButton>();
            weaponSketch.sketchType.gameObject.SetActive(false);
            bulletEffect.SetActive(false);
            chop.gameObject.SetActive(false);
            if (componentFX != null)
            {
                 componentFX.gameObject.SetActive(false);
            }
           
            // Resets static tab state that may be left over from an earlier panel.
            equipTab = -1;
            tabChanged = false;

        }




        #region 背包数据改变响应

        private void onDataUserAll(GameEvent evt)
        {
            PlayerData data = (PlayerData)evt.data;
            UpdateHPAC(data);
            UpdateEquip(data);
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(ReaderHead(data.actorid));
            }
        }

        private IEnumerator ReaderHead(int actorid)
        {
            // Without a head path, or without a Level or loader, the coroutine ends and the
            // current texture is left unchanged.
            string path = CsRoleMgr.instance.GetHeadPath(actorid);
            if (path == null) yield break;

            var loader = Level.Instance != null ? Level.Instance.AssetLoader : null;
            if (loader != null)
            {
                // Waits for the asset load before reading the resource, so the texture is assigned
                // a frame or more later.
                yield return loader.Load(path, true, true);
                head.mainTexture = AssetLoader.getResource<Texture2D>(path);
            }
        }

        private void onDataUserAmmo(GameEvent evt)
        {
            UpdateAmmo((PlayerData)evt.data);
        }

        private void onDataUserHpAc(GameEvent evt)
        {
            UpdateHPAC((PlayerData)evt.data);
        }

        private void onDataUserEquip(GameEvent evt)
        {
            PlayerData data = (PlayerData)evt.data;
            UpdateEquip(data);
        }

        #endregion 背包数据改变响应

        private void UpdateHPAC(PlayerData data)
        {
            if (data != null)
            {
                ac.text = data.ac.ToString(CultureInfo.InvariantCulture);
                // Health is rounded up for display, so any value between 0 and 1 shows as 1.
                hp.text = Mathf.CeilToInt(data.hp).ToString(CultureInfo.InvariantCulture);

                // Armor is cast to float so the ratio keeps its fraction; ac 30 with acmax 100
                // gives 0.3. A zero maximum yields 0 instead of dividing by zero.
                acSlider.sliderValue = data.acmax == 0 ? 0 : ((float)data.ac) / data.acmax;
                // A non-positive hpmax yields 0 for the bar.
                hpSlider.sliderValue = data.hpmax <= 0 ? 0 : (data.hp / data.hpmax);
            }
            else
            {
                hp.text = ac.text = "0";
                acSlider.sliderValue = hpSlider.sliderValue = 0;
            }
        }

        private void UpdateAmmo(PlayerData data)
        {
            if (data == null) return;

            var gun = GameData.instance.GetGun(data.weaponid);
            var item = GameData.instance.getItem(data.weaponid);
            // Items without a record, or equipped in the prop slot, show no ammo count.
            if (item == null || item.equipPos == (int)ItemPosition.POSITION_PROP)
            {
                ammoLabel.text = string.Empty;
            }
            else
            {
                var reserveText = data.ammoReserve.ToString(CultureInfo.InvariantCulture);
                // When the equip limit is 3, the sub slot's reserve shows as a dash instead of a
                // number.
                if (item.equipPos == (int)ItemPosition.POSITION_SUB && DataPool.EquipLimit == 3)
                {
                    reserveText = "-";
                }
                // 12 in the clip with 48 in reserve gives 12/48.
                ammoLabel.text = string.Format("{0}/{1}", data.ammoInClip, reserveText);
            }

            // The panels follow AmmoVisible first, and a bow then hides both again further down.
            ammoPanel.SetActive(data.AmmoVisible);
            bulletPanel.SetActive(data.AmmoVisible);

            // For anything that is not a gun the method stops here, after the ammo text and panels
            // are set.
            if (gun == null) return;
            if (Judger.isBow(data.weaponid))
            {
                ammoPanel.SetActive(false);
                bulletPanel.SetActive(false);
            }
            else if (enabled && gameObject.activeInHierarchy && gun.vipAmmo > 0)
            {
                // The special ammo icon loads only when the gun defines vipAmmo and the object is
                // active, since a coroutine cannot start on an inactive object.
                StartCoroutine(AmmoIcon(gun.vipAmmo,data.ShopAmmo));
            }
        }

        private void UpdateEquip(PlayerData data)
        {
            if (data == null) return;

            // Ammo is updated first so the panels reflect the new weapon before the sketch
            // changes.
            UpdateAmmo(data);

            weaponSketch.SetDetail(data.weaponid, true, false);
        }

        /// <summary>
        /// Loads the icon of item id and tints it white when shopAmmo is true, gray otherwise.
        /// </summary>
        IEnumerator AmmoIcon(int id,bool shopAmmo)
        {
            Item item = GameData.instance.getItem(id);
            string path = GameData.instance.GetIconPath(item);
            var loader = Level.Instance.AssetLoader;
            yield return loader.Load(path, true, true);
            bulletTexture.mainTexture = AssetLoader.getResource<Texture2D>(path);
            bulletTexture.color = shopAmmo ? Color.white : Color.gray;
        }

        private void OnWeapon(GameObject go)
        {
            // The weapon panel does not open in this mode.
            if (Status.mode == OfflineEvents.RangeMode)
            {
                return;
            }

            // Each click toggles the weapon panel.
            gunPanel.Show(!gunPanel.IsVisible);
        }

        private void OnAmmoFill(GameObject go)
        {
           
            if (GameUIFacade.onBulletFill != null)
                GameUIFacade.onBulletFill();
        }

        private void OnBulletChange(GameObject go)
        {
            if (GameUIFacade.onBulletChange != null)
                GameUIFacade.onBulletChange();

            // A click during the enhance guide step also completes that guide task. The indicator
            // is closed in either case.
            if (AGreenGuider.GuideEnhance)
                AGreenGuider.TaskComplete();
            Indicators.Instance.Close();
        }

        private void OnBulletState(GameEvent e)
        {            
            var hero = DataPool.HeroData;            
            if (hero != null)
            {
                var count = (int)e.data;
                // Negative counts clamp to 0, which disables the button. The pressed state, and
                // the bullet tint with it, is rewritten only when it changes, while the effect
                // follows press on every event. Count 3 with shop ammo on a non-zombie hero gives
                // pressed and the effect on.
                if (count < 0) count = 0;
                bool valid = count > 0;
                bulletChangeBtn.isEnabled = valid;
                bulletCount.text = count.ToString();

                bool press = valid && hero.ShopAmmo && (!hero.IsZombie);
                if (bulletChangeBtn.isPressed != press)
                {
                    bulletChangeBtn.isPressed = press;
                    bulletTexture.color = valid ? Color.white : Color.gray;
                }
                bulletEffect.SetActive(press);
            }
        }
        /// <summary>
        /// Finish callback for the skill slider. On success it sends the hero's skill id, and it
        /// sends nothing when the hero has no skill.
        /// </summary>
        private void TriggerSkill(bool success)
        {
            if (success)
            {
                var skill = DataPool.HeroData.Skill;
                if (skill != null)
                    GameUIFacade.onSkill(skill.id);
            }
        }

        private void OnSkillCD(int prev, int time)
        {
            skillSlider.Setup(prev, time);
        }

        private void OnProtectionChanged()
        {
            if (protection != null)
            {
                protection.SetActive(DataPool.IsProtection());
            }
        }

        #region 刷新各操作界面接口

        public void SwitchWeapon(Item item)
        {
            if (item == null) return;

            if (GameUIFacade.onSwitchWeapon != null)
                GameUIFacade.onSwitchWeapon(item.id, item.equipPos);
        }

        public void ResetPanel()
        {
            gunPanel.Show(false);
        }

        /// <summary>
        /// Closes the indicator only when the panel is hidden or GameGuider.IsUndone is true. A
        /// shown panel whose hero already has shop ammo leaves any indicator as it is.
        /// </summary>
        public void Show(bool visible)
        {
            gameObject.SetActive(visible);
            if (visible && !GameGuider.IsUndone)
            {
                var hero = DataPool.HeroData;
                if (hero != null && !hero.ShopAmmo)
                {
                    Indicators.Instance.IndicateBullet(bulletChange);
                }
            }
            else
            {
                Indicators.Instance.Close();
            }

        }

        public void OnEnable()
        {
            var data = DataPool.HeroData;
            // Without hero data nothing is set up and no handlers are added. OnDisable still runs
            // its removals.
            if (data == null) return;

            stateIcon.gameObject.SetActive(false);            
            specialstate.gameObject.SetActive(false);
            skillPanel.SetActive(DataPool.IsHeroHasSkill);
            protection.SetActive(DataPool.IsProtection());
           
            // Set on each enable and cleared in OnDisable.
            skillSlider.TriggerFinished = TriggerSkill;
            var skill = data.Skill;
            if (skill != null)
            {
                skillIcon.spriteName = skill.icon;
                // Cooldown starts from 0 with the skill's full cd.
                skillSlider.Setup(0, skill.cd);
            }

            if (data.IsHunter)
            {
                stateIcon.spriteName = "Icon_Hero";
                stateIcon.gameObject.SetActive(true);
                specialstate.gameObject.SetActive(true);
            }

            // These slots are assigned, not added to, so they replace any handler set elsewhere,
            // and OnDisable sets them to null.
            BattleEvent.SkillCD = OnSkillCD;
            BattleEvent.ProtectionChanged = OnProtectionChanged;
            ClientManager.HeroHunterIn += OnHeroHunterIn;

            ClientManager.FireAutoChanged += OnFireAutoChanged;
            ClientManager.WeaponChanged += OnWeaponChanged;
            // Called once directly so the buttons match the current state without waiting for a
            // change event.
            OnFireAutoChanged(DataPool.HasAutoFire);
            OnWeaponChanged(data.weaponid);

            // The buff effect plays once per tab change and only when the main gun has valid
            // buffs; otherwise the label is cleared. If the buff count is 0, tabChanged stays set,
            // so a later enable with buffs still plays the effect.
            if (tabChanged && data.MainGunBuff.valids > 0)
            {
                tabChanged = false;
                var buff = ComponentComplexBuff.Format(data.MainGunBuff, DataPool.GameMode, DataPool.EquipLimit);
                componentBuff.text = buff;
                if (componentFX != null && !string.IsNullOrEmpty(buff))
                {
                    componentFX.Play(true, 2, 1, 0);
                }
            }
            else
            {
                componentBuff.text = string.Empty;
                componentFX.Stop();
                
            }
          
        }

        public void OnDisable()
        {
            bulletTexture.mainTexture = null;
            skillSlider.TriggerFinished = null;
            if (componentFX != null)
            {
                componentFX.Stop();
            }
            componentBuff.text = string.Empty;

            BattleEvent.SkillCD = null;
            BattleEvent.ProtectionChanged = null;
            ClientManager.HeroHunterIn -= OnHeroHunterIn;

            ClientManager.FireAutoChanged -= OnFireAutoChanged;
            ClientManager.WeaponChanged -= OnWeaponChanged;

            // Re-arms the one-time auto-fire sync in Update for the next enable.
            isFirst = true;
            fireAuto.gameObject.SetActive(false);
        }

        public void Update()
        {
            // Deferred to the first Update after enabling, and runs once per enable.
            if (isFirst)
            {
                isFirst = false;
				fireAuto.isPressed = Status.FireAuto;
            }
        }

        private void OnHeroHunterIn()
        {
            var hero = DataPool.HeroData;
            if (hero != null && hero.IsHunter)
            {
                stateIcon.spriteName = "Icon_Hero";
                stateIcon.gameObject.SetActive(true);
                specialstate.gameObject.SetActive(true);
                UpdateHPAC(hero);
            }

        }

        private void OnFireAutoChanged(bool hasFireAuto)
        {
            if (!hasFireAuto)
            {
                // Losing auto fire also releases the button, so it is not left pressed while
                // hidden.
                fireAuto.isPressed = false;
            }
            fireAuto.gameObject.SetActive(hasFireAuto);
        }

        private void OnWeaponChanged(int weaponid)
        {
            chop.gameObject.SetActive(Judger.IsMeleeByID(weaponid));
        }

        private void OnFireAuto(GameObject go)
        {
            // Toggles the global flag and mirrors the new value on the button.
            Status.FireAuto = !Status.FireAuto;
            fireAuto.isPressed = Status.FireAuto;
        }

        private void OnChop(GameObject go)
        {
            var user = ClientManager.GetUser();
            // Checks the user's current weapon again at click time, so the button does nothing if
            // the weapon is no longer melee.
            if (user != null && user.weapon != null && Judger.IsMeleeByID(user.weapon.id))
            {
                user.Thump(1);
            }
        }

        #endregion 刷新各操作界面接口

        /// <summary>
        /// Clears the static tab state and removes the listeners added in Awake. The hooks added on
        /// enable were already removed in OnDisable.
        /// </summary>
        public void OnDestroy()
        {
            Instance = null;
            equipTab = -1;
            tabChanged = false;
            EventManager.RemoveListener(BattleEvent.Data_User_All, onDataUserAll);
            EventManager.RemoveListener(BattleEvent.Data_User_Ammo, onDataUserAmmo);
            EventManager.RemoveListener(BattleEvent.Data_User_HpAc, onDataUserHpAc);
            EventManager.RemoveListener(BattleEvent.Data_User_Equip, onDataUserEquip);
            EventManager.RemoveListener(BattleEvent.UI_Bullet_Change, OnBulletState);
        }
    }
