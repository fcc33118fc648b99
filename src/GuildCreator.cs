/*
 * Single dialog for both creating a guild and changing an existing guild's flag and icon, chosen
 * by the static type field set before showing. render fills titles, tips, prices and either blank
 * fields or the current guild's name, flag and icon. The arrow buttons cycle 1-based flag and icon
 * indices and reload the matching texture. Paying with gold or gems calls SocietyManager.Create or
 * ChangeIcon. Creation closes the dialog only when onSocietyChanged fires, which then opens the
 * clan window's detail panel.
 */
using System;
using System.Collections;
using com.syvanex.data;
using UnityEngine;
using System.Collections.Generic;

public class GuildCreator : Dialog
{

    public enum Type
    {
        Create,
        Modify,
    }

    /// <summary>
    /// Price table keys passed to GameData.getPrice, not amounts.
    /// </summary>
    const int Price_Create = 12;
    const int Price_Modify = 13;

    #region Inspector fields

    public UIInput guildName;
    public UILabel guildNameLabel;
    public UITexture flag;
    public UILabel flagName;
    public UIButton flagPrev;
    public UIButton flagNext;

    public UITexture icon;
    public UILabel iconName;
    public UIButton iconPrev;
    public UIButton iconNext;

    /// <summary>
    /// Found by child path in Awake rather than assigned in the inspector.
    /// </summary>
    private UILabel goldLabel;
    private UILabel gemLabel;

    public UILabel title;
    public UILabel tip;
    public UILabel goldBtn;
    public UILabel gemBtn;

    #endregion

    #region Private fields

    /// <summary>
    /// Flag and icon indices are 1-based and wrap between 1 and the size of the matching CsGuildMgr
    /// list.
    /// </summary>
    private int flagIndex = 1;
    private int iconIndex = 1;

    /// <summary>
    /// Unity calls OnEnable before Start on first activation. This flag makes the first render wait
    /// for Start, while later re-enables render from OnEnable.
    /// </summary>
    private bool started = false;

    #endregion

    #region Public fields

    [HideInInspector]
    public static Type type = Type.Create;

    #endregion

    #region Properties

    /// <summary>
    /// Gold price of the current mode. It is looked up on each read, so it follows changes to type.
    /// </summary>
    private int GoldCost
    {
        get
        {
            return GameData.instance.getPrice(type == Type.Create ? GuildCreator.Price_Create : GuildCreator.Price_Modify).gold;
        }
    }

    private int GemCost
    {
        get
        {
            return GameData.instance.getPrice(type == Type.Create ? GuildCreator.Price_Create : GuildCreator.Price_Modify).gem;
        }
    }

    private static string Flag { get { return TextPool.GetConcept(67); } }
    private static string Totem { get { return TextPool.GetConcept(68); } }

    static string Title_Create { get { return TextPool.GetConcept(69); } }
    static string Title_Modify { get { return TextPool.GetConcept(70); } }

    static string Tip_Create { get { return TextPool.Get(550); } }
    static string Tip_Modify { get { return TextPool.Get(551); } }

    static string Gold_Create { get { return TextPool.GetConcept(71); } }
    static string Gold_Modify { get { return TextPool.GetConcept(72); } }

    static string Gem_Create { get { return TextPool.GetConcept(73); } }
    static string Gem_Modify { get { return TextPool.GetConcept(74); } }

    #endregion

    #region Methods

    public override void Awake()
    {
        base.Awake();
        // Requires children named "Gold/Label" and "Gem/Label"; a missing one makes Find return
        // null and this line throws.
        goldLabel = transform.Find("Gold/Label").GetComponent<UILabel>();
        gemLabel = transform.Find("Gem/Label").GetComponent<UILabel>();

        goldLabel.text = GoldCost.ToString();
        gemLabel.text = GemCost.ToString();

        UIEventListener.Get(flagPrev.gameObject).onClick += OnFlagPrev;
        UIEventListener.Get(flagNext.gameObject).onClick += OnFlagNext;
        UIEventListener.Get(iconPrev.gameObject).onClick += OnIconPrev;
        UIEventListener.Get(iconNext.gameObject).onClick += OnIconNext;
    }

    public void Start()
    {
        started = true;
        render();
    }

    public void render()
    {
        switch (type)
        {
            case Type.Create:
                title.text = Title_Create;
                tip.text = Tip_Create;
                goldBtn.text = Gold_Create;
                gemBtn.text = Gem_Create;

                com.syvanex.data.Price price = GameData.instance.getPrice(GuildCreator.Price_Create);
                this.gemLabel.text = price.gem.ToString();
                this.goldLabel.text = price.gold.ToString();

                guildNameLabel.gameObject.SetActive(true);
                guildName.gameObject.SetActive(true);
                // Create mode starts from an empty name and the first flag and icon, and the name
                // field is editable.
                guildName.text = string.Empty;
                this.guildName.collider.enabled = true;
                flagIndex = 1;
                iconIndex = 1;
                break;
            case Type.Modify:
                title.text = Title_Modify;
                tip.text = Tip_Modify;
                goldBtn.text = Gold_Modify;
                gemBtn.text = Gem_Modify;

                price = GameData.instance.getPrice(Price_Modify);
                this.gemLabel.text = price.gem.ToString();
                this.goldLabel.text = price.gold.ToString();

                // Modify mode keeps the guild's current name, hides the name input, and starts
                // from the guild's current flag and icon.
                guildName.text = SocietyManager.SocietyInfo.name;
                guildName.gameObject.SetActive(false);
                guildNameLabel.gameObject.SetActive(false);
                flagIndex = SocietyManager.SocietyInfo.flag;
                iconIndex = SocietyManager.SocietyInfo.icon;
                break;
        }
        RenderIcon();
        RenderFlag();
    }

    public override void OnEnable()
    {
        base.OnEnable();
        SocietyManager.onSocietyChanged += onCreateResponse;

        // Prices the player cannot afford are shown in red: for example, gold 500 against a cost
        // of 800 turns the gold label red.
        goldLabel.color = UserManager.GetMoney() < GoldCost ? Color.red : Color.white;
        gemLabel.color = UserManager.GetGem() < GemCost ? Color.red : Color.white;
        if (this.started)
        {
            render();
        }

        // On the platform matched by this string, the Android delegate is told the main UI is
        // left. OnDisable reverses this.
        if (ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe"))
        {
            (ThirdPartyDelegate.Instance as AndroidDelegate).OnLeaveMainUI();
        }
    }

    /// <summary>
    /// Runs while the dialog is enabled, whenever the society changes, which includes the result of
    /// Create.
    /// </summary>
    private void onCreateResponse()
    {
        DialogMgr.Hide(this);
        ClanWindow.panelType = ClanWindow.PanelType.Detail;
        WindowMgr.LoadWindowForce("NewClanWindow"); 
    }

    public void onCreate()
    {
        // Gold path: an empty name shows the input's default text as the message. Callboard 31 is
        // shown when gold is short.
        if (string.IsNullOrEmpty(guildName.text))
        {
            Callboard.Show(guildName.defaultText);
            return;
        }

        if (UserManager.GetMoney() < GoldCost)
        {
            Callboard.Show(31);
            return;
        }

        if (type == Type.Create)
        {
            // Create keeps the dialog open until onCreateResponse closes it. Modify closes it
            // right away.
            SocietyManager.Create(guildName.text, iconIndex, flagIndex);
        }
        else if (type == Type.Modify)
        {
            SocietyManager.ChangeIcon(iconIndex, flagIndex);
            DialogMgr.Hide(this);
        }
    }

    public void onGemCreate()
    {
        // Gem path also rejects a name equal to the input's default text. Callboard 30 is shown
        // when gems are short.
        if (string.IsNullOrEmpty(guildName.text) || guildName.text.Equals(guildName.defaultText))
        {
            Callboard.Show(guildName.defaultText);
            return;
        }

        if (UserManager.GetGem() < GemCost)
        {
            Callboard.Show(30);
            return;
        }

        if (type == Type.Create)
        {
            // The extra argument 1 marks the gem-paid variant of the same request.
            SocietyManager.Create(guildName.text, iconIndex, flagIndex, 1);
        } 
        else if (type == Type.Modify)
        {
            SocietyManager.ChangeIcon(iconIndex, flagIndex, 1);
            DialogMgr.Hide(this);
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();
        icon.mainTexture = null;
        flag.mainTexture = null;
        // Unsubscribing stops a later society change from hiding this closed dialog and reopening
        // the clan window.
        SocietyManager.onSocietyChanged -= onCreateResponse;
        if (ThirdPartyDelegate.Instance.PlatForm.Equals("$huwe"))
        {
            (ThirdPartyDelegate.Instance as AndroidDelegate).OnStartMainUI();
        }
    }

    private void OnFlagPrev(GameObject go)
    {
        // Wraps downward: with 6 flags, going back from 1 gives 6.
        flagIndex--;
        if (flagIndex < 1)
        {
            flagIndex = CsGuildMgr.instance.mFalgs.Count;
        }
        RenderFlag();
    }

    private void OnFlagNext(GameObject go)
    {
        // Wraps upward: with 6 flags, going forward from 6 gives 1.
        flagIndex++;
        if (flagIndex > CsGuildMgr.instance.mFalgs.Count)
        {
            flagIndex = 1;
        }
        RenderFlag();
    }

    private void OnIconPrev(GameObject go)
    {
        iconIndex--;
        if (iconIndex < 1)
        {
            iconIndex = CsGuildMgr.instance.mIcons.Count;
        }
        RenderIcon();
    }

    private void OnIconNext(GameObject go)
    {
        iconIndex++;
        if (iconIndex > CsGuildMgr.instance.mIcons.Count)
        {
            iconIndex = 1;
        }
        RenderIcon();
    }

    private void RenderIcon()
    {
        // The label is the totem concept text followed by the index, for example the text plus
        // "3".
        iconName.text = string.Format("{0}{1}", Totem, iconIndex);
        StartCoroutine(RenderTask(icon, CsGuildMgr.instance.GetIconPath(iconIndex)));
    }

    private void RenderFlag()
    {
        flagName.text = string.Format("{0}{1}", Flag, flagIndex);
        StartCoroutine(RenderTask(flag, CsGuildMgr.instance.GetFlagPath(flagIndex)));
    }

    /// <summary>
    /// Loads the texture through the current window's loader, then assigns it once it is available.
    /// Each arrow click starts its own coroutine.
    /// </summary>
    IEnumerator RenderTask(UITexture tex, string path)
    {
        AssetLoader loader = WindowMgr.current.loader;
        yield return loader.Load(path, true);

        tex.mainTexture = AssetLoader.getResource<Texture2D>(path);
    }

    #endregion

}
