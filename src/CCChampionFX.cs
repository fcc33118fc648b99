/*
 * Shows the champion-cup win effect for one of two cup types, then a reward panel whose totals
 * come from CoffeeSportMgr.Detail. Play(1) or Play(2) turns on the matching CCChampionFXItem, and
 * enabling it starts the item's own timed cup sequence. When the item reports Finish, this
 * component shows the final banner, the text effect and the reward panel, then raises its own
 * Finish. Rendering stays true while the item plays. The reward labels refresh at that moment and
 * on every CoffeeSportMgr.DetailChanged while enabled.
 */
using UnityEngine;
using System;
using System.Globalization;
using com.syvanex.io;
using com.syvanex.data;
using com.syvanex.fight;

public class CCChampionFX : MonoBehaviour, IMarshalableBehavior, IMarshalableBehaviorPrev1219
{
    public const int MarshalId = 19;

    public CCChampionFXItem fx_cc;
    public CCChampionFXItem fx_ec;
    public GameObject cc_final;
    public EffectController cc_text;
    public GameObject ec_final;
    public EffectController ec_text;
    public GameObject reward;
    public UILabel gem;
    public UILabel gold;
    public UILabel honor;
    public UILabel exp;

    /// <summary>
    /// True from Play until the chosen item's Finish fires, and reset by OnDisable, so a caller can
    /// poll it to see whether the cup sequence is still running.
    /// </summary>
    public bool Rendering
    {
        get;
        private set;
    }

    /// <summary>
    /// Raised once, after the cup sequence ends and the reward panel shows; OnDisable clears it, so
    /// a caller must assign it again after each re-enable.
    /// </summary>
    public Action Finish;

    protected void OnEnable()
    {
        CoffeeSportMgr.DetailChanged += OnDetailChanged;

        // The item handlers are set here and again in Play, because each CCChampionFXItem clears
        // its own Finish after calling it once.
        fx_cc.Finish = OnFXCCFinish;
        fx_ec.Finish = OnFXECFinish;
    }

    protected void OnDisable()
    {
        CoffeeSportMgr.DetailChanged -= OnDetailChanged;

        // Hiding every part returns the component to its starting look, so the next Play begins
        // with no banner or reward panel showing.
        fx_cc.Finish = fx_ec.Finish = null;

        fx_cc.gameObject.SetActive(false);
        fx_ec.gameObject.SetActive(false);

        cc_final.SetActive(false);
        ec_final.SetActive(false);

        reward.SetActive(false);

        Rendering = false;

        Finish = null;
    }

    /// <summary>
    /// Type 1 plays fx_cc and type 2 plays fx_ec; any other value only activates this object and
    /// leaves Rendering false, so Finish never fires.
    /// </summary>
    public void Play(int type)
    {
        gameObject.SetActive(true);

        switch(type)
        {
        case 1:
            // Activating the item runs its OnEnable, which starts the cup sequence at once.
            fx_cc.gameObject.SetActive(true);
            fx_cc.Finish = OnFXCCFinish;
            Rendering = true;
            AudioTools.PlayAudio(147, false, false);
            break;
        case 2:
            fx_ec.gameObject.SetActive(true);
            fx_ec.Finish = OnFXECFinish;
            Rendering = true;
            AudioTools.PlayAudio(149, false, false);
            break;
        }
    }

    /// <summary>
    /// Called by fx_cc when its sequence ends, after the item has already hidden itself.
    /// </summary>
    private void OnFXCCFinish()
    {
        cc_final.SetActive(true);
        cc_text.Play(true);

        Rendering = false;

        reward.SetActive(true);
        // Fills the reward labels now instead of waiting for the next DetailChanged event.
        OnDetailChanged();

        AudioTools.PlayAudio(148, false, false);

        if(Finish != null)
            Finish();
    }

    private void OnFXECFinish()
    {
        ec_final.SetActive(true);
        ec_text.Play(true);

        Rendering = false;

        reward.SetActive(true);
        OnDetailChanged();

        AudioTools.PlayAudio(148, false, false);

        if(Finish != null)
            Finish();
    }

    /// <summary>
    /// Each label shows a sum of Detail fields, for example exp 120 plus vipexp 30 shows 150. The
    /// gem label sums gold and rewarddiamond, and the gold label sums money, vipmoney and
    /// rewardgold, so label names and field names do not pair one to one. With no detail, all four
    /// labels are emptied.
    /// </summary>
    private void OnDetailChanged()
    {
        ScChampionCupFightDetail scc = CoffeeSportMgr.Detail;

        if(scc != null)
        {
            exp.text = (scc.exp + scc.vipexp).ToString(CultureInfo.InvariantCulture);
            honor.text = (scc.bloodgem + scc.firstwinbloodgem + scc.gunpartshonor).ToString(CultureInfo.InvariantCulture);
            gem.text = (scc.gold + scc.rewarddiamond).ToString(CultureInfo.InvariantCulture);
            gold.text = (scc.money + scc.vipmoney + scc.rewardgold).ToString(CultureInfo.InvariantCulture);
        }
        else
        {
            exp.text = honor.text = gem.text = gold.text = string.Empty;
        }
    }

    #region IMarshalableBehavior implementation
    /// <summary>
    /// Puts the eleven scene references in ResourceHolder slots 0 to 10 and writes nothing to os.
    /// unmarshal reads the same slots in the same order, so a change to one list must be made to
    /// the other.
    /// </summary>
    public OctetsStream marshal(OctetsStream os)
    {
        ResourceHolder loader = GetComponent<ResourceHolder>();
        if(loader == null)
            loader = gameObject.AddComponent<ResourceHolder>();
        
        loader.holdedResource = new UnityEngine.Object[11];
        loader.holdedResource[0] = fx_cc.gameObject;
        loader.holdedResource[1] = fx_ec.gameObject;
        loader.holdedResource[2] = cc_final;
        loader.holdedResource[3] = cc_text;
        loader.holdedResource[4] = ec_final;
        loader.holdedResource[5] = ec_text;
        loader.holdedResource[6] = reward;
        loader.holdedResource[7] = gem;
        loader.holdedResource[8] = gold;
        loader.holdedResource[9] = honor;
        loader.holdedResource[10] = exp;
        return os;
    }

    /// <summary>
    /// Without a ResourceHolder every field keeps its value. Slots 0 and 1 hold GameObjects and go
    /// through Util.UnmarshalBehaviourAsType; the other slots are cast directly.
    /// </summary>
    public OctetsStream unmarshal(OctetsStream os)
    {
        ResourceHolder loader = GetComponent<ResourceHolder>();
        if(loader == null)
            return os;
        
        fx_cc = Util.UnmarshalBehaviourAsType<CCChampionFXItem>(loader.holdedResource[0]);
        fx_ec = Util.UnmarshalBehaviourAsType<CCChampionFXItem>(loader.holdedResource[1]);

        cc_final = (GameObject)loader.holdedResource[2];
        cc_text = (EffectController)loader.holdedResource[3];
        ec_final = (GameObject)loader.holdedResource[4];
        ec_text = (EffectController)loader.holdedResource[5];
        reward = (GameObject)loader.holdedResource[6];
        gem  = (UILabel)loader.holdedResource[7];
        gold = (UILabel)loader.holdedResource[8];
        honor = (UILabel)loader.holdedResource[9];
        exp = (UILabel)loader.holdedResource[10];
        return os;
    }
    #endregion
}
