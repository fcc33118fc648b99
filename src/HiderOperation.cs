/*
 * Drives the hider's in-round HUD: a health readout with a low-health glitter, a row of cheer
 * icons, and buttons for jump, taunt, camera toggle and lock. While enabled it subscribes to
 * HideSeek praise and lock changes, Status rounding changes and the two battle HP events, and
 * OnDisable removes each of these. A praise received by the owner starts a PraiseFly animation,
 * and its Complete callback (OnFlyComplete) repaints the icons when the fly ends. After each taunt
 * the button stays disabled for GapTaunt seconds, and a delayed OnRoundingChanged re-enables it
 * only if a round is still running.
 */
using System.Collections;
using System.Globalization;
using UnityEngine;
using client;
using client.data;
using com.syvanex.data;
using com.syvanex.gclient;

public class HiderOperation : MonoBehaviour
{
    /// <summary>
    /// Praises count in groups of four: each full group of GoldPerNum shows as gold icons and the
    /// remainder as silver.
    /// </summary>
    public const int GoldPerNum = 4;

    /// <summary>
    /// Seconds of cooldown between two taunts.
    /// </summary>
    private const float GapTaunt = 20;

    public static HiderOperation Instance { get; private set; }

    public UITexture head;
    public UILabel hp;
    public UISlider hpslider;
    public GlitterControl glitter;
    public UIImageButton btnCamera;
    public UIImageButton btnLocked;
    public UISprite[] praises;
    public GameObject jump;
    public UIButton laugh;
    public PraiseFly praisefly;
    /// <summary>
    /// Starts at float.MinValue so the first taunt is always allowed.
    /// </summary>
    private float tauntTime = float.MinValue;

    protected void Awake()
    {
        Instance = this;

        UIEventListener.Get(jump).onClick += OnJump;
        UIEventListener.Get(laugh.gameObject).onClick += OnLaugh;
        UIEventListener.Get(btnCamera.gameObject).onClick += OnCamera;
        UIEventListener.Get(btnLocked.gameObject).onClick += OnLocked;

        glitter.gap = 0.3f;
        praisefly.Complete = OnFlyComplete;
    }

    protected void OnDestroy()
    {
        Instance = null;
    }

    protected void OnEnable()
    {
        InitPraises();
        HideSeek.PraiseChanged += OnPraiseChanged;
        // Refreshes HP at once with a default event so the bar is correct before any battle event
        // arrives.
        OnUpdateHP(IndexedString.Default);
        EventManager.AddListener(BattleEvent.Data_User_All, OnUpdateHP);
        EventManager.AddListener(BattleEvent.Data_User_HpAc, OnUpdateHP);
        OnLockedChanged();
        HideSeek.LockedChanged += OnLockedChanged;
        // Sets the taunt button from the rounding state after 0.1 s instead of in this frame.
        Invoke("OnRoundingChanged", 0.1f);
        Status.RoundingChanged += OnRoundingChanged;

        StartCoroutine(LoadPropHead());
    }

    protected void OnDisable()
    {
        head.mainTexture = null;
        HideSeek.PraiseChanged -= OnPraiseChanged;
        HideSeek.LockedChanged -= OnLockedChanged;
        Status.RoundingChanged -= OnRoundingChanged;
        EventManager.RemoveListener(BattleEvent.Data_User_All, OnUpdateHP);
        EventManager.RemoveListener(BattleEvent.Data_User_HpAc, OnUpdateHP);
    }

    public void Show(bool visible)
    {
        gameObject.SetActive(visible);
    }

    void OnJump(GameObject go)
    {
        GameUIFacade.onJump.Invoke();
    }

    void OnLaugh(GameObject go)
    {
        // Taunts only during a round and once the cooldown has passed; realtimeSinceStartup is not
        // affected by Time.timeScale.
        if (Status.Rounding && tauntTime < Time.realtimeSinceStartup) {
            RoomServer.Instance.Send(new CsTaunt(UserManager.GetUserId()));
            tauntTime = Time.realtimeSinceStartup + GapTaunt;
            laugh.isEnabled = false;
            // Re-evaluates the button once the cooldown ends; if the round ended meanwhile, the
            // button stays disabled.
            Invoke("OnRoundingChanged", GapTaunt);
        }
    }

    void OnCamera(GameObject go)
    {
        // Switches between the main and the free camera; the button's pressed state shows whether
        // the free camera is on.
        if (Level.Instance.IsMainCameraOn) {
            btnCamera.isPressed = true;
            Level.Instance.EnableFreeCamera(true);
        } else {
            btnCamera.isPressed = false;
            Level.Instance.EnableMainCamera();
        }
    }
    
    void OnLocked(GameObject go)
    {
        HideSeek.Locked = !HideSeek.Locked;
    }

    void OnPraiseChanged(int doerid, int roleid)
    {
        if (UserManager.isOwner(roleid)) {
            int count = HideSeek.GetPraise(roleid);
            PlayerData player = DataPool.GetPlayerData(doerid);
            if (player != null) {
                Callboard.Show(748, player.name);
            }
            // The gold flag is true when the new total is a multiple of four, e.g. the 8th praise
            // flies a gold icon and the 9th a silver one.
            praisefly.Fly(count, count%GoldPerNum==0); 
        }
    }

    void InitPraises()
    {
        int praise = HideSeek.GetPraise(UserManager.GetUserId());
        // Gold slots are the largest multiple of four not above the praise count, capped by the
        // slot count: e.g. 7 praises with 10 slots give 4 gold, 3 silver and 3 dimmed.
        int gold = Mathf.Clamp(praise / GoldPerNum * GoldPerNum, 0, praises.Length);
        int count = 0;
        for (; count < gold; count++) {
            praises[count].spriteName = "Icon_GoldCheer";
            praises[count].color = Color.white;
        }
        for (; count < praise && count < praises.Length; count++) {
            praises[count].spriteName = "Icon_SilverCheer";
            praises[count].color = Color.white;
        }
        // Remaining slots show silver tinted Colors.Deep as empty placeholders.
        for (; count < praises.Length; count++) {
            praises[count].spriteName = "Icon_SilverCheer";
            praises[count].color = Colors.Deep;
        }
    }

    /// <summary>
    /// Unlike InitPraises, this repaints only the slots up to praiseCount; slots beyond it keep
    /// their previous look.
    /// </summary>
    void OnFlyComplete(int praiseCount, bool isGold)
    {
        int stage = Mathf.Min(praiseCount, praises.Length);
        // e.g. praiseCount 6 with 5 slots: stage 5 and gold 4, so one silver slot.
        int gold = Mathf.Clamp(praiseCount / GoldPerNum * GoldPerNum, 0, stage);
        int count = 0;
        for (; count < gold; count++) {
            praises[count].spriteName = "Icon_GoldCheer";
            praises[count].color = Color.white;
        }
        for (; count < stage; count++) {
            praises[count].spriteName = "Icon_SilverCheer";
            praises[count].color = Color.white;
        }
    }

    void OnLockedChanged()
    {
        // Locked hides the jump button and shows the camera button; every change also resets the
        // camera button's pressed state.
        jump.SetActive(!HideSeek.Locked);
        btnCamera.gameObject.SetActive(HideSeek.Locked);
        btnLocked.isPressed = HideSeek.Locked;
        btnCamera.isPressed = false;
    }

    void OnRoundingChanged()
    {
        laugh.isEnabled = Status.Rounding;
    }

    void OnUpdateHP(GameEvent e)
    {
        PlayerData player = DataPool.HeroData;
        if (player != null) {
            hp.text = Mathf.CeilToInt(player.hp).ToString(CultureInfo.InvariantCulture);
            // A zero or negative hpmax gives an empty bar instead of a division by zero.
            hpslider.sliderValue = player.hpmax <= 0 ? 0 : (player.hp / player.hpmax);
            // Starts the glitter when HpRate drops below 0.2.
            if (player.HpRate < 0.2f) {
                glitter.Begin();
            }
        }
    }

    IEnumerator LoadPropHead()
    {
        // Waits one frame before it reads the hero data.
        yield return 0;
        PlayerData data = DataPool.HeroData;
        if (data != null) {
            AssetLoader loader = WindowMgr.current.loader;
            if (loader != null) {
                string path = GameData.instance.GetSeekPropPath(data.propid);
                // Loads the prop texture and shows it as the head; OnDisable clears it again.
                yield return loader.Load(path, true, true);
                head.mainTexture = AssetLoader.getResource<Texture2D>(path);
            }
        }
    }
}
