/*
 * A pre-battle window that lets the player page through equipment sets, two to a carousel page,
 * and pick an actor while a countdown runs. Render starts the countdown, sizes both carousels,
 * chooses the actor list from the game mode and side, and restores the remembered role index.
 * Activating a carousel position starts RenderEquipTab or LoadActor; each sets its own rendered
 * flag, and IsRendering is cleared only once both flags are set. Equipment picks, actor changes
 * and the enter button are passed on through the static GameUIFacade callbacks.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;
using com.syvanex.equip;
using CampRelation = client.CampRelation;

public class BattleEquip : Window {

	/// <summary>
	/// Slot whose highlight is on; a click on the same slot is ignored, so OnDisable clears it to
	/// let the next render pick again.
	/// </summary>
	private BattleEquipItemSlot curItemSlot;

	public DynamicListCarousel equipCarousel;

    public DynamicListCarousel roleCarousel;
    /// <summary>
    /// Actor ids in role-carousel order; a carousel position indexes straight into this list.
    /// </summary>
    private BetterList<int> availActors = new BetterList<int>();
    /// <summary>
    /// Committed actor index; -1 means none yet, which makes Render look up the side's default
    /// actor.
    /// </summary>
    private int roleIndex = -1;
    /// <summary>
    /// Follows the role carousel as it moves and is copied into roleIndex only when the player
    /// presses enter.
    /// </summary>
    private int tmpRoleIndex = -1;

    public Countdown countDown;

    public UIButton enterButton;

    /// <summary>
    /// Current equipment page; selectEquip is the slot on that page (0 or 1) to reselect after the
    /// page renders.
    /// </summary>
    private int equipTab;
    private int selectEquip;

    /// <summary>
    /// Set by RenderEquipTab and LoadActor; whichever sees the other flag already set clears
    /// IsRendering.
    /// </summary>
    private bool equipRendered;
    private bool roleRendered;

    public override void Awake () {
		base.Awake();

        UIEventListener.Get(enterButton.gameObject).onClick += OnEnterGame;
        
        equipCarousel.onActivePosition += onEquipTabChanged;
        equipCarousel.onPreActivate += onPreActivateEquip;

        roleCarousel.onActivePosition += onRoleTabChanged;
    }

	// Use this for initialization
	void Start () {

		// Hooks a click handler onto every slot of every equipment page so any slot can be picked.
		foreach (GameObject item in equipCarousel.items)
		{
			BattleEquipCarouselItem eci = item.GetComponent<BattleEquipCarouselItem>();
			
			foreach (BattleEquipItemSlot itemSlot in eci.itemSlot)
			{
				UIEventListener.Get(itemSlot.gameObject).onClick += onEquipPick;
			}
		}
	}

	public override void OnDestroy () {
		base.OnDestroy();
	}

    void onEquipTabChanged(GameObject previous, GameObject selectedItem, int position)
    {
		// The slot choice is reset only when the page really changes, so re-activating the same
		// page keeps the chosen slot.
		if (equipTab != position)
        {
            selectEquip = 0;
            equipTab = position;
        }

        StartCoroutine(RenderEquipTab(selectedItem, position));
    }

    IEnumerator RenderEquipTab(GameObject selectedItem, int position)
    {
        BattleEquipCarouselItem item = selectedItem.GetComponent<BattleEquipCarouselItem>();
        // A page with no slots counts as rendered at once, without picking anything.
        if (item.itemSlot.Length == 0)
        {
            equipRendered = true;
            if (roleRendered)
            {
                IsRendering = false;
            }
            yield break;
        }

        yield return StartCoroutine(item.Render(position));

        // Falls back to the first slot if the remembered slot index is past this page's slot
        // array.
        if (item.itemSlot.Length <= selectEquip)
        {
            selectEquip = 0;
        }

        // Reapplies the pick so the highlight and onPickEquip match the freshly rendered page.
        onEquipPick(item.itemSlot[selectEquip].gameObject);

        equipRendered = true;
        if (roleRendered)
        {
            IsRendering = false;
        }
    }

    /// <summary>
    /// Runs before a page shows and gives its slots set indices tab*2 and tab*2+1. With EquipCount
    /// 5 and tab 2, slot 0 gets 4, and since 5 &gt; 5 fails, slot 1 is neither given an index nor
    /// activated.
    /// </summary>
    void onPreActivateEquip(GameObject selectedItem, int tab)
    {
        BattleEquipCarouselItem item = selectedItem.GetComponent<BattleEquipCarouselItem>();

        item.itemSlot[0].tab = tab * 2;
        
        if (EquipManager.EquipCount > tab * 2 + 1)
        {
            item.itemSlot[1].tab = tab * 2 + 1;

            item.itemSlot[1].gameObject.SetActive(true);
        }
    }

    void onRoleTabChanged(GameObject previous, GameObject selectedItem, int position)
    {
        // Clears the texture on the page being left, then loads the full-body image for the actor
        // now shown.
        UITexture icon = selectedItem.GetComponent<UITexture>();
        if (previous != null)
        {
            UITexture preicon = previous.GetComponent<UITexture>();
            preicon.mainTexture = null;
        }
        
        tmpRoleIndex = position;
        StartCoroutine(LoadActor(icon, availActors[position]));
    }

	public void onEquipPick(GameObject sender)
	{
		BattleEquipItemSlot itemSlot = sender.GetComponent<BattleEquipItemSlot>();
		if (curItemSlot == itemSlot)
		{
			return;
		}
        // A slot without an assigned set (tab -1, as OnDisable leaves it) shows a notice instead
        // of being picked.
        if (itemSlot.tab < 0)
        {
            Callboard.Show(Callboards.Common_None);
            return;
        }

		if (curItemSlot != null)
		{
			curItemSlot.ActiveHighlight(false);
		}
		curItemSlot = itemSlot;
        // Records which half of the page was picked: set 5 gives 5 % 2 = 1, the second slot.
        selectEquip = itemSlot.tab % 2;
		curItemSlot.ActiveHighlight(true);

        if (GameUIFacade.onPickEquip != null)
        {
            GameUIFacade.onPickEquip(itemSlot.tab);
        }
	}
    void onCountDownPrepare(GameEvent evt)
    {
        // Restarts the countdown with the duration carried by the event's client.CountDown data.
        countDown.StopJob();

        countDown.time = ((client.CountDown)evt.data).duration;
        countDown.StartJob();
    }

    void OnEnterGame(GameObject go)
    {
        // The choice is committed only when an enter handler exists, so without one the role index
        // stays as it was.
        if (GameUIFacade.onEnter != null)
        {
            roleIndex = tmpRoleIndex;
            GameUIFacade.onEnter();
        }
    }

    public override IEnumerator Render()
    {
        IsRendering = true;

        // The job is stopped before the time is changed, so the countdown restarts from the new
        // remaining time.
        countDown.StopJob();

        countDown.time = Status.PrepareRemainTime;
        countDown.StartJob();

        // Two sets per page, rounded up: 5 sets give (5 + 1) / 2 = 3 pages.
        equipCarousel.SetItemCount((EquipManager.EquipCount + 1) / 2);
        equipCarousel.SetActivePosition(equipTab, true);
        

        int mode = client.DataPool.GameMode;
        int side = client.DataPool.HeroSide;
        // Single mode uses the neutral actor list; in slaughter mode the ally side uses the
        // neutral list and any other side uses the role manager's slaughter ids; every other mode
        // uses the list for the player's side.
        if (Judger.IsSingle(mode))
        {
            availActors = EquipManager.getAvailActor(CampRelation.Neutrality);
        }
        else if (Judger.IsSlaughter(mode))
        {
            if (side == client.CampRelation.Ally)
            {
                availActors = EquipManager.getAvailActor(CampRelation.Neutrality);
            }
            else
            {
                availActors = CsRoleMgr.instance.slaughterIds;
            }
        }
        else
        {
            availActors = EquipManager.getAvailActor(side);
        }

        // On first render the index is taken from the position of the side's current actor; if
        // that actor is not in the list the index stays -1.
        if (roleIndex == -1)
        {
            int actorid = EquipManager.GetActorid(side);

            for (int i = 0; i < availActors.size; ++i)
            {
                if (availActors[i] == actorid)
                {
                    roleIndex = i;

                    break;
                }
            }
        }

        // The clamp turns -1 into 0 and pulls an index back in range if the list has shrunk since
        // the last render.
        tmpRoleIndex = roleIndex = Mathf.Clamp(roleIndex, 0, availActors.size - 1);
        roleCarousel.SetItemCount(availActors.size);
        roleCarousel.SetActivePosition(roleIndex, true);
        yield break;
    }

    IEnumerator LoadActor(UITexture icon, int actorid)
    {
        // Listeners hear about the actor change before its image loads.
        if (GameUIFacade.onActor != null)
        {
            GameUIFacade.onActor(actorid);
        }

        Role role = CsRoleMgr.instance.GetRoleById(actorid);
        string path = CsRoleMgr.instance.GetFullBodyPath(role);
        // An actor without a full-body path still counts as rendered, so the window can leave its
        // rendering state.
        if (path == null)
        {
            roleRendered = true;
            if (equipRendered)
            {
                IsRendering = false;
            }
            yield break;
        }

        AssetLoader loader = WindowMgr.current.loader;

        // The coroutine waits here until the loader has finished with the path, and only then
        // reads the texture.
        yield return loader.Load(path, true, true);

        Texture2D texture = AssetLoader.getResource<Texture2D>(path);

        icon.mainTexture = texture;
        // The image's horizontal position comes from the role's own offsetX, shifted by a fixed
        // amount.
        icon.transform.localPosition = new Vector3(role.offsetX - 36, 0f, 0f);
        icon.uvRect = new Rect(0f, 0f, 1f, 1f);

        roleRendered = true;
        if (equipRendered)
        {
            IsRendering = false;
        }
    }

	public override void OnDisable() {
		base.OnDisable();
		// Removing the highlight and forgetting the slot lets the next render pick a slot again.
		if (curItemSlot != null)
		{
			curItemSlot.ActiveHighlight(false);
			curItemSlot = null;
		}
	}
}
