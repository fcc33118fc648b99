/*
 * Full-screen window for viewing, buying or gifting the role held in EquipManager.purchasingActor.
 * OnEnable uses the role's camp to pick the human or zombie panel and the camp badge. RenderTask
 * then sets the buy and gift buttons, the remaining-time label, the suit effect lines and the role
 * images, loading textures through the window's loader. Buying, gifting and viewing detail go
 * through EquipManager, the gift dialogs and the Exhibition modal, and onActorBuy plays an effect
 * once a purchase is reported. OnDisable undoes what OnEnable and RenderTask set, so the next role
 * starts blank.
 */
using UnityEngine;
using System.Collections;

using com.syvanex.data;

public class RolePurchaseWindow : Window
{
    public GameObject humanPanel;
    public GameObject zombiePanel;

    public UITexture rolePreview;
    public UITexture roleBigBust;

    public UILabel nameLabel;
    public UILabel infoLabel;
    public UILabel priceLabel;

    public UIImageButton buy;
    public UIImageButton gift;
    public UILabel giftLabel;
    public GameObject viewDetail;
    public UIButton back;
    public UISprite raceIcon;
    public UILabel leftTime;

    public UITexture policeTexture;
    public UITexture terristTexture;

    public Decorations decorations;

    public ParticleSystemController effect;


    public GameObject suitProp;
    public UILabel suitEffect1;
    public UILabel suitEffect2;
    
    private UILabel _suiteTitle2;
    /// <summary>
    /// Title label beside the second suit effect: the first child of that label's parent, looked up
    /// on first use and cached.
    /// </summary>
    private UILabel suitTitle2
    {
        get
        {
            if(_suiteTitle2 == null)
            {
                _suiteTitle2 = suitEffect2.cachedTransform.parent.GetChild(0).GetComponent<UILabel>();
            }
            return _suiteTitle2;
        }
    }

    private static readonly Color Suit_Normal = new Color(179 / 255f, 212 / 255f, 101 / 255f);
    private static readonly Color Suit_Gray = Color.gray;

    public GameObject zombiePreview;
    public UILabel zombieName;
    public UILabel zombieInfo;
    public UITexture zombieBigBust;

	public override void Awake()
	{
		base.Awake();
		// Stays hidden until RenderTask finds suit effects for the role.
		suitProp.SetActive(false);
        fullScreen = true;
        UIEventListener.Get(buy.gameObject).onClick += onBuy;
        UIEventListener.Get(gift.gameObject).onClick += onGift;
		UIEventListener.Get(back.gameObject).onClick += onBack;
        UIEventListener.Get(viewDetail).onClick += OnViewDetail;
        UIEventListener.Get(zombiePreview).onClick += OnViewDetail;

        // Both buttons start hidden; RenderTask decides whether each one applies to the role.
        buy.gameObject.SetActive(false);
        gift.gameObject.SetActive(false);
	}

    void onBack(GameObject sender)
    {
        // Clears the role before leaving. OnEnable and RenderTask read it without a null check, so
        // it must be set again before the window reopens.
        EquipManager.purchasingActor = null;
		WindowMgr.GoBack(sender);
    }

    public void OnEnable()
    {
		if (suitEffect1 != null)
			suitEffect1.text = string.Empty;
		if (suitEffect2 != null)
			suitEffect2.text = string.Empty;

		suitProp.SetActive(false);

        // Paired with the reversed call in OnDisable.
        MainUI.mainUI.SetToolbarEnableStates(false, true);
        EquipManager.onBuyActor += onActorBuy;

        bool iszombie = false;

        Role role = EquipManager.purchasingActor;
        // Camps 1 and 2 each pick a badge sprite and a camp texture, and any other camp gets the
        // zombie panel. The camp textures are switched off again only in OnDisable.
        switch (role.camp)
        {
            case 1:
                raceIcon.spriteName = "BG_Alliance";
                policeTexture.gameObject.SetActive(true);
                break;
            case 2:
                raceIcon.spriteName = "BG_Rebels";
                terristTexture.gameObject.SetActive(true);
                break;
            default:
                iszombie = true;
                break;
        }
		
		humanPanel.SetActive(!iszombie);
		zombiePanel.SetActive(iszombie);
    }

    public override void OnDisable()
    {
        MainUI.mainUI.SetToolbarEnableStates(true, false);
        base.OnDisable();
        EquipManager.onBuyActor -= onActorBuy;
        rolePreview.mainTexture = null;
        roleBigBust.mainTexture = null;
        zombieBigBust.mainTexture = null;
        nameLabel.text = string.Empty;
        infoLabel.text = string.Empty;
        priceLabel.text = "0";

        buy.gameObject.SetActive(false);
        gift.gameObject.SetActive(false);
        NGUITools.SetActive(policeTexture.gameObject, false);
        NGUITools.SetActive(terristTexture.gameObject, false);

        if (effect != null)
            effect.gameObject.SetActive(false);
    }

    void onActorBuy(int roleid)
    {
        // Ignores roleid: any reported purchase plays the effect at the buy button.
        effect.Play(buy.transform.position);
    }

    void onBuy(GameObject sender)
    {
        if (EquipManager.purchasingActor == null)
            return;
        // The role is looked up again by id through CsRoleMgr before the CanBuy check.
        Role role = CsRoleMgr.instance.GetRoleById(EquipManager.purchasingActor.id);
        if (UserManager.CanBuy(role))
            EquipManager.BuyActor(EquipManager.purchasingActor.id);
    }

    void OnViewDetail(GameObject sender)
    {
        // When the role cannot be viewed, a notice names the role and, depending on getType, one
        // of three concept texts; types other than 1 and 2 use the third one.
        if (!CanView)
        {
            Role role = EquipManager.purchasingActor;
            switch(role.getType)
            {
                case 1:
                    Callboard.Show(614, role.name, TextPool.GetConcept(131));
                    break;
                case 2:
                    Callboard.Show(614, role.name, TextPool.GetConcept(124));
                    break;
                default:
                    Callboard.Show(614, role.name, TextPool.GetConcept(82));
                    break;
            }
            return;
        }

        Exhibition.SetType(Exhibition.Type.Role, EquipManager.purchasingActor.id);
        ModalMgr.Load("Exhibition");
    }

    bool CanView
    {
        get
        {
            Role role = EquipManager.purchasingActor;
            // A role whose gem is below 0 can be viewed only once EquipManager contains it; every
            // other role can always be viewed.
            if (role.gem < 0 && !EquipManager.Contain(role.id))
            {
                return false;
            }
            return true;
        }
    }

    void onGift(GameObject sender)
    {
        Role role = EquipManager.purchasingActor;
        if (role != null)
        {
            // When gem is below 0, the button opens another window instead of a gift dialog.
            // getType 1 opens the gacha window, and getType 2 opens the clan window on its detail
            // panel if already joined or its rank panel otherwise; other types do nothing.
            if (role.gem < 0)
            {
                switch (role.getType)
                {
                    case 1:
                        WindowMgr.LoadWindow("GachaWindow");
                        break;
                    case 2:
                        ClanWindow.panelType = SocietyManager.HasJoin() ? ClanWindow.PanelType.Detail : ClanWindow.PanelType.Rank;
                        WindowMgr.LoadWindow("NewClanWindow");
                        break;
                    default:
                        break;
                }
            }
            else if (GiftManager.HasPresent(true))
            {
                if (UserManager.CanBuy(role))
                {
                    GiftPersonData.Set(1, role.id);
                    GiftPersonDialog.Show(global::GiftPersonDialog.Style.Present);
                }
            }
        }
    }

    protected override IEnumerator RenderTask()
    {
        Role role = EquipManager.purchasingActor;
        // Buy is offered only for a positive gem. A gem of 0 falls into the priced gift branch
        // below, which also hides the gift button.
        buy.gameObject.SetActive(role.gem > 0);

        // In review mode, the gift button keeps the hidden state that Awake or OnDisable gave it.
        if (!GlobalConfigs.isInReview)
        {
            if (role.gem < 0)
            {
                giftLabel.text = TextPool.GetConcept(115);
                gift.gameObject.SetActive(!EquipManager.Contain(role.id) && role.getType > 0);
            }
            else
            {
                giftLabel.text = TextPool.GetConcept(114);
                gift.gameObject.SetActive(role.gem > 0);
            }
        }

        // The text id for the remaining-time line depends on camp: camps 2 and 3 have their own,
        // and every other camp uses the default.
        int textid = 414;
        switch (role.camp)
        {
            case 2:
                textid = 415;
                break;
            case 3:
                textid = 606;
                break;
            default:
                break;
        }

        int remainTime = EquipManager.GetRemineTime(role.id);
        leftTime.gameObject.SetActive(remainTime > 0);
        if (remainTime > 0)
        {
            leftTime.text = TextPool.Get(textid, ActivityManager.FormatRemaineTime(remainTime));
        }
        // Only camp 3 takes the zombie path with its bust alone; every other camp gets suit
        // effects, the full-body and bust images, and decorations.
        bool ishuman = role.camp != 3;
        if (ishuman)
        {
            //render fashion effects
            SubJoinData subJoinData = DepotManager.GetSubjoinData(role.id);
            if (subJoinData != null)
            {
                SuitEffect suitEffects = subJoinData.SuitEffectInfo;
                if (suitEffects != null)
                {
                    suitProp.SetActive(true);

                    // The first line shows the first bonus that qualifies in RenderSuitEffect's
                    // fixed order. Its returned marker is passed as lastProp, so the second line
                    // shows a different bonus.
                    int prop = RenderSuitEffect(suitEffects, suitEffect1, lastProp: -1);

                    // With three pieces counted, the second line shows the four-piece effect from
                    // the suit info in gray. Otherwise it reuses the same effect with the first
                    // line's colours and shows the next qualifying bonus.
                    if (subJoinData.SuitCount == 3)
                    {
                        int suitEffectID = subJoinData.SuitInfo.GetEffectBySuitCount(4);
                        suitEffects = GameData.instance.GetSuitEffect(suitEffectID);

                        suitEffect2.footColor = suitEffect2.color = suitTitle2.color = suitTitle2.footColor = Suit_Gray;
                    }else{
                        suitTitle2.footColor = suitEffect2.footColor = suitEffect1.footColor;

                        suitTitle2.color = suitEffect2.color = suitEffect1.color;
                        
                    }

					// A null effect leaves the second line as OnEnable cleared it.
					if (suitEffects != null)
						RenderSuitEffect(suitEffects, suitEffect2, prop);
                }
            }
            //load big pictures
            string iconPath = CsRoleMgr.instance.GetFullBodyPath(role);
            yield return loader.Load(iconPath, true, true);
            Texture2D roleTexture = AssetLoader.getResource<Texture2D>(iconPath);
            yield return new WaitForFixedUpdate();
            rolePreview.mainTexture = roleTexture;

            string bigBustPath = CsRoleMgr.instance.GetBigBustPath(role);
            yield return loader.Load(bigBustPath, true, true);
            roleBigBust.mainTexture = AssetLoader.getResource<Texture2D>(bigBustPath);

            decorations.Render(546);
        }
        else
        {
            string bigBustPath = CsRoleMgr.instance.GetBigBustPath(role);
            yield return loader.Load(bigBustPath, true, true);
            zombieBigBust.mainTexture = AssetLoader.getResource<Texture2D>(bigBustPath);
        }

        // Name and info go to the labels of both panels, so whichever panel is active shows them.
        nameLabel.text = zombieName.text = role.name;
        infoLabel.text = zombieInfo.text = role.info;
        // The price label shows gem as it is, including values below 0.
        priceLabel.text = role.gem.ToString();
    }

    /// <summary>
    /// Writes to the label the first bonus in fixed order (HP, speed, take-in time, reload, hero
    /// attack, headshot prevention, range, ammo, grenade damage, blast prevention, audio) that is
    /// positive, or non-empty for audio, and whose marker differs from lastProp. It then activates
    /// the label and returns that marker. If nothing qualifies, it returns -1 and leaves the label
    /// untouched. For example, with HP 10 and speed 5, lastProp -1 returns 30100, and lastProp
    /// 30100 returns 30101.
    /// </summary>
    int RenderSuitEffect(SuitEffect suitEffect, UILabel label, int lastProp = -1)
    {
        if (suitEffect.addHPInfo > 0 && lastProp != 30100)
        {
            label.text = TextPool.Get(30100, suitEffect.addHPInfo );
            label.cachedGameObject.SetActive(true);
            return 30100;
        }

        if (suitEffect.addSpeedInfo > 0 && lastProp != 30101)
        {
            label.text = TextPool.Get(30101, suitEffect.addSpeedInfo );
            label.cachedGameObject.SetActive(true);
            return 30101;
        }

        if (suitEffect.takeInTimeInfo > 0 && lastProp != 30102)
        {
            label.text = TextPool.Get(30102, suitEffect.takeInTimeInfo );
            label.cachedGameObject.SetActive(true);
            return 30102;
        }

        if (suitEffect.reloadTimeInfo > 0 && lastProp != 30103)
        {
            label.text = TextPool.Get(30103, suitEffect.reloadTimeInfo );
            label.cachedGameObject.SetActive(true);
            return 30103;
        }

        if (suitEffect.addHeroAttackInfo > 0 && lastProp != 30104)
        {
            label.text = TextPool.Get(30104, suitEffect.addHeroAttackInfo );
            label.cachedGameObject.SetActive(true);
            return 30104;
        }

        if (suitEffect.headshotPreventInfo > 0 && lastProp != 30105)
        {
            label.text = TextPool.Get(30105, suitEffect.headshotPreventInfo );
            label.cachedGameObject.SetActive(true);
            return 30105;
        }

        if (suitEffect.addRangeInfo > 0 && lastProp != 30106)
        {
            label.text = TextPool.Get(30106, suitEffect.addRangeInfo );
            label.cachedGameObject.SetActive(true);
            return 30106;
        }

        if (suitEffect.addAmmoInfo > 0 && lastProp != 30107)
        {
            label.text = TextPool.Get(30107, suitEffect.addAmmoInfo );
            label.cachedGameObject.SetActive(true);
            return 30107;
        }

        if (suitEffect.addGrenadeDamageInfo > 0 && lastProp != 30108)
        {
            label.text = TextPool.Get(30108, suitEffect.addGrenadeDamageInfo );
            label.cachedGameObject.SetActive(true);
            return 30108;
        }

        if (suitEffect.blastDamagePreventInfo > 0 && lastProp != 30019)
        {
            label.text = TextPool.Get(30109, suitEffect.blastDamagePreventInfo );
            label.cachedGameObject.SetActive(true);
            return 30019;
        }

        if (!string.IsNullOrEmpty(suitEffect.addAudioInfo) && lastProp != 30020)
        {
            label.text = TextPool.Get(30120, suitEffect.addAudioInfo );
            label.cachedGameObject.SetActive(true);
            return 30020;
        }

        return -1;
    }
}
