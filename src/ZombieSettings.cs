/*
 * Battle HUD controls and readouts for the hero: armour and health values with sliders, a
 * portrait, skill and heal cooldown sliders, and crouch, jump and auto-fire buttons. OnEnable
 * refreshes the skill state and subscribes to pose, auto-fire, option, user-data and cooldown
 * sources; OnDisable undoes them and hides the auto-fire button. The auto-fire button's pressed
 * state is synced from Status on the first Update after each enable. marshal and unmarshal save
 * and restore the fourteen widget references through a ResourceHolder array, whose slot order must
 * match in both methods.
 */
using System.Collections;
using System.Globalization;
using UnityEngine;
using com.syvanex.data;
using com.syvanex.io;

public class ZombieSettings : MonoBehaviour, IMarshalableBehavior
{
    public const int MarshalId = 13;
    public UILabel ac;
    public UILabel hp;
    public UITexture head;
    public UISlider acSlider;
    public UISlider hpSlider;
    
    public GameObject skillPanel;
    public SkillSlider skillSlider;
    public UISprite skillIcon;
    public UISprite stateIcon;
    public SkillSlider healSlider;
    public UIImageButton pose;
    public UIImageButton jump;
    public UIImageButton jump2;
    public UIImageButton fireAuto;
    /// <summary>
    /// OnDisable sets this again, so every enable resyncs the button once in Update.
    /// </summary>
    bool isFirst = true;

    protected void Awake()
    {
        // Both jump buttons share OnJump, which acts only on press, not on release.
        UIEventListener.Get(jump.gameObject).onPress += OnJump;
        UIEventListener.Get(jump2.gameObject).onPress += OnJump;
        UIEventListener.Get(fireAuto.gameObject).onClick += OnFireAuto;
    }

    protected void OnEnable()
    {
        UpdateState();
        Operations.PoseChanged += OnPoseChanged;
        ClientManager.FireAutoChanged += OnFireAutoChanged;
        GameOptions.Changed += OnGameOptionChanged;
        EventManager.AddListener(BattleEvent.Data_User_All, onDataUserAll);
        EventManager.AddListener(BattleEvent.Data_User_HpAc, onDataUserHpAc);
        // Assignment replaces any handler another component has set; OnDisable sets both to null.
        BattleEvent.HealCD = OnHealCD;
        BattleEvent.SkillCD = OnSkillCD;
        // Applies the current auto-fire availability and jump layout at once instead of waiting
        // for a change event.
        OnFireAutoChanged(client.DataPool.HasAutoFire);
        OnGameOptionChanged();
    }

    protected void OnDisable()
    {
        Operations.PoseChanged -= OnPoseChanged;
        ClientManager.FireAutoChanged -= OnFireAutoChanged;
        GameOptions.Changed -= OnGameOptionChanged;
        EventManager.RemoveListener(BattleEvent.Data_User_All, onDataUserAll);
        EventManager.RemoveListener(BattleEvent.Data_User_HpAc, onDataUserHpAc);
        BattleEvent.HealCD = null;
        BattleEvent.SkillCD = null;
        isFirst = true;
        fireAuto.gameObject.SetActive(false);
    }
    
    protected void Update()
    {
        if (isFirst)
        {
            isFirst = false;
            fireAuto.isPressed = Status.FireAuto;
        }
    }

	void UpdateState()
	{
		client.data.PlayerData player = client.DataPool.HeroData;
		// Without hero data the skill slider keeps its earlier setup and no trigger callback is
		// attached.
		if(player==null) return;
        BioSkill skill = player.Skill;
        if (skill != null)
        {
            skillIcon.spriteName = skill.icon;
            skillSlider.Setup(0, skill.cd);
        }
        // Attached even when there is no skill, because TriggerSkill reads the skill again when it
        // fires.
        skillSlider.TriggerFinished = TriggerSkill;
        stateIcon.gameObject.SetActive(player.IsMatrix);
	}

    void TriggerSkill(bool success)
    {
        if (success)
        {
            // Read at trigger time, so a skill that changed after UpdateState is the one used.
            BioSkill skill = client.DataPool.HeroData.Skill;
            if (skill != null)
            {
                GameUIFacade.onSkill(skill.id);
            }
        }
    }

    void OnPoseChanged(bool crouch)
    {
        pose.isPressed = crouch;
    }

    void OnFireAutoChanged(bool hasFireAuto)
    {
        // Losing auto-fire also releases the button so it does not show as pressed later.
        // Status.FireAuto itself is left as it is.
        if (!hasFireAuto) fireAuto.isPressed = false;
        fireAuto.gameObject.SetActive(hasFireAuto);
    }

    void OnGameOptionChanged()
    {
        jump2.gameObject.SetActive(GameOptions.IsJumpTwins);
    }
    
    void OnJump(GameObject sender, bool pressed)
    {
        if (pressed) GameUIFacade.onJump();
    }

    void OnHealCD(int time)
    {
        healSlider.Setup(0, time);
    }

    void OnSkillCD(int prev, int time)
    {
        skillSlider.Setup(prev, time);
    }

    void onDataUserAll(GameEvent evt)
    {
        client.data.PlayerData data = evt.data as client.data.PlayerData;
        UpdateHPAC(data);
        // The portrait reloads on every full user-data event.
        StartCoroutine(ReaderHead(data.actorid));
    }
   
    IEnumerator ReaderHead(int actorid)
    {
        string path = CsRoleMgr.instance.GetHeadPath(actorid);
        // Without a Level or a loader the portrait stays unchanged.
        AssetLoader loader = (Level.Instance != null) ? Level.Instance.AssetLoader : null;
        if (loader != null)
        {
            // Waits for the load to finish, then fetches the texture by the same path.
            yield return loader.Load(path, true, true);
            head.mainTexture = AssetLoader.getResource<Texture2D>(path);
        }
    }

    void onDataUserHpAc(GameEvent evt)
    {
        UpdateHPAC(evt.data as client.data.PlayerData);
    }
    
    private void UpdateHPAC(client.data.PlayerData data)
    {
        if (data != null)
        {
            ac.text = data.ac.ToString(CultureInfo.InvariantCulture);
            // Health is rounded up, so any remaining fraction shows as at least 1; for example,
            // 0.3 shows 1.
            hp.text = Mathf.CeilToInt(data.hp).ToString(CultureInfo.InvariantCulture);
            // A zero maximum gives an empty slider instead of a division by zero; for example, ac
            // 30 of 120 gives 0.25. The health slider guards against any non-positive maximum.
            acSlider.sliderValue = (data.acmax == 0) ? 0 : (float)data.ac / data.acmax;
            hpSlider.sliderValue = (data.hpmax <= 0) ? 0 : data.hp / data.hpmax;
        }
        else
        {
            // Null data zeroes both values and both sliders.
            hp.text = ac.text = "0";
            acSlider.sliderValue = hpSlider.sliderValue = 0;
        }
    }

    void OnFireAuto(GameObject go)
    {
        // Flips the shared Status flag and mirrors it on the button, the same state Update copies
        // after each enable.
        Status.FireAuto = !Status.FireAuto;
        fireAuto.isPressed = Status.FireAuto;
    }

    public OctetsStream marshal(OctetsStream os)
    {
        ResourceHolder holder = GetComponent<ResourceHolder>();
        if (holder == null)
        {
            holder = gameObject.AddComponent<ResourceHolder>();
        }
        // Fourteen slots, indices 0–13, matched one for one in unmarshal. A new field needs both
        // lists and the array size changed. The references travel through the holder, which is
        // added if missing, and the stream is returned as is.
        holder.holdedResource = new Object[14];
        holder.holdedResource[0] = ac;
        holder.holdedResource[1] = hp;
        holder.holdedResource[2] = head;
        holder.holdedResource[3] = acSlider;
        holder.holdedResource[4] = hpSlider;   
        holder.holdedResource[5] = skillPanel;
        holder.holdedResource[6] = skillSlider;
        holder.holdedResource[7] = skillIcon;
        holder.holdedResource[8] = stateIcon;
        holder.holdedResource[9] = healSlider;
        holder.holdedResource[10] = pose;
        holder.holdedResource[11] = jump;
        holder.holdedResource[12] = jump2;
        holder.holdedResource[13] = fireAuto;
        return os;
    }

    public OctetsStream unmarshal(OctetsStream os)
    {
        ResourceHolder holder = GetComponent<ResourceHolder>();
        // Without a holder the current references are kept. The `as` casts leave a field null if a
        // slot holds another type.
        if(holder == null) return os;
        ac = holder.holdedResource[0] as UILabel;
        hp = holder.holdedResource[1] as UILabel;
        head = holder.holdedResource[2] as UITexture;
        acSlider = holder.holdedResource[3] as UISlider;
        hpSlider = holder.holdedResource[4] as UISlider;   
        skillPanel = holder.holdedResource[5] as GameObject;
        skillSlider = holder.holdedResource[6] as SkillSlider;
        skillIcon = holder.holdedResource[7] as UISprite;
        stateIcon = holder.holdedResource[8] as UISprite;
        healSlider = holder.holdedResource[9] as SkillSlider;
        pose = holder.holdedResource[10] as UIImageButton;
        jump = holder.holdedResource[11] as UIImageButton;
        jump2 = holder.holdedResource[12] as UIImageButton;
        fireAuto = holder.holdedResource[13] as UIImageButton;
        return os;
    }
}
