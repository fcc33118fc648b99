/*
 * Draws a rotating minimap: a background texture plus markers for players, dead players and C4,
 * placed under transRoot by mapping world x and z to map x and y plus posOffset. Init loads the
 * texture, sets scale and offset, then starts NavWork, a half-second loop that shows or hides
 * enemy markers by recent sight. OnPlayerCreated, OnPlayerRemoved and SwitchCurrentTracker
 * maintain the tracker list and the current tracker, whose side picks red or green. LateUpdate
 * moves the markers and shifts and turns the roots so the current tracker stays centered.
 */
using client;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NavMap : MonoBehaviour {

    public static NavMap instance;

    public Transform rotatorRoot;
    public Transform transRoot;
    public UITexture background;

    /// <summary>
    /// The player the map centers on; its objTrans is replaced by the camera transform, and while
    /// it is null LateUpdate and NavWork do no work.
    /// </summary>
    private MiniMapInfo currentTracker;
    private Transform c4;

    public GameObject mapTrackerPrefab;
    public GameObject deadObjPrefab;
    public GameObject c4Prefab;

    private bool isSingleMode;

    private const float wallWidth = 2.5f;
    private Vector3 posOffset;

    private int currentSide;

    private readonly List<MiniMapInfo> trackers = new List<MiniMapInfo>(8);
    private readonly Dictionary<int, GameObject> deaders = new Dictionary<int, GameObject>();

    /// <summary>
    /// Markers divide their scale by this and by miniScale, so their size does not follow the map's
    /// scale.
    /// </summary>
    private float selfScale;

    private static readonly Color red = new Color(242f / 255f, 130f / 255f, 20f / 255f);
    private static readonly Color green = new Color(32f / 255f, 142f / 255f, 215f / 255f);

    public void Awake() {
        // Drops the minimap when the map switches it off or in prop mode; Init repeats this check.
        if (DataPool.CurrentMap.minimapSwitch == 0 || CurrentRoom.instance.isPropMode) {
            Destroy(gameObject);
            return;
        }
        var selfTrans = transform;
        selfScale = selfTrans.localScale.x;
        transRoot.gameObject.SetActive(false);
        instance = this;
        isSingleMode = Judger.IsSingle(DataPool.GameMode);
        GetComponentInChildren<UIPanel>().forceCenter = true;

        // Start does not run while the object is inactive; OnMiniMapConfigChanged later activates
        // it and starts Init or NavWork.
        if (!GameOptions.MiniMapOn)
            gameObject.SetActive(false);

        GameOptions.MiniMapConfigDelegate += OnMiniMapConfigChanged;
    }

    bool initialized;

    void OnMiniMapConfigChanged(bool isOn) {
        // Deactivating stops this object's coroutines, so turning the map back on must restart
        // NavWork, or Init if the texture was never loaded.
        gameObject.SetActive(isOn);
        if (isOn) {
            StartCoroutine(initialized ? NavWork() : this.Init());
        }
    }

    public void OnDestroy() {
        GameOptions.MiniMapConfigDelegate -= OnMiniMapConfigChanged;
        instance = null;
    }

    public void Start() {
        StartCoroutine(initialized ? NavWork() : Init());
    }

    public IEnumerator Init() {
        

        if (DataPool.CurrentMap.minimapSwitch == 0 || CurrentRoom.instance.isPropMode) {
            DestroyImmediate(gameObject);
            yield break;
        }
        string name = DataPool.CurrentMap.scene;
        string miniMapName = "UI/Images/Nav/" + name;
        rotatorRoot.localScale = DataPool.CurrentMap.miniScale * Vector3.one;
        // This is half the map size in background units, pulled in by the wall width, minus the
        // configured offsets. With miniScale 1, minimapX 100, minimapY 80 and zero offsets it is
        // (-48.75, 38.75).
        posOffset = (0.5f / DataPool.CurrentMap.miniScale) *
                    new Vector3(
                        - DataPool.CurrentMap.minimapX + wallWidth,
                        DataPool.CurrentMap.minimapY - wallWidth);

        posOffset -= new Vector3(DataPool.CurrentMap.navMapOffsetX, DataPool.CurrentMap.navMapOffsetY);

        var loader = gameObject.AddComponent<AssetLoader>();
        yield return loader.Load(miniMapName, true, true);

        var texture = AssetLoader.getResource<Texture2D>(miniMapName);
        // A texture that fails to load removes the whole minimap.
        if (texture == null) {
            DestroyImmediate(gameObject);
            yield break;
        }

        background.mainTexture = texture;
        background.cachedTransform.localScale = new Vector3(DataPool.CurrentMap.minimapX, DataPool.CurrentMap.minimapY, 1);
        background.cachedTransform.localScale /= DataPool.CurrentMap.miniScale;
        if (background.mainTexture != null) {
            transRoot.gameObject.SetActive(true);
        } else {
            gameObject.SetActive(false);
        }
        initialized = true;
        StartCoroutine(NavWork());
    }

    /// <summary>
    /// Destroys all player and death markers; the C4 marker is only hidden, because OnC4Created
    /// reuses it.
    /// </summary>
    public void Reset() {
        currentTracker = null;
        int count = trackers.Count;
        for (int i = 0; i < count; ++i) {
            MiniMapInfo info = trackers[i];
            DestroyImmediate(info.miniMapTrans.gameObject);
        }
        trackers.Clear();
        if (c4 != null) {
            c4.gameObject.SetActive(false);
        }
        foreach (KeyValuePair<int, GameObject> kvp in deaders) {
            DestroyImmediate(kvp.Value);
        }
        deaders.Clear();
    }

    /// <summary>
    /// Teammates stay shown in green. This does not apply in single mode, where no one counts as a
    /// teammate. Any other marker is shown in red if the view is an observer, if the player was
    /// seen in the last 2 seconds, or if they are ahead of the camera and the line cast between
    /// aimed positions is unblocked.
    /// </summary>
    internal IEnumerator NavWork() {
        while (enabled) {
            float curTime = Time.time;

            if (trackers.Count != 0 && currentTracker != null) {
                bool isObserver = DataPool.IsObserver;
                foreach (MiniMapInfo info in trackers) {
                    if (currentTracker == info) continue;
                    if (!isSingleMode && info.warrior.side == currentSide) {
                        if (!info.miniGo.activeSelf) {
                            info.miniGo.SetActive(true);
                        }
                        info.miniMapSprite.color = green;
                        continue;
                    }

                    bool visible = isObserver || (curTime - info.lastVisibleTime < 2);

                    if (!visible) {
                        // A dot product above 0.7 keeps only targets within about 45 degrees of
                        // the camera's forward direction before the line cast is tried.
                        float dot = Vector3.Dot(Lod.cacheCameraTrans.forward, (info.warrior.trans.position - currentTracker.warrior.trans.position).normalized);
                        if (dot > 0.7f) {
                            visible = !Physics.Linecast(currentTracker.warrior.AimedPosition, info.warrior.AimedPosition, 1048577);
                            if (visible) {
                                // The timestamp keeps a briefly seen enemy on the map for 2
                                // seconds after sight is lost.
                                info.lastVisibleTime = curTime;
                            }
                        }
                    }

                    if (info.miniGo.activeSelf) {
                        if (!visible) {
                            info.miniGo.SetActive(false);
                        } else {
                            info.miniMapSprite.color = red;
                        }
                    } else {
                        if (visible) {
                            info.miniGo.SetActive(true);
                            info.miniMapSprite.color = red;
                        }
                    }
                }
            }
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// An id that is already tracked only rebinds its transform and warrior, so it keeps its
    /// marker. A new marker is colored by side. With no current tracker, the side comes from the
    /// observed player, or from the hero when ObservedId is 0 or less, and missing data counts as
    /// an enemy. Enemy markers start hidden unless observing, and NavWork reveals them.
    /// </summary>
    public void OnPlayerCreated(int id, Warrior warrior, Transform mapObj, bool isCurTracker = false) {
        if (!isCurTracker) {
            isCurTracker = Status.ObservedId == id;
        }
        int count = trackers.Count;
        for (int i = 0; i < count; ++i) {
            MiniMapInfo info = trackers[i];
            if (info.id == id) {
                info.objTrans = mapObj;
                info.warrior = warrior;
                return;
            }
        }
        GameObject go = NGUITools.AddChild(transRoot, mapTrackerPrefab);
        go.transform.localScale = Vector3.one / (DataPool.CurrentMap.miniScale * selfScale);
        MiniMapInfo miniInfo = new MiniMapInfo {
            id = id,
            objTrans = mapObj,
            miniMapTrans = go.transform,
            miniGo = go,
            warrior = warrior
        };
        miniInfo.miniMapSprite = go.GetComponentsInChildren<UISprite>(true)[0];
        trackers.Add(miniInfo);
        if (isCurTracker) {
            currentTracker = miniInfo;
            currentSide = currentTracker.warrior.side;
            // The current tracker follows the camera rather than its model, so LateUpdate centers
            // and turns the map by the camera.
            currentTracker.objTrans = Lod.cacheCameraTrans;
            miniInfo.miniMapSprite.color = green;
        } else {
            bool isEnemy;
            if (currentTracker == null) {
                int observedId = Status.ObservedId > 0 ? Status.ObservedId : DataPool.HeroID;
                client.data.PlayerData selfData = DataPool.GetPlayerData(observedId);
                isEnemy = (selfData == null) || isSingleMode || !Util.IsSimilar(selfData.side, miniInfo.warrior.side);
            } else {
                isEnemy = isSingleMode || miniInfo.warrior.side != currentSide;
            }
            miniInfo.miniMapSprite.color = isEnemy ? red : green;
            if (isEnemy && !DataPool.IsObserver) {
                go.SetActive(false);
            }
        }
    }

    public void OnPlayerRemoved(int id) {
        if (currentTracker != null && currentTracker.id == id) {
            currentTracker = null;
        }
        int count = trackers.Count;
        for (int i = 0; i < count; ++i) {
            MiniMapInfo info = trackers[i];
            if (info.id == id) {
                // This is a swap-remove: the last tracker moves into slot i and the last slot is
                // removed, so nothing shifts. The saved entry's marker is then destroyed.
                if (i != count - 1) {
                    trackers[i] = trackers[trackers.Count - 1];
                    i = count - 1;
                }
                DestroyImmediate(info.miniMapTrans.gameObject);
                trackers.RemoveAt(i);
                return;
            }
        }
    }

    /// <summary>
    /// An unknown id keeps the current tracker but still recolors every marker; in single mode all
    /// markers but the current one turn red.
    /// </summary>
    public void SwitchCurrentTracker(int id) {
        int count = trackers.Count;
        for (int i = 0; i < count; ++i) {
            if (trackers[i].id == id) {
                currentTracker = trackers[i];
                currentSide = currentTracker.warrior.side;
                break;
            }
        }

        foreach (MiniMapInfo info in trackers) {
            if (currentTracker != info && (isSingleMode || info.warrior.side != currentSide)) {
                info.miniMapSprite.color = red;
            } else {
                info.miniMapSprite.color = green;
            }
        }
    }

    /// <summary>
    /// Replaces the player's live marker with a fixed death mark, stored by roleId so
    /// RemoveDeadMark can find it.
    /// </summary>
    public void CreateDeadMark(int roleId, int side, Vector3 pos) {
        OnPlayerRemoved(roleId);
        GameObject go = NGUITools.AddChild(transRoot, deadObjPrefab);
        Transform trans = go.transform;
        go.transform.localScale = Vector3.one / (DataPool.CurrentMap.miniScale * selfScale);
        trans.localPosition = new Vector3(pos.x, pos.z, 0) + posOffset;
        UISprite sprite = go.GetComponentsInChildren<UISprite>(true)[0];
        sprite.color = Judger.IsSingle(DataPool.GameMode) || side != currentSide ? red : green;
        deaders[roleId] = go;
    }

    public void RemoveDeadMark(int roleId) {
        GameObject go;
        if (deaders.TryGetValue(roleId, out go)) {
            deaders.Remove(roleId);
            Destroy(go);
        }
    }

    public void OnC4Created(Vector3 pos) {
        if (c4 == null) {
            c4 = NGUITools.AddChild(transRoot, c4Prefab).transform;
        } else {
            c4.gameObject.SetActive(true);
        }
        Transform trans = c4.transform;
        c4.transform.localScale = Vector3.one / (DataPool.CurrentMap.miniScale * selfScale);
        trans.localPosition = new Vector3(pos.x, pos.z, 0) + posOffset;
    }

    public void OnC4Removed() {
        if (c4 != null) {
            c4.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Only active markers move, so hidden enemies keep their last spot. transRoot shifts by minus
    /// the tracker's mapped position, centering it, and rotatorRoot turns about z by the tracker's
    /// yaw. The C4 marker gets the inverse rotation, which cancels that turn.
    /// </summary>
    public void LateUpdate() {
        if (trackers.Count == 0) return;

        if (currentTracker != null) {
            foreach (MiniMapInfo tracker in trackers) {
                if (!tracker.miniGo.activeSelf) continue;
                var position = tracker.objTrans.position;
                tracker.miniMapTrans.localPosition = new Vector3(position.x, position.z, 0) + posOffset;
            }

            var pos = currentTracker.objTrans.position;
            transRoot.localPosition = new Vector3(-pos.x, -pos.z, 0) - posOffset;
            Quaternion rotation = Quaternion.AngleAxis(currentTracker.objTrans.rotation.eulerAngles.y - 360f, Vector3.forward);
            rotatorRoot.localRotation = rotation;

            if (c4 != null) {
                c4.localRotation = Quaternion.Inverse(rotation);
            }
        }
    }
}
