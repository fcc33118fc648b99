/*
 * Runs one loaded battle scene as a singleton. It gathers spawn points and islands from the scene
 * hierarchy and decides which of the seeker, main, third-person, free or first-person observer
 * views is active. It spawns players, drops, dead bodies and effects, mostly through asynchronous
 * asset loads followed by a Spawner instance. Awake fills the point and island arrays, and Born,
 * the audio methods and the effect methods rely on them and on the AssetLoader fetched there.
 * Player spawning goes through a queue that a single coroutine drains in arrival order. Several
 * asset loads keep a loading flag or a placeholder so that repeated requests do not start
 * duplicate work.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.syvanex.data;
using com.syvanex.gclient;
using client;
using client.data;

public class Level : MonoBehaviour {
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so Instance and InstanceGo return null before the
	/// level wakes and after it is destroyed.
	/// </summary>
	private static Level instance;
    private AssetLoader assetLoader;
    /// <summary>
    /// Cached gameObject handed out through InstanceGo.
    /// </summary>
    private GameObject cacheGo;
    private GameObject seeker;
    private Camera mainCamera;
    private SeekHideMusic seekHideMusic;
    /// <summary>
    /// When true, PlayBGMusic does nothing. Awake starts it as true in biochem mode, so that mode
    /// never plays background music through this path.
    /// </summary>
    private bool bgMusicPlayed;
    private ACamera tpsCamera;
    private AFreeCamera freeCamera;
    /// <summary>
    /// Set by Born from the first first-person observer object it creates. Later observer spawns do
    /// not replace it.
    /// </summary>
    private GameObject fpObserver;
    private Camera fpObCamera;

    /// <summary>
    /// Observer prefab fetched once by Born and reused for every later observer spawn.
    /// </summary>
    private GameObject res_fp_ob;

    private Transform[] policePoints;
    private Transform[] terristPoints;


    /// <summary>
    /// Born checks this flag before queueing and after each await. Once it is set, pending spawns
    /// are cleared and nothing more is created.
    /// </summary>
    [HideInInspector]
    public bool disposed = false;

    private Transform[] islands;

    /// <summary>
    /// FIFO of pending spawn requests. Born(int, ...) appends to it and the Born coroutine removes
    /// the head only after handling it.
    /// </summary>
    private readonly LinkedList<BornInfo> bornInfos = new LinkedList<BornInfo>();
    /// <summary>
    /// Every role with camp 4 that the Born coroutine loads. The set ignores repeats.
    /// </summary>
    private readonly HashSet<Role> pveResources = new HashSet<Role>();

    public AssetLoader AssetLoader {
        get { return this.assetLoader; }
    }

    public static Level Instance {
        get { return instance; }
    }

    public static GameObject InstanceGo {
        get { return instance == null ? null : instance.cacheGo; }
    }

    public Transform[] SpawnPoints {
        get;
        private set;
    }

    public Transform[] PolicePoints {
        get { return this.policePoints; }
    }

    public Transform[] TerristPoints {
        get { return this.terristPoints; }
    }

    /// <summary>
    /// The sum of the police and terrist arrays, which is not necessarily SpawnPoints.Length, since
    /// that array holds every object tagged Respawn.
    /// </summary>
    public int SpawnPointCount {
        get { return this.PolicePoints.Length + this.TerristPoints.Length; }
    }

    public int PolicePointCount {
        get { return this.PolicePoints.Length; }
    }

    public int TerristPointCount {
        get { return this.TerristPoints.Length; }
    }

    private Transform[] Islands {
        get { return this.islands; }
    }

    public Transform[] NearPoints {
        get;
        private set;
    }
    public Transform[] MiddlePoints {
        get;
        private set;        
    }

    public Transform[] FarPoints {
        get;
        private set;
    }

    public Transform[] BoxInners {
        get;
        private set;
    }

    public Transform[] BoxOuters {
        get;
        private set;
    }

    void Awake() {
		// Removed again in OnDestroy, so a destroyed level does not keep getting retry callbacks.
		RoomServer.Instance.RetrySuccess += HideSeek.ClearMembers;

        Level.instance = this;
		this.cacheGo = this.gameObject;

        this.assetLoader = this.GetComponent<AssetLoader>();
        // Kept so the camera methods can switch the seeker on and off.
        this.seeker = GameObject.Find("Seeker");

        // Must run before anything reads the spawn point arrays, such as HumanCenterPos or
        // RandomSpawnPoint.
        InitSpawnPoints();
		InitIslands();
        OperationAgent.Awake();

        this.bgMusicPlayed = DataPool.IsBiochemMode;

        if (DataPool.IsHideSeek)
        {
            seekHideMusic = this.gameObject.GetComponent<SeekHideMusic>();
            if (seekHideMusic == null) seekHideMusic = this.gameObject.AddComponent<SeekHideMusic>();
        }
    }

    void Start()
    {
        // These GC loops run as coroutines on this component, so StopAllCoroutines in OnDestroy
        // ends them along with the level.
        this.StartCoroutine(Spawner.GC());
        this.StartCoroutine(AudioTools.GC());
    }

    IEnumerator ReportProc()
    {
        while (true)
        {
            AssetLoader.Report();
            yield return new WaitForSeconds(10);
        }
    }

    /// <summary>
    /// Fills SpawnPoints from the Respawn tag, then police and terrist points from the children of
    /// SpawnPoints/police and SpawnPoints/terrist, in child order. The near, middle, far and box
    /// panels are read last. If SpawnPoints is absent, the police and terrist arrays stay null.
    /// </summary>
    private void InitSpawnPoints() {
        GameObject[] allPoints = GameObject.FindGameObjectsWithTag("Respawn");
        this.SpawnPoints = new Transform[allPoints.Length];

        int i = 0;
        foreach (GameObject singlePoint in allPoints) this.SpawnPoints[i++] = singlePoint.transform;

        GameObject pointsObj = GameObject.Find("SpawnPoints");

        if (pointsObj != null) {
            Transform policeTrans = pointsObj.transform.Find("police");
            // A SpawnPoints object without both police and terrist children fails here, since
            // Find's result is used without a check.
            this.policePoints = new Transform[policeTrans.childCount];

            for (i = 0; i < policeTrans.childCount; ++i) this.policePoints[i] = policeTrans.GetChild(i);

            Transform terristTrans = pointsObj.transform.Find("terrist");
            this.terristPoints = new Transform[terristTrans.childCount];

            for (i = 0; i < terristTrans.childCount; ++i) this.terristPoints[i] = terristTrans.GetChild(i);
        }

        GameObject panelNearObj = GameObject.Find("PanelNear");
        // Without PanelNear the five panel arrays stay null. With it, the following Find calls are
        // used unchecked, so every panel must then be present.
        if (panelNearObj == null)
            return;

        Transform panelTrans = panelNearObj.transform;
        this.NearPoints = new Transform[panelTrans.childCount];
        for (i = 0; i < panelTrans.childCount; ++i)
            this.NearPoints[i] = panelTrans.GetChild(i);
        
        panelTrans = GameObject.Find("PanelMiddle").transform;
        this.MiddlePoints = new Transform[panelTrans.childCount];
        for (i = 0; i < panelTrans.childCount; ++i)
            this.MiddlePoints[i] = panelTrans.GetChild(i);

        panelTrans = GameObject.Find("PanelFar").transform;
        this.FarPoints = new Transform[panelTrans.childCount];
        for (i = 0; i < panelTrans.childCount; ++i)
            this.FarPoints[i] = panelTrans.GetChild(i);

        panelTrans = GameObject.Find("PanelBox").transform;
        this.BoxInners = new Transform[panelTrans.childCount];
        for (i = 0; i < panelTrans.childCount; ++i)
            this.BoxInners[i] = panelTrans.GetChild(i);

        panelTrans = GameObject.Find("PanelBoxOuter").transform;
        this.BoxOuters = new Transform[panelTrans.childCount];
        for (i = 0; i < panelTrans.childCount; ++i)
            this.BoxOuters[i] = panelTrans.GetChild(i);
    }

    /// <summary>
    /// side 1 keeps only police points, side 2 only terrist points, and any other value pools both.
    /// Points with a player nearby are skipped, and one free point is picked at random.
    /// </summary>
    public Transform RandomSpawnPoint(int side) {
        List<Transform> standbyPoints = new List<Transform>();

        if (side != 2) {
            for (int i = 0; i < this.PolicePoints.Length; ++i) {
                if (!this.IsOccupied(this.PolicePoints[i])) standbyPoints.Add(this.PolicePoints[i]);
            }
        }

        if (side != 1) {
            for (int i = 0; i < this.TerristPoints.Length; ++i) {
                if (!this.IsOccupied(this.TerristPoints[i])) standbyPoints.Add(this.TerristPoints[i]);
            }
        }

        return Util.RandomTransform(standbyPoints);
    }

    public Transform GetSpawnPoint(int side, int posid) {
        Transform[] spawnPoints;

        switch (side) {
            case 1:
                spawnPoints = this.PolicePoints;
                break;
            case 2:
                spawnPoints = this.TerristPoints;
                break;
            default:
                // For a side other than 1 or 2, each array has a 50% chance.
                spawnPoints = Random.Range(0f, 1f) < 0.5f ? this.PolicePoints : this.TerristPoints;
                break;
        }

        // An out-of-range posid is clamped. With 3 police points, posid 7 uses index 2 and posid
        // -1 uses index 0.
        return spawnPoints[Mathf.Clamp(posid, 0, spawnPoints.Length - 1)];
    }

    /// <summary>
    /// A point counts as occupied when Util.Intersect with radius 0.7 matches it against any
    /// current player's position.
    /// </summary>
    private bool IsOccupied(Transform trans) {
        Warrior[] allPlayers = ClientManager.AllPlayers;

        foreach (Warrior player in allPlayers) {
            if (Util.Intersect(trans.position, player.trans.position, 0.7f)) return true;
        }

        return false;
    }

    private void InitIslands()
    {
        // FindGameObjectsWithTag throws in Unity when a tag is not defined in the project. In that
        // case the catch logs a message and islands stays as it was.
        try
        {
            GameObject[] islands = GameObject.FindGameObjectsWithTag("island");
            GameObject[] islands2 = GameObject.FindGameObjectsWithTag("islandNoDir");
            this.islands = new Transform[islands.Length + islands2.Length];
            int i = 0;
            // Objects tagged island fill the low indices and islandNoDir objects come after them.
            // The indices used by RandomIsland and GetIsland follow this order.
            foreach (GameObject go in islands)
                this.islands[i++] = go.transform;
            foreach (GameObject go in islands2)
                this.islands[i++] = go.transform;
        }
        catch (System.Exception)
        {
            Debug.Log("Islands don't exist..");
        }
    }

    /// <summary>
    /// Returns a random island index other than except by moving a hit on except to the next index,
    /// wrapping around. With 4 islands, except 3 and a roll of 3, the result is 0, so the index
    /// after except is twice as likely as the others.
    /// </summary>
    public int RandomIsland(int except) {
        Transform[] islands = this.Islands;
        int i = Random.Range(0, islands.Length);
        if (i == except) {
            i++;
            if (i >= islands.Length) 
                i = 0;
        }
        return i;
    }

    public Transform GetIsland(int index) {
        Transform[] islands = this.Islands;
        // Any index outside the array falls back to island 0.
        if (0<=index && index<islands.Length)
            return islands[index];
        return islands[0];
    }

    public Vector3 HumanCenterPos
    {
        get
        {
            // The first police spawn point (side 1, posid 0).
            return this.GetSpawnPoint(1, 0).position;
        }
    }

    public void PlayBGMusic() {
        // The seeker view is switched off before music starts, whichever branch runs.
        if (seeker.activeInHierarchy) seeker.SetActive(false);

        if (!this.bgMusicPlayed) {
			// The branches are tried in order. If MixAudio.Go succeeds, the music counts as
			// played. Hide-and-seek music leaves the flag false, so each later call plays it
			// again. Otherwise the level's own AudioSource plays the map's bgAudio, or clip 1111
			// on a loop while AGreenGuider.IsUndone.
			if (MixAudio.Go(false)) {
				this.bgMusicPlayed = true;
			} else if(seekHideMusic != null) {
				seekHideMusic.Play();
				this.bgMusicPlayed = false;
			} else if (this.audio != null && !this.audio.isPlaying) {
                this.bgMusicPlayed = true;
                this.PlayMusic(AGreenGuider.IsUndone ? 1111 : DataPool.CurrentMap.bgAudio, AGreenGuider.IsUndone);
			}
        }
    }
	
	public void PlaySHMusic() {
		if(seekHideMusic != null) {
			seekHideMusic.Play();
			bgMusicPlayed = false;
		}
	}

	public void StopSHMusic() {
		if(seekHideMusic != null) {
			seekHideMusic.Stop();
		}
	}
	
    /// <summary>
    /// Returns the clip length when the clip is already cached. Otherwise it returns -1: when there
    /// is no AudioArg, when a load is already in flight, or when it starts a load now, in which
    /// case playback happens in the load callback.
    /// </summary>
    public float PlayMusic(int audioid, bool loop = false) {
		AudioArg audioArg = AudioTools.FromAudio(audioid, true);
		if(audioArg != null) {
			if(audioArg.clip != null) {
				AudioManager.PlayMusic(this.audio, audioArg.clip, audioArg.volume, loop);
				return audioArg.clip.length;
			} else if(!audioArg.loading) {
				// The loading flag stops concurrent calls from starting a second load of the same
				// path.
				audioArg.loading = true;
				assetLoader.LoadAudioClip(audioArg.path, delegate(AudioClip retClip) {
					// A destroyed Unity object compares equal to null, so a callback that arrives
					// after the level is gone does nothing.
					if(this == null) return;
					audioArg.loading = false;
                    AudioTools.AddSource(audioArg.path, retClip);
					audioArg.clip = retClip;
					AudioManager.PlayMusic(this.audio, audioArg.clip, audioArg.volume, loop);
				});
			}
		}
		return -1f;
    }

    #region Camera

    /// <summary>
    /// Turns the seeker off and the main camera on with its local rotation reset, then makes it the
    /// LOD camera.
    /// </summary>
    public void DisableSeeker() {
        this.seeker.SetActive(false);

        // Camera.main only finds an active camera, so the first found reference is cached. The
        // other camera methods rely on this cache once the main camera has been deactivated.
        if (this.mainCamera == null)
            this.mainCamera = Camera.main;

        if (this.mainCamera != null) {
            this.mainCamera.gameObject.SetActive(true);
            this.mainCamera.transform.localRotation = Quaternion.identity;
            Lod.LodCamera = this.mainCamera;
        }
    }

    /// <summary>
    /// Makes the seeker the only active view by deactivating every other camera this level knows
    /// about.
    /// </summary>
    public void EnableSeeker() {
        this.seeker.SetActive(true);

        if (this.mainCamera != null)
            this.mainCamera.gameObject.SetActive(false);

        if (this.tpsCamera != null)
            this.tpsCamera.gameObject.SetActive(false);

        if (this.freeCamera != null)
            this.freeCamera.gameObject.SetActive(false);

        if (this.fpObserver != null)
            this.fpObserver.SetActive(false);
    }

    public bool IsMainCameraOn
    {
        get
        {
            return mainCamera != null && mainCamera.gameObject.activeSelf;
        }
    }

    /// <summary>
    /// The main camera is cached before being deactivated, because Camera.main cannot find it once
    /// it is inactive. The TPS camera is left as it is.
    /// </summary>
    public void DisableCameraForTP() {
        if (this.mainCamera == null)
            this.mainCamera = Camera.main;
        this.seeker.SetActive(false);

        if (this.mainCamera != null)
            this.mainCamera.gameObject.SetActive(false);

        if (this.freeCamera != null)
            this.freeCamera.gameObject.SetActive(false);

        if (this.fpObserver != null)
            this.fpObserver.SetActive(false);
    }

    /// <summary>
    /// Reuses DisableSeeker to turn the main camera on, then detaches and hides the TPS camera so
    /// it stops following its old target.
    /// </summary>
    public void DisableCameraForFP() {
        DisableSeeker();

        if (tpsCamera != null) 
        {
            tpsCamera.target = null;
            tpsCamera.gameObject.SetActive(false);
        }

        if (this.freeCamera != null)
            this.freeCamera.gameObject.SetActive(false);

        if (this.fpObserver != null)
            this.fpObserver.SetActive(false);
    }
    

    /// <summary>
    /// Only does anything visible when Born has already created fpObserver. The other views are
    /// switched off either way.
    /// </summary>
    public void EnableFpObCamera(Warrior entity) {
        this.seeker.SetActive(false);

        if (this.mainCamera != null) {
            this.mainCamera.gameObject.SetActive(false);
        }

        if (this.tpsCamera != null)
            this.tpsCamera.gameObject.SetActive(false);

        if (this.freeCamera != null)
            this.freeCamera.gameObject.SetActive(false);

        if (this.fpObserver != null) {
            this.fpObserver.SetActive(true);
            // A hide-and-seek player with a seek prop gets an elastic camera at
            // HideSeek.CameraDis, pitched 5 degrees and yawed to 360 minus HideSeek.Rotation.
            // Everyone else gets a zero-distance camera at the observer's origin.
            if (DataPool.IsHideSeek && entity.seekProp != null)
            {
                ACameraElastic.Enable(this.fpObCamera.gameObject, HideSeek.CameraDis);
                this.fpObCamera.transform.localRotation = Quaternion.Euler(5, 360 - HideSeek.Rotation, 0);
            }
            else
            {
                this.fpObCamera.transform.localPosition = Vector3.zero;
                this.fpObCamera.transform.localRotation = Quaternion.identity;
                ACameraElastic.Enable(this.fpObCamera.gameObject, 0);
            }
            Lod.LodCamera = this.fpObCamera;
        }
    }

    public void EnableMainCamera() {
        if (this.tpsCamera != null)
            this.tpsCamera.gameObject.SetActive(false);

        if (this.freeCamera != null)
            this.freeCamera.gameObject.SetActive(false);

        if (this.fpObserver != null)
            this.fpObserver.SetActive(false);

        // The seeker is only turned off when a cached main camera exists to take over.
        if (this.mainCamera != null) {
            this.mainCamera.gameObject.SetActive(true);
            if (this.seeker != null)
                this.seeker.SetActive(false);
        }
    }

    /// <summary>
    /// Creates the TPS camera from the TPSCamera prototype on first use and reuses it later. Either
    /// way the camera is parented to target, its offset is reset to ConstOffset, and it is aimed at
    /// target.
    /// </summary>
    public void EnableTpsCamera(Transform target) {
        if (this.tpsCamera != null) {
            this.tpsCamera.target = target;
            this.tpsCamera.gameObject.SetActive(true);
        }
        else {
            GameObject camPrototype = ACache.GetPrototype("TPSCamera");
            this.tpsCamera = Spawner.Create(camPrototype).GetComponent<ACamera>();
            this.tpsCamera.target = target;
            this.tpsCamera.name = "TPSCamera";
        }
        // Entering third person ends first-person observation.
        Status.FP_Observe = false;
        Transform camTrans = this.tpsCamera.transform;
        camTrans.parent = target;
        camTrans.localRotation = Quaternion.identity;
        camTrans.localPosition = tpsCamera.offset = tpsCamera.ConstOffset;
        camTrans.LookAt(target);

        if (this.seeker != null)
            this.seeker.SetActive(false);

        if (this.freeCamera != null)
            this.freeCamera.gameObject.SetActive(false);

        if (this.fpObserver != null)
            this.fpObserver.SetActive(false);

        // Hides the main camera and registers the TPS camera as UIFollowTarget's extra camera.
        FixMainCamera(true, this.tpsCamera.camera);
    }

    /// <summary>
    /// enable=true creates the free camera on first use and moves it to the pose of the view it
    /// replaces. enable=false hides it and restores the main camera.
    /// </summary>
    public void EnableFreeCamera(bool enable) {
        if (this.freeCamera != null) {
            this.freeCamera.gameObject.SetActive(enable);
        }
        else if (enable) {
            GameObject camPrototype = ACache.GetPrototype("FreeCamera");
            this.freeCamera = Spawner.Create(camPrototype).GetComponent<AFreeCamera>();
            this.freeCamera.name = "FreeCamera";
        }

        if (enable) {
            Transform camTrans = this.freeCamera.transform;
            
            // The first active view is taken in this order: main, TPS, seeker, first-person
            // observer. That view is deactivated and its pose copied, so the free camera starts
            // where the player was looking.
            if (this.mainCamera != null && this.mainCamera.gameObject.activeSelf) {
                this.mainCamera.gameObject.SetActive(false);
                camTrans.position = this.mainCamera.transform.position;
                camTrans.rotation = this.mainCamera.transform.rotation;
            }
            else if (this.tpsCamera != null && this.tpsCamera.gameObject.activeSelf) {
                this.tpsCamera.gameObject.SetActive(false);
                camTrans.position = this.tpsCamera.transform.position;
                camTrans.rotation = this.tpsCamera.transform.rotation;
            }
            else if (this.seeker != null && this.seeker.activeSelf) {
                this.seeker.SetActive(false);
                camTrans.position = this.seeker.transform.position;
                camTrans.rotation = this.seeker.transform.rotation;
            }
            else if (this.fpObserver != null && this.fpObserver.activeSelf) {
                this.fpObserver.SetActive(false);
                camTrans.position = this.fpObCamera.transform.position;
                camTrans.rotation = this.fpObCamera.transform.rotation;
            }

            this.freeCamera.Invalidate();
        }

        // When disabling, the extra camera is cleared to null and the main camera is reactivated
        // with its local rotation reset.
        FixMainCamera(enable, enable ? this.freeCamera.camera : null);
    }

    /// <summary>
    /// Shared ending for the TPS and free camera switches. The main camera is active exactly when
    /// no other camera is enabled, and UIFollowTarget.ExtraCamera points at the camera in use.
    /// </summary>
    private void FixMainCamera(bool enable, Camera extra) {
        if (this.mainCamera == null)
            this.mainCamera = Camera.main;

        if (this.mainCamera != null) {
            this.mainCamera.gameObject.SetActive(!enable);
            if (!enable) this.mainCamera.transform.localRotation = Quaternion.identity;
        }

        UIFollowTarget.ExtraCamera = extra;
    }

    /// <summary>
    /// With false, turns off the AudioListener on every enabled camera other than Camera.main. With
    /// true, nothing changes. AttachRoleMark passes fpdeed here.
    /// </summary>
    private void EnableAudioListener(bool enable) {
        if (!enable) {
            Camera[] allCameras = FindObjectsOfType<Camera>();

            foreach (Camera camera in allCameras) {
                if (camera.enabled && camera != Camera.main) {
                    AudioListener audioListerner = camera.GetComponent<AudioListener>();
                    if (audioListerner != null) audioListerner.enabled = false;
                }
            }
        }
    }

    #endregion

    void OnDestroy() {
		RoomServer.Instance.RetrySuccess -= HideSeek.ClearMembers;

        Level.instance = null;
        // Clears the static UI camera link so UIFollowTarget does not keep a camera from this
        // level.
        this.mainCamera = null;
        UIFollowTarget.ExtraCamera = null;
        DisconnectManager.Detach();
        this.StopAllCoroutines();
    }

    void OnLevelWasLoaded(int level) {
        // Prototype lookups through ACache in the rest of the level depend on this load having
        // run.
        ACache.Load();

        // Fog is switched off only for the two scenes named here. Every other scene keeps its
        // RenderSettings.
        switch (Application.loadedLevelName) {
            case "S_penqueen":
            case "S_monkok_01":
                RenderSettings.fog = false;
                break;
        }

        EventManager.Dispatch(Events.LoadLevelSuccess, Application.loadedLevelName);
        client.AudioEffects.PreLoad();
        // Paired with DisconnectManager.Detach in OnDestroy.
        DisconnectManager.Attach();
    }

    /// <summary>
    /// acc scales the AudioArg's delay, so delay 0.5 with acc 2 waits one second. d3 is passed
    /// through to AudioManager.PlayAudio.
    /// </summary>
    public void PlayAudio(AudioArg audioArg, Vector3 position, float acc = 1, bool d3=true) {
        if(audioArg != null) {
			if (audioArg.clip != null) {
				if (audioArg.delay <= 0)
					AudioManager.PlayAudio(audioArg.clip, position, audioArg.volume, d3, false);
				else
					this.StartCoroutine(StartAudio(position, audioArg, acc, d3));
			}
			else {
				// A request that arrives while the clip is still loading is dropped. Only the
				// request that started the load plays when it finishes.
				if(audioArg.loading) return;
				audioArg.loading = true;
				assetLoader.LoadAudioClip(audioArg.path, delegate(AudioClip retClip) {
                    if (this == null) return;
					audioArg.loading = false;
					audioArg.clip = retClip;
                    AudioTools.AddSource(audioArg.path, retClip);
					if (audioArg.delay <= 0)
						AudioManager.PlayAudio(audioArg.clip, position, audioArg.volume, d3, false);
					else
						this.StartCoroutine(StartAudio(position, audioArg, acc, d3));
				});
			}
        }
    }
	
	IEnumerator StartAudio(Vector3 pos, AudioArg arg, float acc, bool d3) {
		if (arg.delay > 0)
			yield return new WaitForSeconds(arg.delay*acc);
        AudioManager.PlayAudio(arg.clip, pos, arg.volume, d3, false);
    }

    public void PlayAudio(int audioid, float delay) {
        this.StartCoroutine(DelayAudio(audioid, delay));
    }

    /// <summary>
    /// Records Status.Rounding before waiting and plays only if it is unchanged afterwards, so a
    /// round change during the delay cancels the sound.
    /// </summary>
    IEnumerator DelayAudio(int audioid, float delay) {
        bool round = Status.Rounding;
        yield return new WaitForSeconds(delay);
        if (round == Status.Rounding)
            AudioTools.PlayAudio(audioid, true);
    }

    public void GunDrop(int roleid, int dropid, int gunid, Vector3 pos, int timeout, bool inbattle = true) {
        com.syvanex.data.Item gunItem = GameData.instance.getItem(gunid);
        if (gunItem != null) {
            // Any negative roleid is stored as -1 in the DropInfo.
            DropInfo info = DropInfo.FromGun(dropid, gunid, roleid < 0 ? -1 : roleid, timeout);
            this.StartCoroutine(GunDrop(gunItem, info, pos, true));
        }
    }

    /// <summary>
    /// Waits for the gun prefab and texture, then spawns the pickup. It stops if the prefab is
    /// missing, or if inbattle is set and no round is running once loading is done.
    /// </summary>
    IEnumerator GunDrop(com.syvanex.data.Item gunItem, DropInfo info, Vector3 position, bool inbattle = true) {
        yield return StartCoroutine(assetLoader.LoadGunPrefab(gunItem.resource, gunItem.tex));

        GameObject box = AssetLoader.GetTpsGunPrefab(gunItem.resource);

        if (box == null) yield break;
        if (inbattle && !Status.Rounding) yield break;

        bool createIfNew;
        GameObject boxObj = Spawner.Create(box, out createIfNew);

        GunMaterialHolder holder = AssetLoader.GetTpsMaterialHolder(gunItem.resource, gunItem.tex);
        if (holder != null) holder.Apply(boxObj);

        AWeapon aWeapon = boxObj.GetComponent<AWeapon>();
        aWeapon.id = gunItem.id;
        // A new instance adds a reference to the prefab. A reused instance that carried another
        // texture (texId not -1) references the new texture and releases the old one, so counts
        // stay balanced before texId is overwritten.
        if (createIfNew) {
            AssetLoader.RefGunPrefab(gunItem.resource, gunItem.tex);
        } else if (gunItem.tex != aWeapon.texId && aWeapon.texId != -1) {
            AssetLoader.RefGunTex(gunItem.resource, gunItem.tex);
            this.AssetLoader.ReleaseGunTex(gunItem.resource, aWeapon.texId);
        }
        aWeapon.texId = gunItem.tex;

        boxObj.transform.localPosition = position;
        AItemPicker picker = boxObj.GetComponent<AItemPicker>();
        if (picker != null) {
            picker.SetParams(info);
            picker.enabled = true;
        }

        // The spawned object is registered under its drop id.
        ItemLogger.Add(info.dropid, boxObj);
    }

    /// <summary>
    /// Queues a spawn request. The coroutine is started only when the queue was empty, because a
    /// running Born coroutine keeps its current entry in the queue until it finishes with it, so at
    /// most one coroutine drains the queue.
    /// </summary>
    public void Born(int roleid, bool fps, PlayerData data, bool online, bool fpdeed = false) {
		if(disposed){
			return;
		}
		BornInfo bornInfo = new BornInfo{
			roleid = roleid,
			data = data,
			online = online,
			fps = fps,
			fpdeed = fpdeed,
		};

		bool firstly = bornInfos.Count == 0;
        bornInfos.AddLast(bornInfo);
        if (firstly) this.StartCoroutine(Born());
    }

	/// <summary>
	/// Handles queued spawns one at a time. An actor id with no Role goes down the prop/item path.
	/// Otherwise the role assets are loaded, the old player with that roleid is removed, and a
	/// Warrior is created. After every await the entry is checked again, because the player may
	/// have died or changed while loading.
	/// </summary>
	private IEnumerator Born(){
        // Counts how many spawned roles use each dead-body prefab, so matching instances can be
        // reserved once the queue is empty.
        Dictionary<Object, int> deadres = new Dictionary<Object, int>();

		while(bornInfos.Count > 0){
            BornInfo bornInfo = bornInfos.First.Value;

            Role role = CsRoleMgr.instance.GetRoleById(bornInfo.data.actorid);
            if (role == null) {
                // propid is copied before the load so a change to the shared PlayerData during the
                // load can be detected afterwards.
                int propid = bornInfo.data.propid;
                string source = "model/fpsrole/m01";
                if (bornInfo.fpdeed) {
                    source = "model/fpsrole/fpobserve";
                } else if (!bornInfo.fps) {
                    SeekProp item = GameData.instance.GetSeekProp(bornInfo.data.propid);
                    // A prop id with no SeekProp entry cannot be loaded, so the request is
                    // dropped.
                    if (item == null) {
                        this.bornInfos.RemoveFirst();
                        continue;
                    }
                    source = AssetLoader.FindingItem(item.res);
                }

                yield return this.AssetLoader.Load(source, false, true);

                if (disposed) {
                    bornInfos.Clear();
                    yield break;
                }

                // The spawn is skipped if the player is no longer alive, switched prop during the
                // load, or is an observer request that no longer matches the player being
                // observed.
                if (!client.DataPool.IsAlive(bornInfo.data.roleid) || propid != bornInfo.data.propid || (bornInfo.fpdeed && (!Status.FP_Observe || bornInfo.roleid != Status.ObservedId))) {
                    this.bornInfos.RemoveFirst();
                    continue;
                }

                GameObject itemRes = AssetLoader.getResource<GameObject>(source);
                bool createIfNew;
                GameObject itemObj = Spawner.Create(itemRes, out createIfNew);
                // The load reference is counted only when Spawner created a new object rather than
                // returning an existing one.
                if (createIfNew) AssetLoader.IncRef(source);
                if (bornInfo.fpdeed && this.fpObserver == null){
                    this.fpObserver = itemObj;
                    this.fpObCamera = this.fpObserver.GetComponentInChildren<Camera>();
                }
				Warrior itemWarrior = ClientManager.OnItemCreated(itemObj, bornInfo, bornInfo.data, bornInfo.online);
				AttachPropMark(itemWarrior, bornInfo);

                this.bornInfos.RemoveFirst();
                continue;
            }
            // Camp 4 roles are remembered in pveResources.
            if (role.camp == 4) pveResources.Add(role);

            yield return this.StartCoroutine(AssetLoader.LoadRole(bornInfo.fps, role));

            if (disposed) {
                bornInfos.Clear();
                yield break;
            }

            GameObject ressource;
            if (bornInfo.fpdeed) {
                if (res_fp_ob == null) {
                    yield return this.StartCoroutine(AssetLoader.LoadFPObserver());
                    res_fp_ob = AssetLoader.getResource<GameObject>("model/fpsrole/fpobserve");
                }
                ressource = res_fp_ob;
            }
            else {
                ressource = AssetLoader.getRoleResource(role, bornInfo.fps);
            }
            string deadSource = CsRoleMgr.DeadSource(role);
            GameObject deadobj = ACache.GetPrototype(deadSource);
            if (deadobj != null) {
                int count;
                if (deadres.TryGetValue(deadobj, out count)) {
                    deadres[deadobj] = ++count;
                }
                else {
                    deadres.Add(deadobj, 1);
                }
            }
            else {
                Debug.LogError("cann't find dead obj: " + deadSource);
            }

            // The same checks as the prop path, but against the actor id, since the player may
            // have switched roles during the load.
            if (!client.DataPool.IsAlive(bornInfo.data.roleid) || role.id != bornInfo.data.actorid || (bornInfo.fpdeed && (!Status.FP_Observe || bornInfo.roleid != Status.ObservedId))) {
                this.bornInfos.RemoveFirst();
                continue;
            }
            Warrior oldWarrior = ClientManager.GetPlayer(bornInfo.data.roleid);
            // An existing Warrior for this roleid is removed before the new one is created, so a
            // player is never registered twice.
            if (oldWarrior != null) ClientManager.Remove(bornInfo.data.roleid);

            bool createIfNewRole;
            GameObject obj = Spawner.Create(ressource, out createIfNewRole, true, true);
            // RefRole is only called for new third-person, non-observer instances.
            if (createIfNewRole && !bornInfo.fpdeed && !bornInfo.fps) {
                AssetLoader.RefRole(bornInfo.fps, role);
            }
            if (bornInfo.fpdeed && this.fpObserver == null) {
                this.fpObserver = obj;
                this.fpObCamera = this.fpObserver.GetComponentInChildren<Camera>();
            }

            Warrior warrior = obj.GetComponent<Warrior>();

            // An error while registering or marking the role is logged, and the code below still
            // removes the entry, so one bad spawn does not stall the queue.
            try {
                ClientManager.OnRoleCreated(obj, warrior, bornInfo, bornInfo.data, bornInfo.online);
                AttachRoleMark(obj, warrior, bornInfo);
            }
            catch (System.Exception e) {
                Debug.LogException(e);
            }

            this.bornInfos.RemoveFirst();
		}

        if (!this.disposed) {
            foreach (KeyValuePair<Object, int> deadentry in deadres) {
                // At most 3 dead bodies are reserved per prefab. Five spawned roles sharing one
                // dead prefab reserve 3.
                Spawner.Reserve(deadentry.Key, deadentry.Value > 3 ? 3 : deadentry.Value, true);
            }
        }
	}
    
    /// <summary>
    /// Observers see no friend marks. Otherwise a third-person prop player on HideSeek.HeroSide's
    /// side gets one.
    /// </summary>
    private void AttachPropMark(Warrior warrior, BornInfo bornInfo) {
        if (DataPool.IsObserver) {
            warrior.RemoveFriendMark();
        }
        else if (!bornInfo.fps && Util.IsSimilar(HideSeek.HeroSide, bornInfo.data.side)) {
            warrior.AttachFriendMark();
        }
        else {
            warrior.RemoveFriendMark();
        }
    }

    /// <summary>
    /// Only third-person spawns get marks and a birth effect. First-person spawns instead go
    /// through EnableAudioListener with their fpdeed flag.
    /// </summary>
    private void AttachRoleMark(GameObject roleObj, Warrior warrior, BornInfo bornInfo) {
        if (!bornInfo.fps) {
            warrior.Speed = Vector3.zero;

			if(DataPool.IsBiochemMode){
                bool isMatrix = bornInfo.data.IsMatrix;
				// Biochem mode: a matrix mark goes only on a matrix player who is also a zombie,
				// and friend marks only on non-matrix players on DataPool.HeroSide's side.
				if(isMatrix && bornInfo.data.IsZombie) {
					warrior.AttachMatrixMark();
				} else {
					warrior.RemoveMatrixMark();
				}
				if(!isMatrix && Util.IsSimilar(DataPool.HeroSide, bornInfo.data.side)){
					warrior.AttachFriendMark();
				} else {
					warrior.RemoveFriendMark();
				}
                if (bornInfo.data.IsHunter)
                {
                    this.AddHunterEffect(warrior.arsenal.BoneSpine2);
                }
                else
                {
                    RemoveHunterEffect(warrior.arsenal.BoneSpine2);
                }
			} else {
                ChallengeMonster mon = GameData.instance.GetChallengeMonster(bornInfo.data.monsterid);
                if (mon != null)
                {
                    // The stored monster scale is raised to at least 0.2 and written back to the
                    // shared entry. A scale of 0.1 becomes 0.2 here and in later lookups.
                    if (mon.actor_scale < 0.2f) mon.actor_scale = 0.2f;
                    warrior.trans.localScale = mon.actor_scale * Vector3.one;
                }

                // The local side defaults to OfflineData.UserSide. It is then replaced in turn by
                // HideSeek.HeroSide, by 4 in alone modes, or online by Status.heroSide. If
                // Status.heroSide is not set, it comes from the room's entry for this user: 1 in
                // PvE, the entry's side otherwise, or 4 when the user is not found.
                int heroSide = OfflineData.UserSide;

                int gameMode = DataPool.GameMode;
                if (Judger.IsHide(gameMode))
                {
                    heroSide = HideSeek.HeroSide;
                }
                else if (Judger.IsAlone(gameMode))
                {
                    heroSide = 4;
                }
                else if (Status.online)
                {
                    if (Status.heroSide > 0)
                    {
                        heroSide = Status.heroSide;
                    }
                    else
                    {
                        BattleSidePlayer battleSidePlayer = CurrentRoom.instance.getUserInfo(UserManager.GetUserId());
                        if (battleSidePlayer != null)
                            heroSide = Judger.IsPvE(gameMode) ? 1 : battleSidePlayer.playerInfo.side;
                        else
                            heroSide = 4;
                    }
                }

                if (Util.IsSimilar(heroSide, bornInfo.data.side))
                {
                    warrior.AttachFriendMark();
                    // Among friendly players, only the one whose roleid matches Status.BombPicker
                    // shows the C4 mark.
                    if (bornInfo.data.roleid == Status.BombPicker)
                        warrior.AttachC4Mark();
                    else
                        warrior.RemoveC4Mark();
                }
                else
                {
                    warrior.RemoveFriendMark();
                    warrior.RemoveC4Mark();
                    warrior.RemoveMatrixMark();
                }
			}
			AddCharBorn(roleObj.transform, bornInfo.data);
        }
        else {
            EnableAudioListener(bornInfo.fpdeed);
        }
    }

    /// <summary>
    /// Uses the cached dead-body prototype at once. Otherwise it loads the prefab in a coroutine
    /// first. Nothing happens for an unknown actor id.
    /// </summary>
    public void PlayDeadAnimation(PlayerData data, Vector3 pos, Quaternion quat, bool front, int killtype) {	//front方向,仅用于布娃娃
        Role role = CsRoleMgr.instance.GetRoleById(data.actorid);
        if (role != null) {
            string deadSource = CsRoleMgr.DeadSource(role);
            GameObject deadprefab = ACache.GetPrototype(deadSource);
            if (deadprefab != null) {
                this.LieDown(data, deadprefab, pos, quat, front, killtype);
            }
            else {
		        this.StartCoroutine(this.DeadAnimation(data, deadSource, pos, quat, front, killtype));
            }
        }
    }

	private void LieDown(PlayerData data, GameObject deadprefab, Vector3 pos, Quaternion quat, bool front, int killtype) {
        GameObject deadObj = Spawner.Create(deadprefab, true, false);
		Transform deadTrans = deadObj.transform;
		deadTrans.position = pos;
		deadTrans.rotation = quat;

        deadObj.SetActive(true);
		LieDown lieDown = deadObj.GetComponent<LieDown>();

		if(lieDown != null) {
			// front maps to the direction argument: true sends 0 and false sends 1.
			lieDown.Play(data.roleid, front ? 0 : 1, killtype, pos);
		}
	}
	
	/// <summary>
	/// If the prototype is still missing after the load, no body is shown.
	/// </summary>
	private IEnumerator DeadAnimation(PlayerData data, string source, Vector3 pos, Quaternion quat, bool front, int killtype){
        yield return assetLoader.Load(source, false, true);
        GameObject deadprefab = ACache.GetPrototype(source);
        if (deadprefab != null) {
            this.LieDown(data, deadprefab, pos, quat, front, killtype);
        }
	}

    public void AddHitEffect(int hitEfx, Vector3 position, Vector3 dir) {
        string hitParticle = string.Empty;
        // Codes not listed, such as 2, leave the name empty and show no effect.
        switch (hitEfx) {
            case 1:
                hitParticle = "BloodSplatEffect";
                break;
            case 0:
                hitParticle = "BloodSplatEffect_Small";
                break;
            case 3:
                hitParticle = "TPS_hithead";
                break;
            case 4:
                hitParticle = "P_HitMetal";
                break;
            case 5:
                hitParticle = "P_HitMetal_Big";
                break;
            case 6:
                hitParticle = "P_WormBlood";
                break;
        }

        if(!string.IsNullOrEmpty(hitParticle)) {
            GameObject prototype = ACache.GetPrototype(hitParticle);
            if (prototype == null) {
                // On the first use of an effect, the loaded prototype gets 5 reserved instances
                // before the first one is spawned.
                this.LoadDynamicAssets(hitParticle, delegate(BundleItem item) {
                    GameObject bloodPrototype = item.getResource<GameObject>();
                    Spawner.Reserve(bloodPrototype, 5, false, 5);

                    GameObject particleObj = Spawner.Create(bloodPrototype);
                    Transform particleTrans = particleObj.transform;
                    particleTrans.position = position;
                    // A zero direction uses the identity rotation, since LookRotation needs a
                    // non-zero vector.
                    particleTrans.rotation = dir.Equals(Vector3.zero) ? Quaternion.identity : Quaternion.LookRotation(dir);

                    ParticleEmitController particleCtrl = particleObj.GetComponent<ParticleEmitController>();
                    if(particleCtrl != null) particleCtrl.Emit();
                });
            }else{
                GameObject particleObj = Spawner.Create(prototype);
                Transform particleTrans = particleObj.transform;
                particleTrans.position = position;
                particleTrans.rotation = dir.Equals(Vector3.zero) ? Quaternion.identity : Quaternion.LookRotation(dir);

                ParticleEmitController particleCtrl = particleObj.GetComponent<ParticleEmitController>();
                if(particleCtrl != null) particleCtrl.Emit();
            }
        }
    }

	/// <summary>
	/// The shell starts at trans, raised by posY and pushed posZ along the main camera's forward,
	/// with the camera's rotation. posY 0.1 and posZ 0.3 start it 0.1 up and 0.3 ahead of trans.
	/// With visible false, it is triggered and then deactivated.
	/// </summary>
	public void AddAmmoShell(Transform trans, bool visible = true, float posY = 0, float posZ = 0, bool right = true) {
        Camera mainCamera = Camera.main;
        if (mainCamera != null && trans != null) {
            GameObject prototype = ACache.GetPrototype("AmmoShell");
            if (prototype == null) return;

            Transform camTrans = mainCamera.transform;
            Vector3 headPos = trans.position;

            GameObject effObj = Spawner.Create(prototype);
            AAmmoShell ammoShell = effObj.GetComponent<AAmmoShell>();
            Transform effTrans = ammoShell.transform;
            effTrans.position = headPos + posY * Vector3.up + posZ * camTrans.forward;
            effTrans.rotation = camTrans.rotation;

            ammoShell.Trigger(right);

            if (!visible) effObj.SetActive(false);
        }
    }

    /// <summary>
    /// No birth effect in dark mode, for observers, or on the player being observed. Zombies load a
    /// resurrection or born effect depending on joined. Everyone else uses the cached CharBorn1,
    /// and Spawn ignores it when missing.
    /// </summary>
    public void AddCharBorn(Transform trans, PlayerData info) {
		if (DataPool.IsDarkMode) return;

        if (DataPool.IsObserver) return;

        if (Status.ObservedId == info.roleid) return;

        if (info.IsZombie) {
            this.LoadDynamicAssets(info.joined ? "Zombie_Resurrection" : "Zombie_Born", delegate(BundleItem item) {
                this.Spawn(trans, item.getResource<GameObject>());
            });
        }else{
            GameObject prototype = ACache.GetPrototype("CharBorn1");
            this.Spawn(trans, prototype);
        }
    }

	public void AddLvlUpEffect(Transform trans, PlayerData info) {
		this.LoadDynamicAssets(info.IsZombie ? "Zombie_Upgrade" : "Human_Upgrade", delegate(BundleItem item) {
			this.Spawn(trans, item.getResource<GameObject>());
		});
	}

	/// <summary>
	/// delay is turned into an absolute start time before the asynchronous load. With delay 2 and a
	/// load taking 0.5 seconds, Spawn waits the remaining 1.5. A load longer than the delay spawns
	/// at once.
	/// </summary>
	public void AddCacheEffect(Vector3 position, Vector3 eulerAngles, string effectName, float delay = 0) {
		this.LoadDynamicAssets(effectName, delegate(BundleItem item) {
            this.Spawn(position, eulerAngles, item.getResource<GameObject>(), delay + Time.time);
        });
	}

    /// <summary>
    /// The instance is parented to parent with its local position, rotation and scale reset, so it
    /// follows parent.
    /// </summary>
    internal void Spawn(Transform parent, GameObject prototype) {
        if (prototype != null) {
            GameObject bornObj = Spawner.Create(prototype);
            Transform bornTrans = bornObj.transform;
            bornTrans.parent = parent;
            bornTrans.localPosition = Vector3.zero;
            bornTrans.localRotation = Quaternion.identity;
            bornTrans.localScale = Vector3.one;
        }
    }

    public void Spawn(Vector3 position, GameObject prototype) {
        if (prototype != null) {
            GameObject bornObj = Spawner.Create(prototype);
            Transform bornTrans = bornObj.transform;
            bornTrans.localPosition = position;
        }
    }

    public void Spawn(Vector3 position, Vector3 eulerAngles, GameObject prototype, float starttime) {
        if (prototype != null) {
			// starttime is an absolute Time.time value. A start time already reached spawns now,
			// and a later one is handed to DelaySpawn.
			float delay = starttime - Time.time;
			if(delay > 0){
                this.StartCoroutine(DelaySpawn(position, eulerAngles, prototype, delay));
			}else{
                GameObject bornObj = Spawner.Create(prototype);
                Transform bornTrans = bornObj.transform;
                bornTrans.localPosition = position;
                bornTrans.localEulerAngles = eulerAngles;
			}
        }
    }

	IEnumerator DelaySpawn(Vector3 position, Vector3 eulerAngles, GameObject prototype, float delay = 0){
		yield return new WaitForSeconds(delay);
		GameObject bornObj = Spawner.Create(prototype);
		Transform bornTrans = bornObj.transform;
		bornTrans.localPosition = position;
		bornTrans.localEulerAngles = eulerAngles;
	}

    public void AddBlindEffect(float duration, float intensity) {
        // The blind effect on BattlePanel starts 0.125 seconds after the call.
        this.StartCoroutine(BlindEffect(duration, intensity, 0.125f));
    }

    IEnumerator BlindEffect(float duration, float intensity, float delay) {
        yield return new WaitForSeconds(delay);

        BattlePanel.Instance.Blind(duration, intensity);        
    }

    public void AddExplosion(int blastid, Vector3 position)
    {
		Grenade grenade = GameData.instance.GetGrenade(blastid);
		if (grenade != null) {
			// The grenade's effect name is resolved through EffectConfigs. It is only shown if the
			// prototype is already cached, and it is created with Instantiate rather than Spawner.
			string efffect = EffectConfigs.Instance.GetFightEffect(grenade.blastEffect);
			GameObject effectPlay = ACache.GetPrototype(efffect);
			if (effectPlay != null) {
				Instantiate(effectPlay, position, Quaternion.identity);
			}
		}

        // Audio 101 is played at the blast position with d3 false.
        AudioArg explodeSoundArg = AudioTools.FromAudio(101,true);
        if (explodeSoundArg != null) 
            PlayAudio(explodeSoundArg, position, 1, false);
    }

    /// <summary>
    /// 添加缠绕特效
    /// </summary>
    /// <param name="trans"></param>
    public void AddHunterEffect(Transform trans)
    {
        #region 引用新技能特效
		// int.MaxValue is passed as the DelayDestroyer delay, and force replaces any existing
		// copy. RemoveHunterEffect finds the effect again by its child name.
		AddSkillEffect(trans, "Zombie_Hero", int.MaxValue, true);
        #endregion
    }

    public static void RemoveHunterEffect(Transform trans)
    {
        RemoveCacheObj(trans, "Zombie_Hero");
    }

	public void AddShield(Transform obj) {
        if (DataPool.IsDarkMode) return;
		// Not forced, so a shield already attached is reused. It sits 0.8 units above the object's
		// origin.
		Transform effTrans = AddCacheObj(obj, "HolyShield", false);
		if(effTrans != null) {
            effTrans.localPosition = Vector3.up*0.8f;
            effTrans.localRotation = Quaternion.identity;
		}
	}

	public void RemoveShield(Transform obj) {
        RemoveCacheObj(obj.transform, "HolyShield");
	}

    /// <summary>
    /// force replaces an existing child of the same name. The returned transform may be a
    /// placeholder still waiting for its asset, in which case the DelayDestroyer goes on the
    /// placeholder and its timer covers the effect loaded into it.
    /// </summary>
    public void AddSkillEffect(Transform objTrans, string effectName, float duration, bool force = true, float oy = 0) {
        if (objTrans == null || string.IsNullOrEmpty(effectName)) return;
        Transform effTrans = AddCacheObj(objTrans, effectName, force);
        if (effTrans != null)
        {
            effTrans.localPosition = new Vector3(0, oy);
            effTrans.localScale = Vector3.one;
            effTrans.localRotation = Quaternion.identity;
            DelayDestroyer destroyer = effTrans.GetComponent<DelayDestroyer>();
            if (destroyer == null) destroyer = effTrans.gameObject.AddComponent<DelayDestroyer>();
            destroyer.SetDelay(duration);
        }
    }

	public static void RemoveSkillEffect(Transform objTrans, string effectName) {
		if(!string.IsNullOrEmpty(effectName)){
            RemoveCacheObj(objTrans, effectName);
        }
	}

    /// <summary>
    /// Effects are found by a direct child named objName. Without force, an existing child is
    /// returned as is. Otherwise the old one is destroyed and a new one is created from the cache,
    /// or a placeholder of that name is parented at once and the asset is loaded into it later.
    /// </summary>
    private Transform AddCacheObj(Transform objTrans, string objName, bool force) {
        Transform child = objTrans.FindChild(objName);
		if(force || child == null){
			if(child != null) {
				// The old child is detached before being handed to Spawner.Destroy, so a name
				// lookup right after it no longer finds it.
				child.parent = null;
				Spawner.Destroy(child.gameObject, false);
			}

            GameObject prototype = ACache.GetPrototype(objName);
            if (prototype != null)
            {
                GameObject effObj = Spawner.Create(prototype);
                effObj.name = objName;

                Transform effTrans = effObj.transform;
                effTrans.parent = objTrans;

                return effTrans;
            }

            // Because the placeholder has the effect's name, RemoveCacheObj and a later
            // AddCacheObj find it before the asset arrives.
            GameObject fakeParent = new GameObject(objName);
            Transform fakeTrans = fakeParent.transform;
            fakeTrans.parent = objTrans;

            this.LoadDynamicAssets(objName, delegate(BundleItem item) {
                                    // A placeholder destroyed before the load finishes compares
                                    // equal to null, so the effect is then not created.
                                    if (fakeTrans != null) {
                                        GameObject effObj = Spawner.Create(item.getResource<GameObject>());
                                        effObj.name = objName;

                                        Transform effTrans = effObj.transform;
                                        effTrans.parent = fakeTrans;
                                        effTrans.localPosition = Vector3.zero;
                                        effTrans.localRotation = Quaternion.identity;
                                        effTrans.localScale = Vector3.one;

                                        // The placeholder takes the effect's layer.
                                        fakeParent.layer = effObj.layer;
                                    }
                                 });
            return fakeTrans;
		}else
			return child;
    }

	/// <summary>
	/// Detaches the named child before destroying it, for the same lookup reason as in AddCacheObj.
	/// A null object or a missing child does nothing.
	/// </summary>
	private static void RemoveCacheObj(Transform obj, string objName)
    {
        if (obj != null){
			Transform child = obj.FindChild(objName);
			if(child != null) {
				child.parent = null;
				Spawner.Destroy(child.gameObject, false);
			}
        }
    }

    public void DelayReward(int delay = 3) {
        this.StartCoroutine(DelayRewarding(delay));
    }

    IEnumerator DelayRewarding(int delay) {
        // ThreadSyncher is paused for the whole wait, until ClientManager is destroyed and the
        // battle is left.
        ThreadSyncher.Pause = true;
        yield return new WaitForSeconds(delay);
        
        ClientManager.Destroy();
        BattleManager.Quit(false);
    }

    /// <summary>
    /// 向地球扔雷
    /// </summary>
    public void AddExplosive() {
        this.StartCoroutine(LoadExplosive());
    }

    IEnumerator LoadExplosive() {
        // The C4 prefab is loaded with texture 0 and counted only when a new instance is made. Its
        // collider is made a trigger before the object is handed to ClientManager.
        yield return StartCoroutine(assetLoader.LoadGunPrefab("C4", 0));
        GameObject box = AssetLoader.GetTpsGunPrefab("C4");
        bool createIfNew;
        GameObject boxObj = Spawner.Create(box, out createIfNew, false, false);
        if (createIfNew) AssetLoader.RefGunPrefab("C4", 0);
        GunMaterialHolder holder = AssetLoader.GetTpsMaterialHolder("C4", 0);
        if (holder != null) holder.Apply(boxObj);
        AItemPicker picker = boxObj.GetComponent<AItemPicker>();
        picker.enabled = true;
        boxObj.collider.isTrigger = true;

        ClientManager.OnExplosiveCreated(boxObj);
    }
	
	/// <summary>
	/// 向地球扔道具
	/// </summary>
	public void AddDropItem(string itemName, Vector3 position, DropInfo info) {
        this.LoadDynamicAssets(itemName, delegate(BundleItem item) {
            GameObject itemRes = item.getResource<GameObject>();
            if (itemRes != null) {
                GameObject itemObj = Spawner.Create(itemRes);
                Transform itemTrans = itemObj.transform;
                itemTrans.position = position;
                // Each dropped item gets a random rotation around Y.
                itemTrans.rotation = Util.RandomQuaternionInY();
                ClientManager.OnDropItemCreated(itemObj, info);
            }
        });
	}
	
	public IEnumerator SendTickTask(int bornIdx) {
		// Sends a CsTick with bornIdx every second while this component stays enabled.
		while(enabled){
			yield return new WaitForSeconds(1);
			RoomServer.Instance.Send(new CsTick(bornIdx));
		}
	}
	
	public void TryStartSendTick(int bornIdx){
		// StopCoroutine with a name only stops coroutines started with that name, which is why
		// StartCoroutine below also uses the string form. A second call therefore replaces the
		// running tick loop instead of adding another.
		StopCoroutine("SendTickTask");
		StartCoroutine("SendTickTask", bornIdx);
	}
	
	public void LoadDynamicAssets(string resname, System.Action<BundleItem> handler) {
		// Every dynamic asset is loaded from under the dynamic/ prefix.
		assetLoader.Load("dynamic/" + resname, handler);
	}
}
