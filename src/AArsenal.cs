/*
 * Manages what a Warrior holds and wears. It loads and attaches first- or third-person weapon
 * models, swaps in empty, monster or biochemical hands, and hangs accessory models on skeleton
 * bones. Pick starts SwitchGunTask, which loads assets through Loader, creates instances with
 * Spawner, and parents them to attachPoint (and to attachPointL for twin weapons); Attach then
 * hands the weapon to the warrior. SwitchGunTask, ReshapeTask and Drop all bump switchIndex, so a
 * coroutine that resumes after loading discards its result if a newer request came in. Hook feeds
 * LoadSubjoin, which records its results in subjoins, and FixedUpdate sets their visibility and
 * the Lod mesh level from the camera's position.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using System.Text;
using client.data;

public class AArsenal : MonoBehaviour
{
    /// <summary>
    /// 第一人称武器和附件的通用骨骼名
    /// </summary>
    private const string FPWeaponBone = "BoneWeapon";

    /// <summary>
    /// Left-hand first-person bone name; AssembleFps uses it for BoneWeaponL and as the fallback
    /// for BoneWeapon.
    /// </summary>
    private const string FPWeaponBoneL = "BoneWeapon_L";
    /// <summary>
    /// 第三人称武器和附件的通用骨骼名
    /// </summary>
    private const string TPWeaponBone = "Bone_S_weapon";

    private const string TPWeaponBoneL = "Bone_S_weapon_L";

    /// <summary>
    /// Awake searches for these bone names recursively under this transform. LoadSubjoin then picks
    /// one of the resulting bones from an item's equipPos.
    /// </summary>
    private const string Head = "Bip01 Head";
    private const string Face = "Bip01 Head";
    private const string Spine2 = "Bip01 Spine2";
    private const string Pelvis = "Bip01 Pelvis";
    private const string RThigh = "Bip01 R Thigh";

    /// <summary>
    /// Parent for the main weapon; Awake falls back to this object's own transform when it is
    /// unassigned.
    /// </summary>
    public Transform attachPoint;
    /// <summary>
    /// Parent for the twin copy and for the left-side placements chosen in SwitchGunTask; Awake
    /// defaults it to this transform.
    /// </summary>
    public Transform attachPointL;
    /// <summary>
    /// When unassigned, Awake looks for the Warrior on this object, then in its parents.
    /// </summary>
    public Warrior warrior;
    private Transform cachTrans;
    /// <summary>
    /// Resource name of the held gun; set when a switch attaches and cleared whenever the weapon is
    /// destroyed.
    /// </summary>
    private string mGunName;
    /// <summary>
    /// Child Lod that Awake disables, so that only FixedUpdate chooses its mesh level through
    /// RefreshMesh.
    /// </summary>
    private Lod lod;
    /// <summary>
    /// A coroutine copies this counter when it starts. If the value differs after a yield, a newer
    /// switch or Drop has happened and the loaded result must not be attached.
    /// </summary>
    private uint switchIndex;
    private int gender;
    /// <summary>
    /// Texture id from the most recent SwitchGunTask call.
    /// </summary>
    private int lastGunTexId;
    /// <summary>
    /// Arguments of the last Pick that found an item, or -1 before any. After loading, weaponid
    /// must still equal the task's id, so only the newest pick is attached. The ammo values are
    /// forwarded to AWeapon.Attach and SetVice.
    /// </summary>
    private int weaponid = -1;
    private int ammoid = -1;
    private int ammoReserve = -1;
    private int ammoInClip = -1;

    /// <summary>
    /// Accessories created by LoadSubjoin, at most one per equipPos; 4 is only the initial
    /// capacity.
    /// </summary>
    internal readonly List<SubjoinGameObject> subjoins = new List<SubjoinGameObject>(4);

    /// <summary>
    /// Called with the new weapon object when a switch finishes, and cleared in OnDisable.
    /// OnGrenadeAttached raises GrenadeHooked. HookCompleted fires once per accessory and is
    /// cleared when LoadAllSubjoin ends.
    /// </summary>
    public Action<GameObject> SwitchCompleted;
    public Action<GameObject> GrenadeHooked;
    public Action<GameObject> HookCompleted;

    /// <summary>
    /// In first person, AssembleFps finds this by searching this whole hierarchy. In third person,
    /// it is a direct child of the weapon model.
    /// </summary>
    public Transform BoneWeapon { get; private set; }

    public Transform BoneWeaponL { get; private set; }

    public Transform BoneHead { get; private set; }

    public Transform BoneFace { get; private set; }

    public Transform BoneSpine2 { get; private set; }

    public Transform BonePelvis { get; private set; }

    public Transform BoneRThigh { get; private set; }

    /// <summary>
    /// Id of the last conventional or melee weapon replaced by a switch, or of any weapon removed
    /// by Drop; -1 until then.
    /// </summary>
    public int WeaponID { get; private set; }

    public AWeapon weapon { get; private set; }

    public AWeapon weaponL { get; private set; }

    protected void Awake()
    {
        cachTrans = transform;
        WeaponID = -1;

        // Bones are resolved once here, so bones added to the hierarchy later are not found.
        BoneHead = Util.FindChildrenRecursive(cachTrans, Head);
        BoneFace = Util.FindChildrenRecursive(cachTrans, Face);
        BoneSpine2 = Util.FindChildrenRecursive(cachTrans, Spine2);
        BonePelvis = Util.FindChildrenRecursive(cachTrans, Pelvis);
        BoneRThigh = Util.FindChildrenRecursive(cachTrans, RThigh);

        if (attachPoint == null)
        {
            attachPoint = cachTrans;
        }

        if (warrior == null)
        {
            warrior = GetComponent<Warrior>();
            if (warrior == null) warrior = NGUITools.FindInParents<Warrior>(gameObject);
        }

        if (attachPointL == null)
        {
            attachPointL = cachTrans;
        }

        // The assignment in the condition stores the child Lod and tests it through Unity's
        // object-to-bool conversion.
        if (lod = GetComponentInChildren<Lod>())
        {
            lod.enabled = false;
        }
    }

    /// <summary>
    /// Small downward shift applied to the first child of a first-person weapon in AssembleFps.
    /// </summary>
    private static readonly Vector3 FPS_OFFSET = new Vector3(0, -0.01f, 0);

    protected void OnDisable()
    {
        // Subscribers must register again after the component is re-enabled.
        SwitchCompleted = null;
        HookCompleted = null;
    }

    /// <summary>
    /// Returns the first available loader: the level's, then the open modal dialog's, then the
    /// role-show scene's, and null when none of them exists.
    /// </summary>
    private AssetLoader Loader
    {
        get
        {
            if (Level.Instance != null)
            {
                return Level.Instance.AssetLoader;
            }
            if (ModalMgr.currentDialog != null)
            {
                return ModalMgr.currentDialog.loader;
            }
            if (RoleShow.Instance != null)
            {
                return RoleShow.Instance.Loader;
            }
            return null;
        }
    }

    /// <summary>
    /// Runs at the start of every switch and reshape, and only for the local player's own view. It
    /// puts this transform back to an identity local pose, stops any FOV tween on the LOD camera
    /// and destroys the one on the friend-mark camera, sets both cameras to the same FOV, and
    /// dispatches events that switch off the sight light and telescope.
    /// </summary>
    private void ResetCamera()
    {
        if (warrior.isUserDeed)
        {
            cachTrans.localPosition = Vector3.zero;
            cachTrans.localRotation = Quaternion.identity;
            cachTrans.localScale = Vector3.one;
            // For example, skillSpeedPlus 0.005 gives 45 and skillSpeedPlus 0.2 gives 50.
            var fov = Math.Abs(warrior.skillSpeedPlus) < 0.01f ? 45 : 50;
            var cam = Lod.LodCamera;
            if (cam != null)
            {
                var fovTween = cam.GetComponent<TweenFOV>();
                if (fovTween != null)
                {
                    fovTween.enabled = false;
                }
                cam.fieldOfView = fov;
                cam.transform.localRotation = Quaternion.identity;
                if (Warrior.FriendMarkCamera != null)
                {
                    fovTween = Warrior.FriendMarkCamera.GetComponent<TweenFOV>();
                    if (fovTween != null)
                    {
                        Destroy(fovTween);
                    }
                    Warrior.FriendMarkCamera.fieldOfView = fov;
                }
                EventManager.Dispatch(Events.Sight_Light, false);
                EventManager.Dispatch(Events.Sight_Telescope, false);
            }
        }
    }

    private IEnumerator SwitchGunTask(int id, string gunName, int texid)
    {
        ResetCamera();
        var loader = Loader;
        // Bump the counter and remember this task's value for the staleness checks after each
        // yield.
        var tempIndex = switchIndex = switchIndex + 1;
        if (weapon != null)
        {
            // WeaponID records only conventional or melee weapons. The old instance is returned
            // through Spawner before anything new loads.
            if (Judger.IsConventionalByID(weapon.id) || Judger.IsMeleeByID(weapon.id))
            {
                WeaponID = weapon.id;
            }
            Spawner.Destroy(weapon.gameObject);
            mGunName = null;
            weapon = null;
        }
        if (weaponL != null)
        {
            Spawner.Destroy(weaponL.gameObject);
            weaponL = null;
        }
        gender = warrior.gender;
        lastGunTexId = texid;
        if (warrior.isUserDeed)
        {
            // Appearance variant for first-person arms. It defaults to the gender and is forced to
            // 2 or 3 for two specific roles. Only ApplyFpsResource gets it; loading and lookup
            // still use warrior.gender.
            var temp = gender;
            switch ((RoleInfo.Id)warrior.RoleInfo.id)
            {
                case RoleInfo.Id.娜塔莎:
                    temp = 2;
                    break;
                case RoleInfo.Id.米歇尔:
                    temp = 3;
                    break;
            }
            yield return StartCoroutine(loader.LoadFpsPrefab(gunName, texid, warrior.gender));
            // Attach only if no newer switch or Drop happened during the load and this id is still
            // the last picked weapon.
            if (tempIndex == switchIndex && id == weaponid)
            {
                var fpsprefab = AssetLoader.getFpsResource(gunName, warrior.gender);
                if (fpsprefab != null)
                {
                    // When the loaded prefab's name does not equal gunName, Commander.Quit is
                    // called with the hero id and the task stops.
                    if (!fpsprefab.name.Equals(gunName))
                    {
                        Commander.Quit(client.DataPool.HeroID);
                        yield break;
                    }
                    // Dead or zombie warriors get no new model, even though the old one was
                    // already destroyed above.
                    if (warrior.alive && !warrior.isZombie)
                    {
                        bool pooled = false;
                        // pooled means an existing instance was reused, which takes an extra
                        // prefab reference. A fresh instance instead moves its texture reference
                        // from the old texId to texid when they differ and the old one is not -1.
                        var gunObj = Spawner.Create(fpsprefab, out pooled, true, false);
                        AssetLoader.ApplyFpsResource(gunObj, gunName, temp);
                        var matHolder = AssetLoader.GetFpsMaterialHolder(gunName, texid);
                        if (matHolder != null)
                        {
                            matHolder.Apply(gunObj);
                        }
                        weapon = gunObj.GetComponent<AWeapon>();
                        if (pooled)
                        {
                            AssetLoader.RefFpsPrefab(gunName, texid, warrior.gender);
                        }
                        else
                        {
                            if (weapon.texId != texid && weapon.texId != -1)
                            {
                                loader.ReleaseFpsTex(gunName, weapon.texId);
                                AssetLoader.RefFpsTex(gunName, texid);
                            }
                        }
                        weapon.texId = texid;
                        mGunName = gunName;
                        // AssembleFps must parent the model and resolve BoneWeapon before Attach
                        // hands the weapon to the warrior and before SwitchCompleted runs.
                        AssembleFps();
                        Attach(id);
                        if (SwitchCompleted != null)
                        {
                            SwitchCompleted(gunObj);
                        }
                    }
                }
            }
        }
        else
        {
            yield return StartCoroutine(loader.LoadGunPrefab(gunName, texid));

            if (tempIndex == switchIndex && id == weaponid)
            {
                if (warrior.alive && !warrior.isZombie)
                {
                    var tpsprefab = AssetLoader.GetTpsGunPrefab(gunName);
                    // A missing third-person prefab ends the task without attaching anything.
                    if (tpsprefab == null)
                    {
                        yield break;
                    }
                    {
                        bool pooled = false;
                        var gunObj = Spawner.Create(tpsprefab, out pooled, true, false);
                        mGunName = gunName;
                        weapon = gunObj.GetComponent<AWeapon>();
                        // The id is set explicitly here; the first-person path keeps the id
                        // already on the prefab's AWeapon.
                        weapon.id = id;
                        if (pooled)
                        {
                            AssetLoader.RefGunPrefab(gunName, texid);
                        }
                        else
                        {
                            { // remove
                                // Only fresh instances get this: their pickup behaviour is
                                // disabled and their rigidbody made kinematic, so the held gun
                                // neither acts as a pickup nor is simulated.
                                var picker = gunObj.GetComponent<AItemPicker>();
                                if (picker != null)
                                {
                                    picker.enabled = false;
                                }
                                var rigid = gunObj.GetComponent<Rigidbody>();
                                if (rigid != null)
                                {
                                    rigid.isKinematic = true;
                                }
                            }
                            if (weapon.texId != texid && weapon.texId != -1)
                            {
                                loader.ReleaseGunTex(gunName, weapon.texId);
                                AssetLoader.RefGunTex(gunName, texid);
                            }
                        }
                        weapon.texId = texid;
                        var tpsholder = AssetLoader.GetTpsMaterialHolder(gunName, texid);
                        if (tpsholder != null)
                        {
                            tpsholder.Apply(gunObj);
                        }

                        { // weapon box
                            var box = weapon.GetComponent<BoxCollider>();
                            if (box != null)
                            {
                                // A trigger collider keeps the held weapon from pushing against
                                // other physics objects.
                                box.isTrigger = true;
                            }
                        }

                        { // rotation
                            // By default the weapon goes on attachPoint with a -90 yaw. Id 711021
                            // goes on attachPointL with +90. A bow goes on attachPointL and uses
                            // its rotateL if one is given. The twin flag comes from gun data;
                            // melee data is read only when the gun is not twin, and its rotate and
                            // rotateL then override the defaults.
                            var ap = attachPoint;
                            var twin = false;
                            var rotate = new Vector3(0, -90, 0);
                            var rotateL = new Vector3(0, -90, 0);
                            if (id == 711021)
                            {
                                ap = attachPointL;
                                rotate.y = 90;
                            }
                            else
                            {
                                var bow = GameData.instance.GetBow(id);
                                if (bow != null)
                                {
                                    ap = attachPointL;
                                    if (bow.rotateL.Count > 0)
                                    {
                                        rotate = Util.toVector3(bow.rotateL);
                                    }
                                }
                                var gun = GameData.instance.GetGun(weaponid);
                                if (gun != null)
                                {
                                    twin = gun.twin > 0;
                                }
                                if (!twin)
                                {
                                    var melee = GameData.instance.GetMelee(weaponid);
                                    if (melee != null)
                                    {
                                        twin = melee.twin > 0;
                                        if (melee.rotate.Count > 0)
                                        {
                                            rotate = Util.toVector3(melee.rotate);
                                        }
                                        if (melee.rotateL.Count > 0)
                                        {
                                            rotateL = Util.toVector3(melee.rotateL);
                                        }
                                    }
                                }
                            }
                            var t = weapon.transform;
                            // Copying the anchor's world pose and then resetting the local values
                            // leaves the weapon exactly at the anchor, turned by Euler(rotate), at
                            // unit scale.
                            t.position = ap.position;
                            t.rotation = ap.rotation;
                            t.parent = ap;
                            t.localPosition = Vector3.zero;
                            t.localRotation = Quaternion.Euler(rotate);
                            t.localScale = Vector3.one;
                            // Transform.FindChild with a plain name checks only direct children of
                            // the weapon.
                            BoneWeapon = t.FindChild(TPWeaponBone);
                            // A twin weapon gets a second instance of the same prefab on
                            // attachPointL with rotateL, under the same reference and texture
                            // rules. SetVice links it to the main weapon with the same ammo values
                            // before Attach runs.
                            if (twin && attachPointL != null)
                            {
                                gunObj = Spawner.Create(tpsprefab, out pooled, true, false);
                                weaponL = gunObj.GetComponent<AWeapon>();
                                tpsholder = AssetLoader.GetTpsMaterialHolder(gunName, texid);
                                if (tpsholder != null)
                                {
                                    tpsholder.Apply(gunObj);
                                }
                                if (pooled)
                                {
                                    AssetLoader.RefGunPrefab(gunName, texid);
                                }
                                else
                                {
                                    { // remove
                                        var picker = gunObj.GetComponent<AItemPicker>();
                                        if (picker != null)
                                        {
                                            picker.enabled = false;
                                        }
                                        var rigid = gunObj.GetComponent<Rigidbody>();
                                        if (rigid != null)
                                        {
                                            rigid.isKinematic = true;
                                        }
                                    }
                                    if (weaponL.texId != texid && weaponL.texId != -1)
                                    {
                                        loader.ReleaseGunTex(gunName, weaponL.texId);
                                        AssetLoader.RefGunTex(gunName, texid);
                                    }
                                }
                                weaponL.texId = texid;
                                {
                                    var box = weaponL.GetComponent<BoxCollider>();
                                    if (box != null)
                                    {
                                        box.isTrigger = true;
                                    }
                                }
                                t = weaponL.transform;
                                t.position = attachPointL.position;
                                t.rotation = attachPointL.rotation;
                                t.parent = attachPointL;
                                t.localPosition = Vector3.zero;
                                t.localRotation = Quaternion.Euler(rotateL);
                                t.localScale = Vector3.one;
                                BoneWeaponL = t.FindChild(TPWeaponBone);
                                weapon.SetVice(weaponL, warrior, id, ammoid, ammoReserve, ammoInClip);
                            }
                            Attach(id);
                            // Robot-controlled warriors are also told which weapon id they now
                            // hold.
                            if (client.DataPool.IsRobot(warrior.roleid))
                            {
                                warrior.GetComponent<Robot>().EquipWeapon(id);
                            }
                            if (SwitchCompleted != null)
                            {
                                SwitchCompleted(gunObj);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Parents the weapon under attachPoint with an identity local pose. Only when the model has
    /// children does it nudge the first child by FPS_OFFSET and search this hierarchy for the
    /// first-person bones, with the left bone standing in when the right one is missing. A
    /// childless hand leaves BoneWeapon as it was.
    /// </summary>
    private void AssembleFps()
    {
        var tWeapon = weapon.transform;
        tWeapon.parent = attachPoint;
        tWeapon.localScale = Vector3.one;
        tWeapon.localPosition = Vector3.zero;
        tWeapon.localRotation = Quaternion.identity;
        if (tWeapon.childCount > 0)
        {
            var tChild = tWeapon.GetChild(0);
            tChild.localPosition = FPS_OFFSET;

            BoneWeapon = Util.FindChildrenRecursive(cachTrans, FPWeaponBone);
            BoneWeaponL = Util.FindChildrenRecursive(cachTrans, FPWeaponBoneL);
            if (BoneWeapon == null)
            {
                BoneWeapon = BoneWeaponL;
            }
        }
    }

    /// <summary>
    /// Same parenting as AssembleFps, without the offset or any bone lookup.
    /// </summary>
    private void AssembleTps()
    {
        var tWeapon = weapon.transform;
        tWeapon.parent = attachPoint;
        tWeapon.localScale = Vector3.one;
        tWeapon.localPosition = Vector3.zero;
        tWeapon.localRotation = Quaternion.identity;
    }

    /// <summary>
    /// For a living warrior, OnWeaponSwitched runs before weapon.Attach, which gets the ammo values
    /// stored by Pick. For other players, the crouch state from player data is re-applied after the
    /// switch. A dead warrior's weapon and hooks are removed instead.
    /// </summary>
    private void Attach(int id)
    {
        if (warrior.alive)
        {
            if (weapon != null)
            {
                warrior.OnWeaponSwitched();
                weapon.Attach(warrior, id, ammoid, ammoReserve, ammoInClip);
            }
            if (!warrior.isUser)
            {
                var player = client.DataPool.GetPlayerData(warrior.roleid);
                if (player != null && player.crouched)
                {
                    warrior.OnAction((int)ActionId.CROUCH);
                }
            }
        }
        else
        {
            Drop(true);
        }
    }

    public void Pick(int weaponid, int ammoid, int ammoReserve, int ammoInClip)
    {
        // A known item stores the arguments and loads asynchronously. An unknown id gets an
        // AEmptyHand, attached at once without loading or bumping switchIndex.
        var info = GameData.instance.getItem(weaponid);
        if (info != null)
        {
            this.weaponid = weaponid;
            this.ammoid = ammoid;
            this.ammoReserve = ammoReserve;
            this.ammoInClip = ammoInClip;
            StartCoroutine(SwitchGunTask(weaponid, info.resource, info.tex));
        }
        else
        {
            var handle = new GameObject("EmptyHand");
            weapon = handle.AddComponent<AEmptyHand>();
            if (warrior.isUserDeed)
            {
                AssembleFps();
            }
            else
            {
                AssembleTps();
                if (client.DataPool.IsRobot(warrior.roleid))
                {
                    warrior.GetComponent<Robot>().EquipWeapon(weaponid);
                }
            }
            Attach(weaponid);
            if (SwitchCompleted != null)
            {
                SwitchCompleted(handle);
            }
        }
    }

    /// <summary>
    /// Acts only when no weapon is held. It attaches an AMonsterHand using the monster id from this
    /// warrior's player data.
    /// </summary>
    public void ReshapeMonster(com.syvanex.data.Role role)
    {
        if (weapon == null)
        {
            this.weapon = new GameObject("MonsterHand").AddComponent<AMonsterHand>();
            var monsterID = client.DataPool.GetPlayerData(warrior.roleid).monsterid;
            AssembleTps();
            Attach(monsterID);
        }
    }
	
	/// <summary>
	/// Runs for warriors other than the local user. It decides each physics step whether their
	/// weapon and accessories are shown, and which mesh level to use, from the horizontal offset to
	/// the camera.
	/// </summary>
	public void FixedUpdate() {
		if (warrior != null && !warrior.isUser && Lod.LodCamera != null) {
            Vector3 direction = warrior.trans.position - Lod.cacheCameraTrans.position;
			direction.y = 0f;
			bool visual = false;
			Lod.LodLevel level = Lod.LodLevel.Low;

            // Inside a 3-unit square around the camera, the model is always visible at High
            // detail.
            if (Mathf.Abs(direction.x) < 3f && Mathf.Abs(direction.z) < 3f)
			{
				visual = true;
				level = Lod.LodLevel.High;
			}
			else
			{
                // The camera forward is flattened to the ground plane. Its dot product with the
                // offset measures how far ahead the warrior stands compared with the distance.
                Vector3 camDir = Lod.cacheCameraTrans.forward;
				camDir.y = 0f;
				float distance = direction.magnitude;
				float vectorScalar = Vector3.Dot(camDir, direction);
                if (CrosshairPanel.Instance!=null&&CrosshairPanel.Instance.IsSightOpen) {
                    // With a sight open, only the ratio test applies. A warrior inside it is
                    // visible at Middle detail at any range.
                    if (vectorScalar >= distance * 0.85f) {
                        visual = true;
                        level = Lod.LodLevel.Middle;
                    }
                }
                else {
				// Without a sight the test is wider. For example, at distance 10 with dot 8, 8 ≥ 7
				// passes and 8 < 28 makes it visible. The level becomes Middle if 8 is below
				// lod.visualDis; otherwise it stays Low.
				if (vectorScalar >= distance * 0.7f)
				{
					visual = vectorScalar < 28f;
					if (lod != null && vectorScalar < lod.visualDis)
					{
						level = Lod.LodLevel.Middle;
					}
				}
            }
        }

            // The active state is written only when it changes.
            if (weapon != null && weapon.modelRenderer && visual != weapon.modelRenderer.activeSelf)
			{
				weapon.modelRenderer.SetActive(visual);
			}
			foreach (SubjoinGameObject current in subjoins)
			{
				if (current.subjoin.activeSelf != visual)
				{
					current.subjoin.SetActive(visual);
				}
			}
			if (lod != null)
			{
				lod.RefreshMesh(level);
			}
		}
	}

    public void ReshapeZombie(com.syvanex.data.Role role)
    {
        StartCoroutine(ReshapeTask(role));
    }

    /// <summary>
    /// The first-person model is built from the bio path and the death model from the tp name with
    /// "Death" appended; for example fpBio "X" gives "model/biofps/X". After both loads, the task
    /// stops if a newer switch happened or the warrior is no longer a living zombie. In third
    /// person, only a zombie gets an ABiochemHand. Either way, the role's bioProperty is what
    /// Attach receives.
    /// </summary>
    private IEnumerator ReshapeTask(com.syvanex.data.Role role)
    {
        ResetCamera();
        var loader = Loader;
        var tempIndex = switchIndex = switchIndex + 1;
        if (weapon != null)
        {
            Spawner.Destroy(weapon.gameObject);
            weapon = null;
        }
        var propertyid = role.bioProperty;
        mGunName = null;
        if (warrior.isUserDeed)
        {
            string path = new StringBuilder("model/biofps/").Append(role.fpBio).ToString();
            string deathPath = new StringBuilder("model/death/").Append(role.tp).Append("Death").ToString();
            yield return loader.Load(path);
            yield return loader.Load(deathPath);
            if (tempIndex != switchIndex)
            {
                yield break;
            }
            if (!warrior.alive || !warrior.isZombie)
            {
                yield break;
            }
            var hand = AssetLoader.getResource<GameObject>(path);
            // This hand is created with Instantiate directly, not through Spawner.
            var weaponObj = (GameObject)Instantiate(hand);
            weapon = weaponObj.GetComponent<AWeapon>();
            AssembleFps();
        }
        else
        {
            if (warrior.isZombie)
            {
                var bio = new GameObject("BioHand");
                weapon = bio.AddComponent<ABiochemHand>();
            }
            AssembleTps();
        }
        Attach(propertyid);
    }

    /// <summary>
    /// Removes the main and twin weapons and records the dropped weapon's id in WeaponID. Bumping
    /// switchIndex makes any in-flight switch coroutine discard its load. Accessories are removed
    /// too unless includeHooks is false.
    /// </summary>
    public void Drop(bool includeHooks = true)
    {
        if (weapon != null)
        {
            Spawner.Destroy(weapon.gameObject);
            WeaponID = weapon.id;
            weapon = null;
            mGunName = null;
            switchIndex++;
        }
        if (weaponL != null)
        {
            Spawner.Destroy(weaponL.gameObject);
            weaponL = null;
        }
        if (includeHooks)
        {
            DropHooks();
        }
    }

    public void Hook(com.syvanex.data.Role role, IEnumerable<int> items)
    {
        StartCoroutine(LoadAllSubjoin(role, items));
    }

    /// <summary>
    /// Returns every accessory through Spawner and empties the list.
    /// </summary>
    public void DropHooks()
    {
        foreach (var subjoin in subjoins)
        {
            Spawner.Destroy(subjoin.subjoin);
        }
        subjoins.Clear();
    }

    /// <summary>
    /// Loads the items one after another. HookCompleted is cleared only after the last one, so a
    /// handler set before Hook fires for each accessory in that batch.
    /// </summary>
    protected IEnumerator LoadAllSubjoin(com.syvanex.data.Role role, IEnumerable<int> items)
    {
        foreach (var item in items)
        {
            yield return StartCoroutine(LoadSubjoin(role, item));
        }
        HookCompleted = null;
        yield break;
    }

    public void OnGrenadeAttached(GameObject go)
    {
        if (GrenadeHooked != null)
        {
            GrenadeHooked(go);
        }
    }

    protected IEnumerator LoadSubjoin(com.syvanex.data.Role role, int itemid)
    {
        // The name suffix is "02" for gender 0 and "01" otherwise. A subjoin offset suffix above 2
        // replaces it; for example, resource "hat" with suffix 3 gives "hat03", and with gender 1
        // and no offset gives "hat01".
        var tagname = role.gender == 0 ? "02" : "01";
        var item = GameData.instance.getItem(itemid);
        if (item != null)
        {
            var detail = GameData.instance.GetSubjoinOffset(itemid, role.id);
            if (detail != null && detail.suffix > 2)
            {
                tagname = string.Format("{0}0{1}", item.resource, detail.suffix);
            }
            else
            {
                tagname = string.Format("{0}{1}", item.resource, tagname);
            }
            Transform link = null;
            // equipPos picks the bone: 101 head, 104 face, 102 spine, 103 pelvis, 105 right thigh.
            // Any other value leaves link null and nothing is loaded.
            switch (item.equipPos)
            {
                case 101:
                    link = BoneHead;
                    break;
                case 104:
                    link = BoneFace;
                    break;
                case 102:
                    link = BoneSpine2;
                    break;
                case 103:
                    link = BonePelvis;
                    break;
                case 105:
                    link = BoneRThigh;
                    break;
            }
            // An accessory with the same name already under the bone means there is nothing to do.
            if (link == null || link.FindChild(tagname) != null)
            {
                yield break;
            }
            string path = string.Format("model/subjoin/{0}", tagname);
            var loader = Loader;
            yield return loader.Load(path, true);
            var prototype = AssetLoader.getResource<GameObject>(path);
            if (prototype != null)
            {
                // Checked again after loading, because another load for the same name may have
                // finished during the yield.
                if (link.FindChild(tagname) != null)
                {
                    yield break;
                }

                if (!warrior.alive || warrior.isZombie)
                {
                    yield break;
                }

                // The accessory already in the same slot is replaced.
                for (int i = 0; i < subjoins.Count; i++)
                {
                    if (subjoins[i].pos == item.equipPos)
                    {
                        Spawner.Destroy(subjoins[i].subjoin);
                        subjoins.RemoveAt(i);
                    }
                }
                var subjoinObj = Spawner.Create(prototype);
                subjoins.Add(new SubjoinGameObject()
                {
                    pos = item.equipPos,
                    subjoin = subjoinObj,
                });
                subjoinObj.name = tagname;
                var subjoinTrans = subjoinObj.transform;
                subjoinTrans.parent = link;
                // Offset data supplies position, rotation and scale. Without it the accessory sits
                // at the bone origin, turned 90° about x, at unit scale.
                if (detail != null)
                {
                    subjoinTrans.localPosition = Util.toVector3(detail.position);
                    subjoinTrans.localRotation = Util.toQuatenion(detail.rotation);
                    subjoinTrans.localScale = Util.toVector3(detail.scale);
                }
                else
                {
                    subjoinTrans.localPosition = Vector3.zero;
                    subjoinTrans.localRotation = Quaternion.Euler(90, 0, 0);
                    subjoinTrans.localScale = Vector3.one;
                }
                if (HookCompleted != null)
                {
                    HookCompleted(subjoinObj);
                }
            }
        }
        yield break;
    }
}
