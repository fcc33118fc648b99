/*
 * Death panel for PvP and observer play. While the user is dead, it shows the viewed player's hp
 * and ac bars, profile and medals, and lets the user cycle the camera through living navigable
 * players. It also offers a gem-priced rebirth with an attention effect and can send an admire
 * message. OnEnable subscribes to dead, injure, appear and first-person-observe events, and
 * OnDisable removes them. viewObj holds the player currently shown and is the target for praise
 * and observe.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using client;
using client.data;
using com.syvanex.data;

public class PvPDeathPanel : MonoBehaviour
{
    public UILabel hp;
    public UILabel ac;
    public UISlider acSlider;
    public UISlider hpSlider;
    public GameObject rebornTip;
    public Countdown rebornTime;
    public TeamViewItem playerInfo;
    public UnityEngine.GameObject backBtn;
    public UnityEngine.GameObject forwardBtn;
    public UnityEngine.GameObject rebornBtn;
    public UIButton praiseBtn;
    public UISprite seekerHider;
    private EffectCharger rebornEffect;
    private PlayerData viewObj;
    public UIImageButton observeBtn;
    private UILabel rebornPrice;
    private bool isObserver;
    private Price price;

    /// <summary>
    /// Copy of DataPool.NavigablePlayers, refreshed before navigation and whenever a player
    /// appears; FindAlive walks it in a circle.
    /// </summary>
    private readonly List<int> navigables = new List<int>();

    protected void Awake()
    {
        UIEventListener.Get(forwardBtn).onClick += onForward;
        UIEventListener.Get(backBtn).onClick += onBack;
        UIEventListener.Get(rebornBtn).onClick += onReborn;
        UIEventListener.Get(praiseBtn.gameObject).onClick += OnPraise;
        UIEventListener.Get(observeBtn.gameObject).onClick += OnObserve;
        seekerHider.gameObject.SetActive(DataPool.IsHideSeek);
        observeBtn.gameObject.SetActive(Status.online);
        isObserver = DataPool.IsObserver;
        price = GameData.instance.getPrice(5);
        // When the price label isn't assigned, it is looked up as the child named "Number" under
        // the reborn button; if there is no such child, no price text is set.
        if (rebornPrice == null)
        {
            var rbp = rebornBtn.transform.FindChild("Number");
            if (rbp != null)
            {
                rebornPrice = rbp.GetComponent<UILabel>();
            }
        }
        if (rebornPrice != null)
        {
            rebornPrice.text = price.gem.ToString(CultureInfo.InvariantCulture);
        }
    }

    protected void OnEnable()
    {
        EventManager.AddListener(BattleEvent.Player_Dead, OnPlayerUpdate);
        EventManager.AddListener(BattleEvent.Player_Injure, OnPlayerUpdate);
        ClientManager.Appear += OnTargetAppear;
        Status.FPObserveChanged += OnFPObserveChanged;
        OnFPObserveChanged();
        UpdateNavigables();
        // Rebirth is offered only if reliving is allowed, the user isn't an observer and
        // DataPool.IsBiochemMode is false. The countdown still starts whenever reliving is
        // allowed.
        bool hasReborn = DataPool.HasRelive && !DataPool.IsObserver && !DataPool.IsBiochemMode;
        rebornTip.SetActive(hasReborn);
        rebornBtn.SetActive(hasReborn);
        praiseBtn.gameObject.SetActive(DataPool.IsHeroHider);
        praiseBtn.isEnabled = true;
        if (hasReborn)
        {
            if (rebornEffect == null)
            {
                rebornEffect = rebornBtn.GetComponent<EffectCharger>();
            }
            rebornEffect.Attach();
            Indicators.Instance.IndicateRelive(rebornBtn);
        }
        rebornTime.Reset(Status.WaitRemainTime);
        if (DataPool.HasRelive)
        {
            rebornTime.StartJob();
        }
        observeBtn.gameObject.SetActive(Status.online);
        UpdateInfo(DataPool.HeroData);
    }

    protected void OnDisable()
    {
        viewObj = null;
        ClearIndicators();
        EventManager.RemoveListener(BattleEvent.Player_Dead, OnPlayerUpdate);
        EventManager.RemoveListener(BattleEvent.Player_Injure, OnPlayerUpdate);
        ClientManager.Appear -= OnTargetAppear;
        Status.FPObserveChanged -= OnFPObserveChanged;
    }

    public void Reborn()
    {
        onReborn(null);
    }

    public void View(bool forward)
    {
        UpdateNavigables();
        Navigate(forward);
    }

    private void onBack(GameObject sender)
    {
        Navigate(false);
    }

    private void onForward(GameObject sender)
    {
        Navigate(true);
    }

    private void Navigate(bool forward)
    {
        PlayerData target = FindAlive(forward);
        if (target != null)
        {
            GameUIFacade.onViewPlayer(target.roleid);
            UpdateInfo(target);
        }
    }

    private void OnTargetAppear(Warrior warrior)
    {
        UpdateNavigables();
        // && binds tighter than ||. The newcomer is followed in two cases. In the first, the user
        // is an observer or has heroSide -1, nothing is observed yet (ObservedId 0) and the
        // warrior is navigable. In the second, the warrior is the player already observed.
        if ((isObserver || Status.heroSide == -1) && Status.ObservedId == 0 && navigables.IndexOf(warrior.roleid) != -1 || warrior.roleid == Status.ObservedId)
        {
            GameUIFacade.onViewPlayer(warrior.roleid);
            UpdateInfo(DataPool.GetPlayerData(warrior.roleid));
        }
    }

    private void UpdateNavigables()
    {
        List<int> alives = DataPool.NavigablePlayers();
        navigables.Clear();
        navigables.AddRange(alives);
    }

    private PlayerData FindAlive(bool forward)
    {
        List<int> navigables = this.navigables;
        if (navigables.Count < 1) return null;
        int step = forward ? 1 : -1;
        // Starts one step away from the observed player. If that player isn't listed, IndexOf
        // gives -1, so forward starts at 0 and backward wraps to the last entry. For example, with
        // 3 entries and the observed player at index 2, forward gives 3, which wraps to 0.
        int index = step + navigables.IndexOf(Status.ObservedId);
        int tryCount = 0;
        if (index < 0)
        {
            index = navigables.Count - 1;
        }
        else if (index >= navigables.Count)
        {
            index = 0;
        }
        // Each entry is tried at most once. Returns the first player that has PlayerData and is
        // alive, or null if none qualifies, in which case Navigate leaves the view unchanged.
        while (tryCount++ < navigables.Count)
        {
            var pd = DataPool.GetPlayerData(navigables[index]);
            if (pd != null && pd.Alive)
            {
                return pd;
            }
            index += step;
            if (index < 0)
            {
                index = navigables.Count - 1;
            }
            else if (index >= navigables.Count)
            {
                index = 0;
            }
        }
        return null;
    }

    private void onReborn(GameObject sender)
    {
        // Needs the gem balance to cover this price on top of ExpenseData.ReliveGems; for example,
        // price 10 with ReliveGems 20 needs at least 30 gems. The indicators are cleared either
        // way.
        if (UserManager.GetGem() >= ExpenseData.ReliveGems + price.gem)
        {
            GameUIFacade.onRecover();
            ExpenseData.CostGems(price.gem);
            TalkingDataGA.OnEvent("relive", "true");
        }
        ClearIndicators();
    }

    private void OnPraise(GameObject go)
    {
        // Once HideSeek.Praised is set, later clicks do nothing, and UpdateInfo keeps the button
        // disabled.
        if (viewObj != null && !HideSeek.Praised)
        {
            HideSeek.Praised = true;
            praiseBtn.isEnabled = false;
            AudioTools.PlayAudio(132, true, false);
            RoomServer.Instance.Send(new com.syvanex.gclient.CsAdmire(UserManager.GetUserId(), viewObj.roleid));
        }
    }

    private void OnObserve(GameObject go)
    {
        if (viewObj != null && viewObj.Alive)
        {
            ClientManager.ObserveChanged(viewObj);
        }
    }

    private void OnFPObserveChanged()
    {
        observeBtn.isPressed = Status.FP_Observe;
    }

    private void UpdateInfo(PlayerData data)
    {
        if (data == null) return;
        viewObj = data;
        // Praise is enabled only for a player other than the owner and only while no praise has
        // been sent; the observe button is hidden when viewing the hero.
        praiseBtn.isEnabled = !HideSeek.Praised && !UserManager.isOwner(data.roleid);
        observeBtn.gameObject.SetActive(Status.online && !DataPool.IsHero(data.roleid));
        UpdateHPAC(data);
        TeammateInfo info = new TeammateInfo { roleid = data.roleid, propid = data.propid, name = data.name, head = data.head, rank = data.rank, weaponid = data.weaponid };
        Dictionary<int, int> medals = new Dictionary<int, int>();
        // Online, medals come from the room's record for this player, and the seeker or hider icon
        // is refreshed. Offline, only the hero gets medals, taken from the user's profile; anyone
        // else gets an empty dictionary.
        if (Status.online)
        {
            BattleSidePlayer plyr = CurrentRoom.instance.getUserInfo(data.roleid);
            if (plyr != null)
            {
                medals = plyr.playerInfo.prop.medals;
                info.medalCount = UserManager.GetMetalCount(medals);
            }
            if (seekerHider.gameObject.activeSelf)
            {
                seekerHider.spriteName = DataPool.IsHider(data.roleid) ? "Icon_Hider" : "Icon_Seeker";
            }
        }
        else if (DataPool.IsHero(data.roleid))
        {
            medals = UserManager.userInfo.pro.medals;
            info.medalCount = UserManager.GetMetalCount(medals);
        }
        info.medalsshow = medals;
        playerInfo.data = info;
        playerInfo.ForceRender();
    }

    private void UpdateHPAC(PlayerData data)
    {
        ac.text = data.ac.ToString(CultureInfo.InvariantCulture);
        hp.text = Mathf.CeilToInt(data.hp).ToString(CultureInfo.InvariantCulture);
        // A max of 0 (or an hpmax at or below 0) gives an empty bar instead of a division by zero.
        // The float cast makes the ac ratio fractional, so 30 of 60 gives 0.5.
        acSlider.sliderValue = data.acmax == 0 ? 0 : (float)data.ac / data.acmax;
        hpSlider.sliderValue = data.hpmax <= 0 ? 0 : data.hp / data.hpmax;
    }

    private void OnPlayerUpdate(GameEvent e)
    {
        PlayerData data = (PlayerData)e.data;
        if (data != null && Status.ObservedId == data.roleid)
        {
            UpdateInfo(data);
        }
    }

    private void ClearIndicators()
    {
        // The charge effect and the shared indicator may each be absent, so both are checked
        // before being detached or closed.
        if (rebornEffect != null)
        {
            rebornEffect.Detach();
        }
        if (Indicators.Instance != null)
        {
            Indicators.Instance.Close();
        }
    }
}
