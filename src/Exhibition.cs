/*
 * A modal 3D viewer that shows one actor at a time with chosen weapons and subjoins. The static
 * SetType overloads are called before the modal opens and fill static lists of actors, weapons and
 * subjoins keyed by equip position. OnEnable then force-loads the actor at actorIdx. UpdateRole
 * clears the old model, gathers the actor's own subjoins and starts LoadRole. LoadRole
 * instantiates the model on the stage, starts the stand, crouch and fire loop, and fills the
 * weapon and subjoin lists; selections in those lists call Pick or Hook on the warrior's arsenal.
 * The loading flag and the generation counters randomIndex and fireIndex stop stale work.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.equip;

public class Exhibition : BaseModal {
    public enum Type {
        Role,
        Shop,
        Depot,
        Group,
        Display,
    };

    public GameObject platform;
    public Transform stage;
    public ExhibitList weaponLib;
    public ExhibitList headLib;
    public ExhibitList faceLib;
    public ExhibitList spineLib;
    public ExhibitList pelvisLib;
    public UILabel rname;
    public UILabel rstate;
    public UIImageButton prev;
    public UIImageButton next;
    public UIImageButton close;
    public GameObject muzzleFlash1, muzzleFlash2;
    public GameObject naviPanel;
    /// <summary>
    /// Holds whether the navigation panel was active at enable time, so OnDisable can restore it.
    /// </summary>
    bool panelVisible;
    public GameObject background;
    public GameObject loadingGo;

    UILabel titleHead;
    UILabel titleFace;
    UILabel titleSpine;
    UILabel titleTrail;
    readonly List<ExhibitList> subjoin_list = new List<ExhibitList>();
    readonly List<UILabel> subjoin_titles = new List<UILabel>();

    static readonly Vector3 InitAngles = 15f * Vector3.up;
    static readonly Vector3 StageOffset = new Vector3(0.3f, -1f, 0f);
    /// <summary>
    /// Current model yaw, which drags accumulate into; Clear resets it to InitAngles.
    /// </summary>
    Vector3 localAngles = InitAngles;
    /// <summary>
    /// True while LoadRole runs; it blocks dragging and unforced actor switches.
    /// </summary>
    bool loading = false;
    Warrior warrior;
    float elapseTime = 0;
    /// <summary>
    /// Generation counter: each RandomAction takes a new value, and an older loop exits once it
    /// sees a mismatch.
    /// </summary>
    int randomIndex = 0;
    /// <summary>
    /// Idle phase: 0 after a cycle restart, 1 while standing, 2 while crouching, so each pose is
    /// applied once per phase.
    /// </summary>
    int state = 0;
    /// <summary>
    /// Same generation scheme for FireTask; RandomAction also bumps it, which ends any running
    /// burst.
    /// </summary>
    int fireIndex = 0;

    static Type type = Type.Role;
    /// <summary>
    /// -1 means no actor is chosen; SetType raises it to 0, and actorId requires a valid index into
    /// actors.
    /// </summary>
    static int actorIdx = -1;
    static int actorId {
        get { return actors[actorIdx]; }
    }
    static readonly List<int> actors = new List<int>();
    static readonly List<int> weapons = new List<int>();
    /// <summary>
    /// Exhibited subjoins, keyed by equip position to item id, as passed to SetType.
    /// </summary>
    static readonly Dictionary<int, int> subjoins = new Dictionary<int, int>();
    /// <summary>
    /// The shown actor's own subjoins from the depot, rebuilt by UpdateRole for each actor.
    /// </summary>
    static readonly Dictionary<int, int> self_joins = new Dictionary<int, int>();
    /// <summary>
    /// Entry 11 of equip 0's map, added as the weapon when the exhibit itself supplies none.
    /// </summary>
    static int weaponid {
        get { return EquipManager.GetEquip(0).equipmap[11]; }
    }
    /// <summary>
    /// Resets all static lists and fills them for the given type. For Role, para is an actor id,
    /// and roles with a negative gem that EquipManager does not contain are skipped; with actors
    /// [3,5,8] and para 5, actorIdx becomes 1. For Shop and Depot, para is an item id. For Group,
    /// para is an equip id, whose entries 11, 12 and optional 50 become the weapons.
    /// </summary>
    public static void SetType(Type t, int para) {
        type = t;
        actors.Clear();
        weapons.Clear();
        subjoins.Clear();
        self_joins.Clear();
        actorIdx = -1;
        switch (type) {
        case Type.Role:
            weapons.Add(weaponid);
            List<Role> roles = EquipManager.AvailRoles;
            foreach (var role in roles) {
                if (role.gem < 0 && !EquipManager.Contain(role.id)) {
                    continue;
                }
                actors.Add(role.id);
            }
            actorIdx = actors.IndexOf(para);
            break;
        case Type.Shop:
        case Type.Depot:
            AppendItem(para);
            actors.AddRange(EquipManager.AllHumans);
            break;
        case Type.Group:
            actors.AddRange(EquipManager.AllHumans);
            Equip equip = EquipManager.GetEquip(para);
            if (equip != null) {
                weapons.Add(equip.equipmap[11]);
                weapons.Add(equip.equipmap[12]);
                if (equip.equipmap.ContainsKey(50)) {
                    weapons.Add(equip.equipmap[50]);
                }
            } else {
                weapons.Add(weaponid);
            }
            break;
        }
        // IndexOf gives -1 when para is not listed, and the other types never set the index, so
        // both cases start at the first actor.
        if (actorIdx < 0) {
            actorIdx = 0;
        }
    }

    /// <summary>
    /// Display mode shows exactly one actor with the given weapons. Subjoins are added with push
    /// false, so no default weapon is appended for them.
    /// </summary>
    public static void SetType(int actorid, SubjoinMap subjoin, List<int> weapon) {
        type = Type.Display;
        actors.Clear();
        actors.Add(actorid);
        actorIdx = actors.IndexOf(actorid);
        weapons.Clear();
        weapons.AddRange(weapon);
        subjoins.Clear();
        self_joins.Clear();
        foreach (var kvp in subjoin.subjoins) {
            AppendItem(kvp.Value, false);
        }
    }

    /// <summary>
    /// Ignores unknown item ids. A subjoin item is stored by its equip position, and a later one at
    /// the same position overwrites it. With push set, the default weapon is added so the weapon
    /// list still has an entry; any other item is itself a weapon.
    /// </summary>
    static void AppendItem(int para, bool push = true) {
        Item item = GameData.instance.getItem(para);
        if (item == null) {
            return;
        }
        if (Judger.IsSubjoin(item)) {
            subjoins[item.equipPos] = para;
            if (push) {
                weapons.Add(weaponid);
            }
        } else {
            weapons.Add(para);
        }
    }

    public override void Awake() {
        base.Awake();
        UIEventListener.Get(stage.gameObject).onDrag += OnStageDrag;
        UIEventListener.Get(prev.gameObject).onClick += OnPrev;
        UIEventListener.Get(next.gameObject).onClick += OnNext;
        UIEventListener.Get(close.gameObject).onClick += OnClose;

        weaponLib.onItemSelected += OnWeaponSelected;
        headLib.onItemSelected += OnSubjoinSelected;
        faceLib.onItemSelected += OnSubjoinSelected;
        spineLib.onItemSelected += OnSubjoinSelected;
        pelvisLib.onItemSelected += OnSubjoinSelected;
        // Subjoin lists get no highlight prefab and auto-select their first entry.
        spineLib.highlightPrefab = pelvisLib.highlightPrefab =
            faceLib.highlightPrefab = headLib.highlightPrefab = null;

        titleHead = headLib.transform.parent.FindChild("Title").GetComponent<UILabel>();
        titleFace = faceLib.transform.parent.FindChild("Title").GetComponent<UILabel>();
        titleSpine = spineLib.transform.parent.FindChild("Title").GetComponent<UILabel>();
        titleTrail = pelvisLib.transform.parent.FindChild("Title").GetComponent<UILabel>();

        headLib.autoSelectFirst = faceLib.autoSelectFirst = true;
        spineLib.autoSelectFirst = pelvisLib.autoSelectFirst = true;

        // Lists and titles are added in the same order, so index i pairs a list with its title;
        // UpdateRole and LoadRole rely on this pairing.
        subjoin_list.Add(headLib);
        subjoin_list.Add(faceLib);
        subjoin_list.Add(spineLib);
        subjoin_list.Add(pelvisLib);
        subjoin_titles.Add(titleHead);
        subjoin_titles.Add(titleFace);
        subjoin_titles.Add(titleSpine);
        subjoin_titles.Add(titleTrail);
    }

    public override void OnEnable() {
        base.OnEnable();
        stage.localPosition = StageOffset;
        // Display mode has a single actor, so paging is hidden.
        prev.gameObject.SetActive(Type.Display != type);
        next.gameObject.SetActive(Type.Display != type);
        // Forced, so the load happens even if actorIdx already equals the index; changed adds the
        // short delay and rebuilds the weapon list.
        UpdateRole(actorIdx, true, true);
        WindowMgr.HideCurrent();
        panelVisible = naviPanel.activeSelf;
        naviPanel.SetActive(false);
        background.SetActive(false);
    }

    public override void OnDisable() {
        base.OnDisable();
        Clear();
        // Marks no actor as chosen until the next SetType.
        actorIdx = -1;
        self_joins.Clear();
        loading = false;
        loadingGo.SetActive(false);
        randomIndex = 0;
        fireIndex = 0;
        naviPanel.SetActive(panelVisible);
        WindowMgr.ShowCurrent();
    }

    void Clear() {
        // The completion callbacks set by Pick, Reshape and Hook are cleared before the model is
        // destroyed.
        localAngles = InitAngles;
        if (warrior != null) {
            if (warrior.arsenal != null) {
                warrior.arsenal.SwitchCompleted = null;
                warrior.arsenal.HookCompleted = null;
            }
            Destroy(warrior.gameObject);
            warrior = null;
        }
    }

    void OnStageDrag(GameObject go, Vector2 delta) {
        // The stage is pinned to its offset on every drag, and only the model rotates.
        stage.localPosition = StageOffset;
        if (loading) {
            return;
        }
        if (warrior != null) {
            // Half the horizontal drag becomes yaw; a delta of 40 turns localAngles.y down by 20
            // degrees.
            localAngles.y -= delta.x * 0.5f;
            warrior.transform.localEulerAngles = localAngles;
        }
    }

    void OnPrev(GameObject go) {
        // Wraps around: with 3 actors, stepping back from 0 gives 2, and OnNext steps from 2 to 0.
        int i = actorIdx - 1;
        if (i < 0) {
            i = actors.Count - 1;
        }
        UpdateRole(i, false, false);
    }

    void OnNext(GameObject go) {
        int i = actorIdx + 1;
        if (i > actors.Count - 1) {
            i = 0;
        }
        UpdateRole(i, false, false);
    }

    void OnClose(GameObject go) {
        Clear();
        ModalMgr.Hide(this);
        background.SetActive(true);
    }

    /// <summary>
    /// Unless forced, the call is ignored while loading or when idx is already shown. Paging passes
    /// changed false, so it skips the delay and can keep the weapon selection. Titles are reset to
    /// concept texts 99 to 102 by list index before LoadRole replaces them with item names.
    /// </summary>
    void UpdateRole(int idx, bool changed = true, bool force = false) {
        if (!force) {
            if (loading || actorIdx == idx) {
                return;
            }
        }
        Clear();
        actorIdx = idx;
        for (int i = 0, count = subjoin_list.Count; i < count; i++) {
            subjoin_list[i].Reset(true);
        }
        for (int i = 0, count = subjoin_titles.Count; i < count; i++) {
            subjoin_titles[i].text = TextPool.GetConcept(99 + i);
        }
        self_joins.Clear();
        // Display mode shows only the subjoins passed in, never the depot's own.
        if (Type.Display != type) {
            Dictionary<int, int> selfmap = DepotManager.GetSubjoin(actorId);
            if (selfmap != null) {
                foreach (var item in selfmap) {
                    self_joins[item.Key] = item.Value;
                }
            }
        }
        StartCoroutine(LoadRole(CsRoleMgr.instance.GetRoleById(actorId), changed));
    }

    /// <summary>
    /// Loads the role's assets, then bails if the current actor no longer matches the role.
    /// </summary>
    IEnumerator LoadRole(Role role, bool changed) {
        loading = true;
        loadingGo.SetActive(true);
        if (changed) {
            yield return new WaitForSeconds(0.3f);
        }
        yield return StartCoroutine(loader.LoadRole(false, role));
        if (actorId != role.id) {
            yield break;
        }
        rname.text = role.name;
        rstate.gameObject.SetActive(!EquipManager.IsOwnedActor(role.id));
        GameObject prototype = AssetLoader.getRoleResource(role, false);
        if (prototype != null) {
            GameObject roleObj = (GameObject)Instantiate(prototype);
            roleObj.name = role.tp;
            warrior = roleObj.GetComponent<Warrior>();
            Transform subjoinTrans = roleObj.transform;
            subjoinTrans.parent = stage;
            subjoinTrans.localPosition = Vector3.zero;
            subjoinTrans.localScale = Vector3.one;
            subjoinTrans.localEulerAngles = localAngles;
            ShaderFilter.ReplaceShaders(roleObj, false);
            StartCoroutine(RandomAction(role));
            // The display model's colliders are switched off.
            foreach (var collider in warrior.colliders) {
                collider.enabled = false;
            }
            elapseTime = 0;
            var tpsBehaviour = roleObj.GetComponent<TPSOfflineBehaviour>();
            if (tpsBehaviour == null) tpsBehaviour = roleObj.AddComponent<TPSOfflineBehaviour>();
            tpsBehaviour.Init();
            var locomotion = roleObj.GetComponent<Locomation>();
            if (locomotion != null) {
                locomotion.Reset();
            }
            warrior.EnableViewing(role);
            Reshape();
            // The weapon list is rebuilt on entry, for camp 3 (whose list GetWeapons leaves
            // empty), or when nothing is selected. Otherwise the existing selection is reapplied
            // to the new model through OnWeaponSelected.
            if (changed || role.camp == 3 || weaponLib.selectedItem == null) {
                List<ExhibitData> weapondatas = GetWeapons(role);
                weaponLib.SetDataSouce(weapondatas);
                weaponLib.Reset(true);
                StartCoroutine(weaponLib.RenderTask());
            } else if (weaponLib.selectedItem != null) {
                OnWeaponSelected(weaponLib.selectedItem);
            }
            List<List<ExhibitData>> datas = GetSubjoins();
            // Groups beyond the four subjoin lists are dropped. A non-empty group renames its
            // paired title to the item's name.
            int count = Mathf.Min(datas.Count, subjoin_list.Count);
            for (int i = 0; i < count; i++) {
                List<ExhibitData> data = datas[i];
                subjoin_list[i].SetDataSouce(data);
                StartCoroutine(subjoin_list[i].RenderTask());
                if (data.Count > 0) {
                    subjoin_titles[i].text = GameData.instance.getItem(data[0].id).name;
                }
            }
        }
        loading = false;
        loadingGo.SetActive(false);
    }

    /// <summary>
    /// Runs a 12-second cycle: standing for 0 to 6 s, crouching for 6 to 12 s, then restarting. On
    /// entering each pose, roles of camp 1 or 2 start a burst after 0.4 to 0.8 s that lasts 2 to 3
    /// s. While warrior is null, time still advances but no pose is applied.
    /// </summary>
    IEnumerator RandomAction(Role role) {
        elapseTime = 0f;
        state = 0;
        // Bumping fireIndex ends bursts from an earlier model, and the new randomIndex ends
        // earlier loops on their next frame.
        fireIndex++;
        var tmpIndex = ++randomIndex;
        while (true) {
            yield return 0;
            elapseTime += Time.deltaTime;
            if (tmpIndex != randomIndex) {
                yield break;
            }
            if (warrior != null) {
                if (elapseTime < 6f) {
                    if (state == 1) {
                        continue;
                    }
                    state = 1;
                    warrior.StandInView();
                    if (role.camp == 1 || role.camp == 2) {
                        StartCoroutine(FireTask(Random.Range(0.4f, 0.8f), Random.Range(2f, 3f)));
                    }
                } else if (elapseTime < 12f) {
                    if (state == 2) {
                        continue;
                    }
                    state = 2;
                    warrior.CrouchInView();
                    if (role.camp == 1 || role.camp == 2) {
                        StartCoroutine(FireTask(Random.Range(0.4f, 0.8f), Random.Range(2f, 3f)));
                    }
                } else {
                    elapseTime = 0f;
                    state = 0;
                }
            }
        }
    }

    /// <summary>
    /// Fires while this is the newest burst and time remains, one shot every ShootFreq plus 0.1 s;
    /// with ShootFreq 0.1 and duration 2.5, that is about 13 shots. The burst stops early if the
    /// model or weapon is gone or the clip empties.
    /// </summary>
    IEnumerator FireTask(float delay, float duration) {
        var tmpIndex = ++fireIndex;
        yield return new WaitForSeconds(delay);
        if (warrior != null && warrior.weapon != null && warrior.weapon.CanFireViewing) {
            GameObject muzzle = GetMuzzleFlash(warrior.weapon.muzzleFlashType);
            float idle = warrior.weapon.ShootFreq + 0.1f;
            float end = Time.time + duration;
            while (tmpIndex == fireIndex && Time.time < end) {
                warrior.weapon.Attack(null);
                if (muzzle != null) {
                    warrior.weapon.AttachMuzzleFlash(muzzle);
                }
                yield return new WaitForSeconds(idle);
                if (warrior == null || warrior.weapon == null || warrior.weapon.IsClipEmpty) {
                    yield break;
                }
            }
            if (tmpIndex == fireIndex && warrior != null && warrior.weapon != null) {
                // After a full burst, the weapon reloads if its clip is empty, and otherwise with
                // a 50% chance.
                if (warrior.weapon.IsClipEmpty || Random.Range(0f, 1f) < 0.5f) {
                    warrior.weapon.FillBulletBegin();
                }
            }
        }
    }

    GameObject GetMuzzleFlash(MuzzleFlashType type) {
        switch (type) {
        case MuzzleFlashType.Type_1:
            return this.muzzleFlash1;
        case MuzzleFlashType.Type_2:
            return this.muzzleFlash2;
        }
        // Other flash types get no muzzle object attached.
        return null;
    }

    void OnWeaponSelected(BaseListItem<ExhibitData> item) {
        Pick(item.data.id);
    }

    /// <summary>
    /// The chosen item is not read; all subjoins are hooked again from self_joins and subjoins.
    /// </summary>
    void OnSubjoinSelected(BaseListItem<ExhibitData> item) {
        Role role = CsRoleMgr.instance.GetRoleById(actorId);
        Hook(role);
    }

    void ShaderItem(GameObject go) {
        ShaderFilter.ReplaceShaders(go, false);
    }

    void Pick(int id) {
        if (warrior != null) {
            warrior.arsenal.Pick(id, -1, -1, -1);
            warrior.arsenal.SwitchCompleted = ShaderItem;
        }
    }

    void Reshape() {
        if (warrior != null && warrior.isZombie) {
            warrior.arsenal.ReshapeZombie(warrior.RoleInfo);
            warrior.arsenal.SwitchCompleted = ShaderItem;
        }
    }

    /// <summary>
    /// Own subjoins are processed first, then exhibited ones, so at a shared position the exhibit
    /// wins in realitySubjoins. For example, {2:A} with {2:B} hooks only B. Subjoins with an
    /// actorPart are shown as special textures rather than hooked, and both loops may add to that
    /// list. Compatible 0 marks a position for ViewFreeSubjoins. Unknown ids are skipped.
    /// </summary>
    void Hook(Role role) {
        if (warrior == null) {
            return;
        }
        warrior.arsenal.DropHooks();
        Dictionary<int, int> realitySubjoins = new Dictionary<int, int>();
        LinkedList<string> specialTexList = new LinkedList<string>();
        HashSet<int> viewFreeItems = new HashSet<int>();
        foreach (var kvp in self_joins) {
            Subjoin subjoin = GameData.instance.GetSubjoin(kvp.Value);
            if (subjoin == null) {
                continue;
            }
            if (!string.IsNullOrEmpty(subjoin.actorPart)) {
                specialTexList.AddLast(subjoin.actorPart);
            } else {
                realitySubjoins[kvp.Key] = kvp.Value;
            }
            if (subjoin.compatible == 0) {
                viewFreeItems.Add(kvp.Key);
            }
        }
        foreach (var kvp in subjoins) {
            Subjoin subjoin = GameData.instance.GetSubjoin(kvp.Value);
            if (subjoin == null) {
                continue;
            }
            if (!string.IsNullOrEmpty(subjoin.actorPart)) {
                specialTexList.AddLast(subjoin.actorPart);
            } else {
                realitySubjoins[kvp.Key] = kvp.Value;
            }
            if (subjoin.compatible == 0) {
                viewFreeItems.Add(kvp.Key);
            }
        }

        if (realitySubjoins.Count > 0) {
            int[] kvs = new int[realitySubjoins.Count];
            int idx = 0;
            foreach (int value in realitySubjoins.Values) {
                kvs[idx++] = value;
            }
            warrior.arsenal.Hook(role, kvs);
            warrior.arsenal.HookCompleted = ShaderItem;
        }
        warrior.ViewSpecialSubjoins(specialTexList);
        warrior.ViewFreeSubjoins(role.id, viewFreeItems);
    }

    /// <summary>
    /// Yields at most one entry, with the exhibit's subjoin at pos taking precedence over the
    /// actor's own.
    /// </summary>
    List<ExhibitData> GetSubjoins(int actorid, int pos) {
        List<ExhibitData> ret = new List<ExhibitData>();
        if (subjoins.ContainsKey(pos)) {
            ret.Add(new ExhibitData {
                id = subjoins[pos],
                type = ExhibitData.Type.Item
            });
        } else if (self_joins.ContainsKey(pos)) {
            ret.Add(new ExhibitData {
                id = self_joins[pos],
                type = ExhibitData.Type.Item
            });
        }
        return ret;
    }

    List<ExhibitData> GetWeapons(Role role) {
        List<ExhibitData> ret = new List<ExhibitData>();
        // Camp 3 gets an empty weapon list.
        if (role.camp != 3) {
            foreach (int id in weapons) {
                ret.Add(new ExhibitData {
                    id = id,
                    type = ExhibitData.Type.Item
                });
            }
        }
        return ret;
    }

    /// <summary>
    /// Merges own and exhibited subjoins, exhibited overriding by position. Each value
    /// Decorations.toValue returns becomes a one-entry group, in the order it returns them.
    /// </summary>
    static List<List<ExhibitData>> GetSubjoins() {
        Dictionary<int, int> realitySubjoins = new Dictionary<int, int>();
        foreach (var kvp in self_joins) {
            realitySubjoins[kvp.Key] = kvp.Value;
        }
        foreach (var kvp in subjoins) {
            realitySubjoins[kvp.Key] = kvp.Value;
        }
        List<int> values = Decorations.toValue(realitySubjoins);
        List<List<ExhibitData>> ret = new List<List<ExhibitData>>();
        for (int i = 0; i < values.Count; i++) {
            List<ExhibitData> datas = new List<ExhibitData>();
            datas.Add(new ExhibitData {
                id = values[i],
                type = ExhibitData.Type.Item
            });
            ret.Add(datas);
        }
        return ret;
    }
}
