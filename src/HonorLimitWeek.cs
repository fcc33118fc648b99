/*
 * Shows the per-win honor and gold bonuses and the daily reward count for the active week card.
 * When neither card has time left, it falls back to the CsGlobalConfig defaults.
 */
using System.Globalization;
using UnityEngine;
public class HonorLimitWeek : MonoBehaviour
{

    // Fields
    public UISprite icon;
    public UILabel honorLimit;
    public UILabel numReward;
    public UILabel goldLimit;

    // Methods
    public void Awake()
    {
    }

    public void OnEnable()
    {
        int cardId = -1;
        int winAddHonor = CsGlobalConfig.instance.honorNoWeekCard;
        int winAddGold = CsGlobalConfig.instance.goldNoWeekCard;
        int rewardNum = CsGlobalConfig.instance.numNoWeekCard;
        // Card A is checked first, so when both cards are active, card A's values (card id 2) are
        // shown.
        if (ActivityManager.leftWeekCardATime() > 0)
        {
            cardId = 2;
            rewardNum = LimitData.NumInWeekCardA;
            winAddHonor = GameData.instance.GetCard(cardId).winAddHonor;
            winAddGold = GameData.instance.GetCard(cardId).winAddGold;
        }
        else if (ActivityManager.leftWeekCardBTime() > 0)
        {
            cardId = 3;
            rewardNum = LimitData.NumInWeekCardB;
            winAddHonor = GameData.instance.GetCard(cardId).winAddHonor;
            winAddGold = GameData.instance.GetCard(cardId).winAddGold;
        }
        this.honorLimit.text = winAddHonor.ToString(CultureInfo.InvariantCulture);
        this.goldLimit.text = winAddGold.ToString(CultureInfo.InvariantCulture);
        // The used count is clamped into 0..rewardNum before formatting, e.g. 7 used with a limit
        // of 5 is passed as 5 and 5.
        this.numReward.text = TextPool.Get(0x191, new object[] { Mathf.Clamp(LimitData.numOneDay, 0, rewardNum), rewardNum });
    }
}
