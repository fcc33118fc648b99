/*
 * A full-screen window showing one rotatable role model picked from a list. RenderTask fills the
 * list with the actor ids from EquipManager.getAvailActor(4). Picking an entry destroys the shown
 * model and starts LoadRole, which places the new model on the stage. Turn buttons rotate the
 * stage in 5-degree steps, ignored while loading. OnDisable resets the choice and the stage.
 * StageRoleList and StageRoleListItem render the picker entries.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;

public class ShowStage : Window {
    public GameObject turnLeft;
    public GameObject turnRight;
    public Transform stageTrans;
    public StageRoleList roleList;

    public override void Awake() {
        base.Awake();
        fullScreen = true;
        UIEventListener.Get(turnLeft).onClick += OnTurnLeft;
        UIEventListener.Get(turnRight).onClick += OnTurnRight;
        roleList.onItemSelected += OnRoleSelcted;
    }

    protected override IEnumerator RenderTask() {
        yield return StartCoroutine(LoadRoleList());
    }

    public override void OnDisable() {
        base.OnDisable();
        // Resetting the id means reopening the window and picking the same role loads it again.
        roleActorid = -1;
        Clear();
    }

    GameObject roleObj;
    bool loading = false;
    int roleActorid = -1;
    Vector3 stageAngles = Vector3.zero;

    void Clear() {
        stageTrans.localEulerAngles = stageAngles = Vector3.zero;
        if (roleObj != null) {
            Destroy(roleObj);
            roleObj = null;
        }
    }

    void OnTurnLeft(GameObject go) {
        if (loading) {
            return;
        }
        // Each press adds 5 degrees of yaw; OnTurnRight subtracts the same.
        stageAngles.y += 5;
        stageTrans.localEulerAngles = stageAngles;
    }

    void OnTurnRight(GameObject go) {
        if (loading) {
            return;
        }
        stageAngles.y -= 5;
        stageTrans.localEulerAngles = stageAngles;
    }

    /// <summary>
    /// Picking is not blocked while loading; the newer id makes an older LoadRole stop after its
    /// load.
    /// </summary>
    void OnRoleSelcted(BaseListItem<IntWraper> item) {
        if (roleActorid == item.data) {
            return;
        }
        Clear();
        roleActorid = item.data;
        Role role = CsRoleMgr.instance.GetRoleById(roleActorid);
        StartCoroutine(LoadRole(role));
    }

    IEnumerator LoadRole(Role role) {
        loading = true;
        string path = string.Format("model/tps/{0}", role.tp);
        yield return StartCoroutine(loader.LoadRole(false, role));
        // The role changed while assets loaded, so this model is not created and loading stays
        // set.
        if (roleActorid != role.id) {
            yield break;
        }
        GameObject prototype = AssetLoader.getResource<GameObject>(path);
        if (prototype != null) {
            roleObj = (GameObject)Instantiate(prototype);
            Util.ChangeLayer(roleObj, 10);
            roleObj.name = role.tp;
            Transform subjoinTrans = roleObj.transform;
            subjoinTrans.parent = stageTrans;
            subjoinTrans.localPosition = Vector3.zero;
            subjoinTrans.localScale = Vector3.one;
            subjoinTrans.localRotation = Quaternion.identity;
        }
        loading = false;
    }

    IEnumerator LoadRoleList() {
        // Waits one frame before reading the available actors.
        yield return 0;
        BetterList<int> actors = EquipManager.getAvailActor(4);
        List<IntWraper> actorids = new List<IntWraper>();
        foreach (int actor in actors) {
            // Each int is added through its conversion to IntWraper.
            actorids.Add(actor);
        }
        roleList.SetDataSouce(actorids);
        StartCoroutine(roleList.RenderTask());
    }
}

public class StageRoleList : ListComponent<IntWraper> { }

public class StageRoleListItem : BaseListItem<IntWraper> {
    public UITexture rhead;
    public UILabel rname;

    /// <summary>
    /// Unknown roles leave the entry unchanged. Otherwise the icon waits on the current window's
    /// loader.
    /// </summary>
    protected override IEnumerator RenderTask() {
        Role role = CsRoleMgr.instance.GetRoleById(data);
        if (role != null) {
            rname.text = role.name;
            string path = CsRoleMgr.instance.GetIconPath(role);
            AssetLoader loader = WindowMgr.current.loader;
            yield return loader.Load(path, true, true);
            rhead.mainTexture = AssetLoader.getResource<Texture2D>(path);
        }
    }
}
