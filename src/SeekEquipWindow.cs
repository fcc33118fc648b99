/*
 * Pre-round seek equipment window with a countdown, the weapon carousel and a role carousel of
 * available actors. Scrolling through roles only updates tmpRoleIndex and announces the actor.
 * Pressing enter stores it in roleIndex, and the next Render starts from that role. Opening the
 * window resets the weapon selection to the first group.
 */
using System.Collections;
using client.data;
using com.syvanex.data;
using UnityEngine;

public class SeekEquipWindow : Window
{
    public SeekEquipCarousel equipCarousel;
    public DynamicListCarousel roleCarousel;
    public Countdown countDown;
    public UIButton enterButton;
    private BetterList<int> availActors;
    /// <summary>
    /// -1 means no role is chosen yet; Render then looks up the current actor.
    /// </summary>
    private int roleIndex = -1;
    private int tmpRoleIndex = -1;

    public static void Show()
    {
        WindowMgr.LoadWindow("SeekEquipWindow");
    }

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(enterButton.gameObject).onClick += OnEnterGame;
        roleCarousel.onActivePosition += onRoleTabChanged;
    }

    public void OnEnable()
    {
        // Resets the shared selection and announces it each time the window opens.
        GameUIFacade.onSeekEquip(SeekEquipItem.Selected = GameData.instance.SeekFirstWeaponGroup);
    }

    public override void OnDisable()
    {
        base.OnDisable();

        if(SeekEquipItem.Hightlight != null) {
            SeekEquipItem.Hightlight.SetActive(false);
        }
    }

    void OnEnterGame(GameObject go)
    {
        if(GameUIFacade.onEnter != null) {
            // The scrolled role is stored only when onEnter is set.
            roleIndex = tmpRoleIndex;
            GameUIFacade.onEnter();
        }
    }
    
    void onRoleTabChanged(GameObject previous, GameObject selectedItem, int position)
    {
        UITexture icon = selectedItem.GetComponent<UITexture>();
        if (previous != null) {
            UITexture prev = previous.GetComponent<UITexture>();
            // Frees the previous role's texture so that only the visible role holds one.
            prev.mainTexture = null;
        }
        tmpRoleIndex = position;
        StartCoroutine(LoadActor(icon, availActors[position]));
    }
    
    IEnumerator LoadActor(UITexture icon, int actorid)
    {
        GameUIFacade.onActor(actorid);

        Role role = CsRoleMgr.instance.GetRoleById(actorid);

        string path = CsRoleMgr.instance.GetFullBodyPath(role);

        if (path == null) {
            yield break;
        }
        
        AssetLoader assetLoader = WindowMgr.current.loader;
        yield return assetLoader.Load(path, true, true);

        Texture2D texture = AssetLoader.getResource<Texture2D>(path);
        icon.mainTexture = texture;
        // Shifts the full-body image by the role's offsetX minus 36 and shows the whole texture.
        icon.transform.localPosition = new Vector3(role.offsetX - 36, 0, 0);
        icon.uvRect = new Rect(0, 0, 1, 1);
    }

    public override IEnumerator Render()
    {
        IsRendering = true;
        countDown.StopJob();
        countDown.time = Status.PrepareRemainTime;
        countDown.StartJob();

        StartCoroutine(equipCarousel.Render());

        if (availActors == null) {
            // The list of available actors is fetched once and reused by later renders.
            availActors = EquipManager.getAvailActor(4);
        }

        // If the current actor is not in the list, roleIndex stays -1 and goes to
        // SetActivePosition unchanged.
        if (roleIndex == -1) {
            int actorid = EquipManager.GetActorid(1);
            for (int i = 0; i < availActors.size; i++) {
                if (availActors[i] == actorid) {
                    roleIndex = i;
                    break;
                }
            }
        }

        tmpRoleIndex = roleIndex;
        roleCarousel.SetItemCount(availActors.size);
        roleCarousel.SetActivePosition(roleIndex, true);
        yield break;
    }
}
