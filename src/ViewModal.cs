/*
 * Runs the player view modal: a profile panel, a carousel of equipment loadouts and a carousel of
 * camp appearance items. Awake registers the static Instance, which OnDestroy clears. Opening goes
 * through FadeIn: if the panel is hidden, it shows the dimmer, turns the panel on and starts the
 * tween. When the tween finishes, TriggerIn resets selectEquip to 0 and starts Render. Render
 * waits a frame, then draws the tier background and attributes, then the equip carousel and then
 * the subjoin carousel, in that order. Closing through FadeOut hides the dimmer and all modals
 * before tweening out, and TriggerOut turns the panel off. Hide closes at once, without a tween.
 */
using System.Collections;
using UnityEngine;

public class ViewModal : TweenAnimation
{
    public RoleAttributes attributes;
    public RoleEquipGroup equipGroup;

    public ViewEquipCarousel carousel;
    public ViewSubjoinCarousel subjoinCarousel;

    public GameObject panel;
    public GameObject close;
    public GameObject addFriend;

    private TierBG _bg;
    public TierBG bg
    {
        get
        {
            // On first use, a TierBG is added to the Panel/TitleBG child, set to the Big type and
            // given that child's UITexture.
            if (_bg == null)
            {
                Transform t = transform.FindChild("Panel/TitleBG");
                _bg = t.gameObject.AddComponent<TierBG>();
                _bg.type = TierBG.Type.Big;
                _bg.texture = t.GetComponent<UITexture>();
            }
            return _bg;
        }
    }

    public static ViewModal Instance
    {
        get;
        private set;
    }

	public static void HideForce()
	{
		if(Instance != null)
		{
			Instance.Hide();
		}
	}

    [HideInInspector]
    public int selectEquip;

    public ViewSubjoinGroup[] groups;

    private AssetLoader loader;

    public AssetLoader Loader
    {
        get
        {
            // The loader is shared by every part of the modal. An existing AssetLoader on this
            // object is reused, and one is added only if there is none.
            if (loader == null)
            {
                loader = gameObject.GetComponent<AssetLoader>();
                if (loader == null)
                    loader = gameObject.AddComponent<AssetLoader>();
            }
            return loader;
        }
    }

    public void Awake()
    {
        Instance = this;
        panel.SetActive(false);
        UIEventListener.Get(close).onClick += OnClose;
        UIEventListener.Get(addFriend).onClick += OnAddFriend;
    }

    public void OnDestroy()
    {
        Instance = null;
    }

    public override void Hide()
    {
        // Coroutines are stopped and the dimmer hidden only if the panel was open. The panel is
        // switched off either way.
        if (panel.activeSelf)
        {
            StopAllCoroutines();
            ModalDimmer dimmer = ModalDimmer.instance;
            if (dimmer != null)
                dimmer.Hide();
        }
        panel.SetActive(false);
    }

    protected override void FadeIn()
    {
        // Opening an already open panel does nothing, so the tween and dimmer are not started
        // twice.
        if (!panel.activeSelf)
        {
            StopAllCoroutines();
            ModalDimmer dimmer = ModalDimmer.instance;
            if (dimmer != null)
                dimmer.Show(false, true, true);
            panel.SetActive(true);
            base.FadeIn();
        }
    }

    protected override void FadeOut()
    {
        StopAllCoroutines();
        if (panel.activeSelf)
        {
            ModalDimmer dimmer = ModalDimmer.instance;
            if (dimmer != null)
                dimmer.Hide();
            ModalMgr.HideAll();
            base.FadeOut();
        }
    }

    protected override void TriggerIn(UITweener tweener)
    {
        base.TriggerIn(tweener);
        if (panel.activeSelf)
        {
            // Each opening starts on the first loadout, and Render reads it through the carousels.
            selectEquip = 0;

            StartCoroutine(Render());
        }
    }

    protected override void TriggerOut(UITweener tweener)
    {
        base.TriggerOut(tweener);
        panel.SetActive(false);
    }

    private void OnClose(GameObject go)
    {
        FadeOut();
    }

    private void OnAddFriend(GameObject go)
    {
        if (ViewManager.RoleInfo != null)
        {
            FriendManager.Request(ViewManager.RoleInfo.roleid);
        }
    }

    private IEnumerator Render()
    {
        yield return 0;
        bg.Render(GameData.instance.GetTierByScore(ViewManager.RoleInfo.rankpoint),Loader);
        attributes.Render(ViewManager.RoleInfo, Loader);

        // The equip carousel runs first and the subjoin carousel waits for it to finish.
        yield return StartCoroutine(carousel.Render());
        yield return StartCoroutine(subjoinCarousel.Render());
    }
}
