/*
 * Shows the player's own battle rewards (exp, gold and blood gem, each with its bonus), the
 * double-reward button, the honor limit and the ranked tier score change. Render fills the labels
 * from the room's self fight detail, shrinks them to zero and starts ShowReward, which pops them
 * in half a second apart. The double-reward result callback is subscribed in Awake and removed in
 * OnDestroy; it redraws the labels with the doubled base values. The tier line refreshes on enable
 * and on every fight-stat event while the panel is enabled.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using com.syvanex;
using com.syvanex.data;
using com.syvanex.fight;
using com.syvanex.user;
using UnityEngine;

public class BattleRewardPanel : MonoBehaviour
{
    public ParticleSystemController dbleRewardEffect;
    public UIImageButton dbleReward;
    public UILabel exp;
    public UILabel gold;
    public UILabel bloodGem;
    public UILabel honorLimit;
    private EffectCharger dbEffect;
    /// <summary>
    /// Set by Render, so that OnEnable does not blank labels that are already filled.
    /// </summary>
    [HideInInspector]
    public bool rendered = false;
    
    private UILabel tier_score_delta;

    public void Awake()
    {
        if (dbleReward)
        {
            dbEffect = dbleReward.GetComponent<EffectCharger>();
            UIEventListener.Get(dbleReward.gameObject).onClick += onDbleReward;
        }
        FightManager.onDoubleReward += onDoubleRewardResult;

        Transform tf = transform.FindChild("RankScore");

        if (tf != null)
        {
            tier_score_delta = tf.GetComponent<UILabel>();
        }

        if (honorLimit == null)
        {
            tf = transform.FindChild("HonorLimit/bloodGemVal");

            if (tf != null)
            {
                honorLimit = tf.GetComponent<UILabel>();
            }
        }
    }

    public void OnEnable()
    {
        if (!rendered)
        {
            exp.text = gold.text = bloodGem.text = string.Empty;
        }

        if (honorLimit != null)
        {
            // The honor limit depends on whether any month-card time is left.
            int honor = (ActivityManager.leftMonthCardTime() > 0) ? CsGlobalConfig.instance.honorInMonthCard : CsGlobalConfig.instance.honorNoMonthCard;

            honorLimit.text = honor.ToString(CultureInfo.InvariantCulture);
        }

        dbleRewardEffect.Stop(true);
        OnPointChanged();
        UserManager.onFightStat += OnFightStat;
    }

    public void OnDisable()
    {
        dbleRewardEffect.Stop(true);
        UserManager.onFightStat -= OnFightStat;
    }

    public IEnumerator Render()
    {
        rendered = true;
        ScSelfFightDetail detail = CurrentRoom.selfFightDetail;
        if (detail == null)
        {
            yield break;
        }

        exp.text = FormReward(detail.exp, detail.vipexp);
        gold.text = FormReward(detail.money, detail.vipmoney);
        bloodGem.text = FormReward(detail.bloodgem, detail.gunpartshonor);

        // The labels start at zero scale and stay invisible until ShowReward tweens them in.
        exp.transform.localScale = gold.transform.localScale = bloodGem.transform.localScale = Vector3.zero;

        StartCoroutine(ShowReward());
        if (dbEffect != null)
        {
            dbEffect.Attach();
        }
    }

    IEnumerator ShowReward()
    {
        // Each label tweens from scale 80 to 20 over 0.5 seconds, in the order blood gem, gold,
        // then exp.
        TweenScale.Begin(bloodGem.gameObject, 0.5f, Vector3.one * 80, Vector3.one * 20);
        yield return new WaitForSeconds(0.5f);
        TweenScale.Begin(gold.gameObject, 0.5f, Vector3.one * 80, Vector3.one * 20);
        yield return new WaitForSeconds(0.5f);
        TweenScale.Begin(exp.gameObject, 0.5f, Vector3.one * 80, Vector3.one * 20);
    }

    private void onDbleReward(GameObject sender)
    {
        // The effect plays on every click. The purchase request is sent only if CanBuy passes for
        // one unit of that price.
        dbleRewardEffect.Play(sender.transform.position, false);

		Price doubleReward = GameData.instance.getPrice(4);
        if (UserManager.CanBuy(doubleReward, 1))
        {
            FightManager.DoubleReward();
        }
    }

    void OnFightStat(ScFightStat stat)
    {
        OnPointChanged();
    }

    void OnPointChanged()
    {
        if (tier_score_delta != null)
        {
            int type = (int)BattleManager.Type;

            // Only battle type 0 shows the tier line; every other type blanks it.
            if (type == 0)
            {
                com.syvanex.data.Tier curr_tier = GameData.instance.GetTierByScore(UserManager.RankPoint);

                // Points earned inside the current tier. Example: 1250 rank points in a tier
                // starting at 1200 gives 50.
                int tierScore = UserManager.RankPoint - curr_tier.score;

                int delta = UserManager.PointDelta;

                StringBuilder builder = new StringBuilder(TextPool.Get(1000, curr_tier.name, tierScore));

                // The change is shown in NGUI colour tags: +15 becomes a green "(+15)", -8 a red
                // "(-8)", and zero adds nothing.
                if (delta > 0)
                {
                    builder.Append("[50dc00](+").Append(delta).Append(")[-]");
                }
                else if (delta < 0)
                {
                    builder.Append("[ff0000](-").Append(-delta).Append(")[-]");
                }

                tier_score_delta.text = builder.ToString();
            }
            else
            {
                tier_score_delta.text = string.Empty;
            }
        }
    }

    static string FormReward(int value, int vipvalue)
    {
        // Example: FormReward(100, 20) gives "100[80ff80]+20[-]", with the bonus drawn in green.
        return string.Format("{0}[80ff80]+{1}[-]", value, vipvalue);
    }

    void onDoubleRewardResult()
    {
        if (dbEffect != null)
        {
            dbEffect.Detach();
        }

        ScSelfFightDetail detail = CurrentRoom.selfFightDetail;
        if (detail == null)
        {
            return;
        }
        // A left shift by one doubles the base value only; the bonus stays as it was. The blood
        // gem label drops its bonus part entirely.
        exp.text = FormReward(detail.exp << 1, detail.vipexp);
        gold.text = FormReward(detail.money << 1, detail.vipmoney);
        bloodGem.text = (detail.bloodgem << 1).ToString(CultureInfo.InvariantCulture);
        dbleReward.isEnabled = false;
        StartCoroutine(ShowReward());
    }

    public void OnDestroy()
    {
        FightManager.onDoubleReward -= onDoubleRewardResult;
    }
}
