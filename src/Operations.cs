/*
 * Runs the in-battle action buttons found under this object. Awake sorts child UIImageButtons by
 * game object name: it keeps the pose button aside, wires Jump directly, and stores every other
 * button in a name-keyed map with a press or click handler that forwards to GameUIFacade. Show,
 * HideAll, Refresh and RefreshGrenades then set visibility from game mode, options, guide progress
 * and the hero's equipment. The pick button and its spawned effect share the dropid field, which
 * SetPick, HidePick and PickGun keep in step so that a pick always targets the drop currently
 * offered. While the component is enabled, crouch state reaches the pose button through the static
 * PoseChanged event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using client;
using client.data;

    public class Operations : MonoBehaviour
    {
        /// <summary>
        /// Awake matches these names against child game object names, so a button renamed in the
        /// scene is no longer found.
        /// </summary>
        public const string Pose = "Pose";
        public const string Pick = "Pick";
        public const string Jump = "Jump";
        public const string Sight = "Sight";
        public const string CloseSight = "CloseSight";
        public const string Grenade = "Grenade";
        public const string Flash = "Flash";
        public const string Switch = "Switch";
        public const string Jump2 = "Jump2";
        /// <summary>
        /// SetCrouch raises this with the new crouch flag, and each enabled instance subscribes in
        /// OnEnable to mirror it on the pose button.
        /// </summary>
        public static event Action<bool> PoseChanged;

        /// <summary>
        /// Button objects keyed by game object name. Pose and Jump are never stored here, so Show,
        /// HideAll and IsVisible ignore them. The indexer reads in Refresh, RefreshGrenades,
        /// SetPick and HidePick need the named child to exist.
        /// </summary>
        private readonly Dictionary<string, GameObject> operations = new Dictionary<string, GameObject>();
        private UIImageButton poseButton;
        /// <summary>
        /// Local position given to the spawned pick effect once it is parented under the pick
        /// button.
        /// </summary>
        public Vector3 effectOffset = new Vector3(-84, 0, -1);
        public GameObject pickEffect;
        public SketchGrid itemSketch;
        private UIImageButton pickButton;
        /// <summary>
        /// Effect instance created by SetPick. It is non-null while a pick offer is shown and is
        /// destroyed when the offer is cleared.
        /// </summary>
        private GameObject pickedEffect;

        /// <summary>
        /// Set in Awake and cleared in OnDestroy, so it is null before the first Awake and after
        /// destruction.
        /// </summary>
        public static Operations Instance { get; private set; }

        /// <summary>
        /// Static entry point for crouch changes. The null check skips the call when no enabled
        /// instance is listening.
        /// </summary>
        public static void SetCrouch(bool crouch)
        {
            if (PoseChanged != null)
            {
                PoseChanged(crouch);
            }
        }

        public void Awake()
        {
            Instance = this;

            // Passing true includes inactive children, so buttons that start hidden are still
            // found and wired.
            var buttons = gameObject.GetComponentsInChildren<UIImageButton>(true);
            foreach (var b in buttons)
            {
                var go = b.gameObject;
                var name = go.name;
                // Pose and Jump are handled first and skipped with continue, so they never enter
                // the operations map.
                if (name.Equals(Pose))
                {
                    poseButton = b;
                    continue;
                }

                if (name.Equals(Jump))
                {
                    UIEventListener.Get(go).onPress += onJump;
                    continue;
                }

                // A later child with the same name overwrites the earlier map entry, though each
                // one still gets its handler below.
                operations[name] = b.gameObject;
                switch (name)
                {
                    case Sight:
                        UIEventListener.Get(go).onClick += onSight;
                        break;
                    case CloseSight:
                        UIEventListener.Get(go).onClick += onCloseSight;
                        break;
                    case Pick:
                        pickButton = b;
                        UIEventListener.Get(go).onPress += onPick;
                        break;
                    case Switch:
                        UIEventListener.Get(go).onPress += OnSwitch;
                        break;
                    case Jump2:
                        UIEventListener.Get(go).onPress += OnJump2;
                        break;
                }
            }
        }

        public void OnEnable()
        {
            // Visibility is recomputed on every enable, since options, mode or equipment may have
            // changed while the panel was hidden.
            Refresh();
            // ignore is true here, so the pose button shows pressed when there is no hero data
            // yet; see RefreshPose.
            RefreshPose(DataPool.HeroData, true);

            EventManager.AddListener(BattleEvent.Player_Born, OnPlayerBorn);
            PoseChanged += OnPoseChanged;
        }

        public void OnDisable()
        {
            EventManager.RemoveListener(BattleEvent.Player_Born, OnPlayerBorn);
            PoseChanged -= OnPoseChanged;
        }

        void OnPlayerBorn(GameEvent e)
        {
            // Only spawn events for the local hero refresh the pose. Other players' births are
            // ignored, and payloads that are not PlayerData fail the as cast and are skipped.
            PlayerData p = e.data as client.data.PlayerData;
            if (p != null && DataPool.IsHero(p.roleid))
            {
                RefreshPose(p, false);
            }
        }

        private void RefreshPose(PlayerData data, bool ignore)
        {
            if (poseButton != null)
            {
                // With ignore false, the button is pressed only when data exists and is crouched.
                // With ignore true, missing data also counts as pressed: data null gives false ||
                // (true && true) = true, while a standing hero gives false in either case.
                poseButton.isPressed = (data != null && data.crouched) || (ignore && (data == null || data.crouched));
            }
        }

        public void OnDestroy()
        {
            Instance = null;
        }

        public void Show(string oper, bool visible)
        {
            // Unknown names, including Pose and Jump, are ignored.
            if (operations.ContainsKey(oper))
            {
                NGUITools.SetActive(operations[oper], visible);
            }
        }

        public void HideAll()
        {
            foreach (var item in operations.Values)
                NGUITools.SetActive(item, false);
            // HidePick also resets dropid and destroys the pick effect, which a plain deactivation
            // would leave behind.
            HidePick();
        }

        private void SetCrouchState(bool enable)
        {
            if (poseButton != null) poseButton.isPressed = enable;
        }

        public void SetPick(bool visible, int sourceid = -1, int itemid = -1)
        {
            // sameone is true when the caller gives no source (-1) or the source of the current
            // drop. This stops a hide for one drop from clearing the offer for a different drop.
            // With dropid 7, SetPick(false, 5) changes nothing, while SetPick(false, 7) or
            // SetPick(false) clears the offer.
            bool sameone = (sourceid == -1 || (dropid == sourceid));
            if (visible)
                NGUITools.SetActive(operations[Pick], true);
            else if (sameone)
                NGUITools.SetActive(operations[Pick], false);

            if (visible)
            {
                // Showing always adopts the new source and replaces any earlier offer. An existing
                // effect is reused rather than spawned again.
                dropid = sourceid;
                if (pickedEffect == null)
                {
                    // The effect is spawned at the button's position and rotation, then parented
                    // and moved to effectOffset so it follows the button.
                    pickedEffect = (GameObject)Instantiate(pickEffect, pickButton.transform.position, pickButton.transform.rotation);
                    pickedEffect.transform.parent = pickButton.transform;
                    pickedEffect.transform.localPosition = effectOffset;
                }

                // The sketch is refreshed on every show, so the displayed item matches the latest
                // itemid.
                itemSketch.SetDetail(itemid, false, false);
            }
            else if (sameone)
            {
                dropid = -1;
                if (pickedEffect != null)
                {
                    Destroy(pickedEffect);
                    pickedEffect = null;
                }
            }
        }

        public void HidePick()
        {
            // Unlike SetPick(false, ...), this clears the offer whatever drop is offered.
            NGUITools.SetActive(operations[Pick], false);
            dropid = -1;
            if (pickedEffect != null)
            {
                Destroy(pickedEffect);
                pickedEffect = null;
            }
        }

        /// <summary>
        /// Id of the drop currently offered for pickup, or -1 when none is offered.
        /// </summary>
        private int dropid = -1;
        /// <summary>
        /// Sends the pick request and returns true only while a drop is offered. SetPick(false)
        /// then clears the offer through the default source -1.
        /// </summary>
        public bool PickGun()
        {
            if (dropid != -1)
            {
				GameUIFacade.onPickWeapon(dropid);
                SetPick(false);
                return true;
            }

            return false;
        }

		//@UI click callbacks
        private void onPick(GameObject sender, bool pressed)
        {
			if(pressed)
			{
				// On press, sends whatever dropid holds, then clears the offer through the sameone
				// path with source -1.
				GameUIFacade.onPickWeapon(dropid);
				SetPick(false, -1, -1);
			}
        }

        private void onJump(GameObject sender, bool pressed)
        {
            // Jump and Jump2 both forward to the same jump request, and only on the press, not the
            // release.
            if (pressed)
                GameUIFacade.onJump();
        }

        private void onSight(GameObject sender)
        {
            GameUIFacade.onSight();
        }

        private void onCloseSight(GameObject sender)
        {
            GameUIFacade.onCloseSight();
        }

        private void OnSwitch(GameObject sender, bool pressed)
        {
            if (pressed)
            {
                GameUIFacade.OnPreWeapon();
            }
        }

        private void OnJump2(GameObject sender, bool pressed)
        {
            if (pressed)
                GameUIFacade.onJump();
        }

        private void OnPoseChanged(bool crouch)
        {
            SetCrouchState(crouch);
        }

        #region 刷新操作接口显示

        public void Refresh()
        {
            // In this mode the grenade and flash buttons are hidden and the method returns early.
            // Switch, Jump2 and the grenade checks are not touched and keep whatever state they
            // had.
            if (Status.mode == OfflineEvents.RangeMode)
            {
                operations[Grenade].SetActive(false);
                operations[Flash].SetActive(false);
                operations[Grenade].SetActive(false);
                return;
            }
            // Switch shows only when its option is on, the guide is done and the hero has no
            // skill.
            operations[Switch].SetActive(GameOptions.IsSwitch && AGreenGuider.IsDone && !DataPool.IsHeroHasSkill);
            operations[Jump2].SetActive(GameOptions.IsJumpTwins);
            RefreshGrenades();
        }

        public void RefreshGrenades()
        {
            var data = DataPool.HeroData;
            if (data != null)
            {
                if (data.IsZombie)
                {
                    operations[Grenade].SetActive(false);
                    operations[Flash].SetActive(false);
                    return;
                }

                var id = data.GetEquipID((int)ItemPosition.POSITION_SUB);
                // The sub slot turns on the Grenade button only if it holds a grenade-type item
                // with ammo left in the clip. The option flag is applied separately on the next
                // line.
                var hasGrenade = AGreenGuider.IsDone && id != -1 && Judger.IsGrenade(id) && data.GetAmmoInClip((int)ItemPosition.POSITION_SUB) > 0;
                operations[Grenade].SetActive(hasGrenade && GameOptions.IsGrenade);
                
                var auxid = data.GetEquipID((int)ItemPosition.POSITION_AUX);
                // The aux slot goes through the same grenade test to drive the Flash button.
                var hasFlash = AGreenGuider.IsDone && auxid != -1 && Judger.IsGrenade(auxid) && data.GetAmmoInClip((int)ItemPosition.POSITION_AUX) > 0;
                operations[Flash].SetActive(hasFlash && GameOptions.IsFlash);
            }
            else
            {
                // With no hero data yet, no equipment can be checked, so the buttons follow only
                // guide progress and options.
                operations[Grenade].SetActive(AGreenGuider.IsDone && GameOptions.IsGrenade);
                operations[Flash].SetActive(AGreenGuider.IsDone && GameOptions.IsFlash);
            }
        }

        public bool IsVisible(string buttonName)
        {
            GameObject go;
            // Missing names report false. activeInHierarchy is also false when a parent is
            // inactive, not only when the button itself is.
            return operations.TryGetValue(buttonName, out go) ? go.activeInHierarchy : false;
        }

        #endregion 刷新操作接口显示
    }
