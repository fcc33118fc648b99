/*
 * Shows one of the player's two actors as a 3D model on a UI stage: dragging spins it, a click
 * without a drag swaps to the other actor, and equipment, subjoin and server-id packets rebuild
 * it. UpdateRole waits until both static sync flags are set. Clear then destroys the old model,
 * and the LoadRole coroutine loads the new one, hooks subjoins, attaches the equipped gun and
 * plays its idle clip. Instance lets the static packet handlers reach the enabled component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;

public class RoleShow : MonoBehaviour
{
    public static RoleShow Instance { get; private set; }
    public AssetLoader Loader { get; private set; }

    /// <summary>
    /// Set by the equipment and subjoin packet handlers and never reset here; both must be true
    /// before any model is built.
    /// </summary>
    private static bool syncEquip;
    private static bool syncSubjoin;
    /// <summary>
    /// Actor ids for EquipManager slots 1 and 2. actorIdx picks one of them and stays -1 until the
    /// first UpdateRole gets past its checks.
    /// </summary>
    private readonly int[] actors = new int[2];
    private int actorIdx = -1;

    private Coroutine updateCor;

    private Transform stage; // 人物adder

    /// <summary>
    /// A modulo that stays in [0, y) for positive y, unlike C# %. For example, FloorMod(-10, 360)
    /// gives -10 - (-1 * 360) = 350.
    /// </summary>
    private static float FloorMod(float x, float y)
    {
        return x - Mathf.Floor(x / y) * y;
    }

    private void Awake () {
        Loader = GetComponentInParent<AssetLoader>();
        stage = transform.Find("stage");

        UIEventListener evt = UIEventListener.Get(gameObject);

        // Captured by the three handlers below: a press resets it, a drag sets it, and the click
        // ignores the release that ends a drag.
        bool dragging = false;

        evt.onDrag = delegate(GameObject go, Vector2 delta) {
            dragging = true;

            if (warrior != null) {
                Vector3 lea = warrior.transform.localEulerAngles;
                
                // Turns half a degree per pixel, wrapped into [0, 360). For example, y 5 dragged
                // 20 pixels right becomes 5 - 10 = -5, then 355.
                lea.y = FloorMod(lea.y - delta.x * 0.5f, 360);
                
                warrior.transform.localEulerAngles = lea;
            }
        };

        evt.onPress = delegate(GameObject go, bool isPressed) {
            if (isPressed) {
                dragging = false;
            }
        };

        evt.onClick += delegate(GameObject go) {
            if (actorIdx >= 0 && !dragging) {
                // Parses as (1 - actorIdx) & 1, flipping 0 to 1 and 1 to 0. The choice is also
                // stored, so a later instance starts on it.
                UserPrompts.RoleShowSelect = actorIdx = 1 - actorIdx & 1;

                UpdateRole();
            }
        };
    }

    public static void OnProcess(com.syvanex.equip.ScEquipGroup p)
    {
        syncEquip = true;
        
        if (Instance != null) {
            Instance.UpdateRole();
        }
    }

    public static void OnProcess(com.syvanex.equip.ScSubjoinList p)
    {
        syncSubjoin = true;
        
        if (Instance != null) {
            Instance.UpdateRole();
        }
    }

    public static void OnProcess(com.syvanex.openau.ServerIDResponse p)
    {
        if (Instance != null) {
            Instance.UpdateRole();
        }
    }

    private void OnEnable()
    {
        Instance = this;

        UpdateRole();
    }

    private void OnDisable()
    {
        if (animCor != null) {
            StopCoroutine(animCor);
            animCor = null;
        }

        Clear();
        Loader.Release();
        Instance = null;
    }

    private void Clear()
    {
        // The camera stays off until a new model finishes in LoadRole or ShaderItem.
        transform.Find("camera").gameObject.SetActive(false);

        if (weapon != null) {
            Destroy(weapon.gameObject);
            weapon = null;
        }
        
        if (warrior != null) {            
            Animation anim = warrior.GetComponent<Animation>();
            if (anim != null) {
                // Removes the named clips from the Animation and destroys them before the model
                // goes.
                AnimationClip clip = anim.GetClip("Stay");
                if (clip != null) {
                    anim.RemoveClip(clip);
                    Destroy(clip);
                }
                
                clip = anim.GetClip("Stay01");
                if (clip != null) {
                    anim.RemoveClip(clip);
                    Destroy(clip);
                }
            }
            
            if (warrior.arsenal != null) {
                // Drops the arsenal callbacks, which may point at ShaderItem and the shader
                // lambda, before the model is destroyed.
                warrior.arsenal.SwitchCompleted = null;
                warrior.arsenal.HookCompleted = null;
            }

            Destroy(warrior.gameObject);
            warrior = null;
        }
    }

    private void UpdateRole()
    {
        // Returns silently if any precondition is missing; the packet handlers and OnEnable retry
        // by calling this again.
        if (!syncEquip || !syncSubjoin || GsServer.Instance.serverId <= 0 || CsRoleMgr.instance == null) {
            return;
        }

        Clear();
            
        actors[0] = EquipManager.GetActorid(1);
        actors[1] = EquipManager.GetActorid(2);
        
        if (actorIdx < 0) {
            actorIdx = UserPrompts.RoleShowSelect & 1;
        }

        // Stopping the previous load keeps two loads from both parenting models under the stage.
        if (updateCor != null) {
            StopCoroutine(updateCor);
        }
        
        updateCor = StartCoroutine(LoadRole(CsRoleMgr.instance.GetRoleById(actors[actorIdx])));
    }

    private IEnumerator LoadRole(Role role)
    {
        yield return 0;

        string path = ("model/ui/" + role.ui);
        
        yield return Loader.Load(path, false, true);
        
        GameObject res = AssetLoader.getResource<GameObject>(path);
        if (res == null) {
            Debug.LogError("can not load roleshow: model/ui/" + role.ui);
            yield break;
        }

        GameObject model = (GameObject)Instantiate(res);
        model.name = role.ui;

        int layer = stage.gameObject.layer;
        model.layer = layer;

        SkinnedMeshRenderer[] skinners = model.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (SkinnedMeshRenderer skinner in skinners) {
            skinner.gameObject.layer = layer;
        }

        // A model without an AArsenal gets one wired to the Bone_S_weapon and Bone_S_weapon_L
        // bones, and the gun attach below relies on attachPoint.
        if (model.GetComponent<AArsenal>() == null) {
            AArsenal arsenal = model.AddComponent<AArsenal>();
            
            arsenal.attachPoint = Util.FindChildrenRecursive(model.transform, "Bone_S_weapon", false);
            arsenal.attachPointL = Util.FindChildrenRecursive(model.transform, "Bone_S_weapon_L", false);
        }

        warrior = model.GetComponent<Warrior>();
        if (warrior == null) warrior = model.AddComponent<Warrior>();

        Collider[] colliders = warrior.colliders;
        foreach (Collider c in colliders) {
            c.enabled = false;
        }
        
        Transform trans = model.transform;
        trans.parent = stage;
        trans.localPosition = Vector3.zero;
        trans.localScale = Vector3.one;
        trans.localRotation = Quaternion.identity;
        
        ShaderFilter.ReplaceShaders(model, false);

        TPSOfflineBehaviour behaviour = model.GetComponent<TPSOfflineBehaviour>();
        if (behaviour == null) behaviour = model.AddComponent<TPSOfflineBehaviour>();
        behaviour.Init();
        
        Locomation locomation = model.GetComponent<Locomation>();
        if (locomation != null) {
            locomation.Reset();
        }
        
        // EnableViewing runs before AddSubjoins, which uses warrior.arsenal and the warrior's
        // subjoin views.
        warrior.EnableViewing(role);
        AddSubjoins();
        
        // For a zombie model, ShaderItem runs when the arsenal's switch completes, and that turns
        // the camera on.
        if (warrior.isZombie) {
            warrior.arsenal.ReshapeZombie(warrior.RoleInfo);
            warrior.arsenal.SwitchCompleted = ShaderItem;
        }
        
        com.syvanex.equip.Equip equip = EquipManager.GetEquip(0);
        if (equip != null && equip.equipmap.ContainsKey(11)) { // 武器
            Item item = GameData.instance.getItem(equip.equipmap[11]);
            // An unknown item id ends the load here with the camera still off.
            if (item == null) {
                yield break;
            }

            // Gender 1 uses the M_ prefix and any other value uses W_, so resource X for gender 2
            // loads model/ui_gun/W_X.
            string gunPath = "model/ui_gun/" + (role.gender == 1 ? "M_" : "W_") + item.resource;

            yield return Loader.Load(gunPath, false, true);

            AnimationClip clip = AssetLoader.getResource<AnimationClip>(gunPath);
            if (clip != null) {
                model.GetComponent<Animation>().AddClip(clip, "Stay");
            }

            // Falls back to 1 second when no clip loaded; stayTime scales the idle waits in
            // AnimCoroutine.
            stayTime = clip != null ? clip.length : 1;
            
            yield return StartCoroutine(Loader.LoadGunPrefab(item.resource, item.tex));

            GameObject gunTemplate = AssetLoader.GetTpsGunPrefab(item.resource);
            bool create = false;
            GameObject go = Spawner.Create(gunTemplate, out create);
            Vector3 rotateLeft = new Vector3(0, -90, 0);

            com.syvanex.data.Bow bow = GameData.instance.GetBow(item.id);
            if (bow != null && bow.rotateL.Count > 0) {
                rotateLeft = Util.toVector3(bow.rotateL);
            }

            GunMaterialHolder holder = AssetLoader.GetTpsMaterialHolder(item.resource, item.tex);
            holder.Apply(go);

            Transform goTrans = go.transform;
            goTrans.parent = model.GetComponent<AArsenal>().attachPoint;
            goTrans.localPosition = Vector3.zero;
            goTrans.localRotation = Quaternion.Euler(rotateLeft);
            goTrans.localScale = Vector3.one;

            weapon = go.GetComponent<AWeapon>();

            ShaderItem(go);
        } else if (!warrior.isZombie) {
            transform.Find("camera").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Splits the actor's subjoins by their data. Entries with an actorPart go to the special list
    /// by name, the others are hooked by id, and compatible 0 adds the slot key to the free set.
    /// Unknown subjoin ids are skipped.
    /// </summary>
    private void AddSubjoins()
    {
        Role role = CsRoleMgr.instance.GetRoleById(actors[actorIdx]);
        
        LinkedList<string> specialSubjoins = new LinkedList<string>();
        HashSet<int> freeSubjoins = new HashSet<int>();
        
        Dictionary<int, int> subjoins = DepotManager.GetSubjoin(actors[actorIdx]);
        if (subjoins != null) {
            Dictionary<int, int> hooks = new Dictionary<int, int>();

            foreach (KeyValuePair<int, int> pair in subjoins) {
                Subjoin subjoin = GameData.instance.GetSubjoin(pair.Value);
                if (subjoin == null) {
                    continue;
                }
                
                if (!string.IsNullOrEmpty(subjoin.actorPart)) {
                    specialSubjoins.AddLast(subjoin.actorPart);
                } else {
                    hooks[pair.Key] = pair.Value;
                }

                if (subjoin.compatible == 0) {
                    freeSubjoins.Add(pair.Key);
                }
            }

            if (hooks.Count > 0) {
                int[] hookIds = new int[hooks.Count];
                
                int i = 0;
                foreach (KeyValuePair<int, int> pair in hooks) {
                    hookIds[i++] = pair.Value;
                }

                warrior.arsenal.Hook(role, hookIds);
                // Hooked objects get the same shader replacement as the model.
                warrior.arsenal.HookCompleted = delegate(GameObject go) {
                    ShaderFilter.ReplaceShaders(go, false);
                };
            }
        }
        
        warrior.ViewSpecialSubjoins(specialSubjoins);
        warrior.ViewFreeSubjoins(role.id, freeSubjoins);
    }

    /// <summary>
    /// The finishing step for both the gun and the zombie switch: it replaces shaders on the given
    /// object, loops the Stay clip on the warrior and turns the stage camera on.
    /// </summary>
    private void ShaderItem(GameObject go)
    {
        ShaderFilter.ReplaceShaders(go, false);
        
        if (warrior != null) {
            Animation anim = warrior.GetComponent<Animation>();
            if (anim == null) anim = warrior.gameObject.AddComponent<Animation>();
            anim.clip = null;
            anim.wrapMode = WrapMode.Loop;
            anim.Play("Stay");
        
            if (animCor != null) {
                StopCoroutine(animCor);
            }
        }

        transform.Find("camera").gameObject.SetActive(true);
    }

    private Warrior warrior;
    private AWeapon weapon;
    private Coroutine animCor;

    private float stayTime;
    private float stay01Time;

    private IEnumerator AnimCoroutine()
    {
        // Random.Range with ints excludes the max, so the first wait is 4 or 5 times stayTime.
        yield return new WaitForSeconds(Random.Range(4, 6) * stayTime);

        while (true) {
            if (warrior != null) {
                Animation anim = warrior.GetComponent<Animation>();
                if (anim != null) {
                    anim.wrapMode = WrapMode.Once;
                    anim.Play("Stay01");
                    // Stay01 plays once, then Stay is queued and set to loop.
                    anim.PlayQueued("Stay").wrapMode = WrapMode.Loop;
                }
            }

            yield return new WaitForSeconds(stay01Time + Random.Range(4, 6) * stayTime);
        }
    }
}
