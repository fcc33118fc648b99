/*
 * Fills the gold, honor and description labels from one of three tiers each time the modal is
 * enabled. Week card B is checked before card A, and with neither the global config's no-card
 * values are used. The number in the description is the tier's count minus LimitData.numOneDay,
 * and the description is hidden while GlobalConfigs.isInReview is set.
 */
using System.Globalization;
using com.syvanex.user;
using UnityEngine;

public class WinRewardModal : BaseModal
{
    public GameObject confirm;
    public UILabel winGold;
    public UILabel winHonor;
    public UILabel winDesc;

    public override void Awake()
    {
        base.Awake();
        UIEventListener.Get(confirm).onClick += OnConfirm;
        if (winGold == null)
        {
            // Falls back to the Gold/Honor child when no gold label was assigned in the inspector.
            winGold = transform.FindChild("Gold/Honor").GetComponent<UILabel>();
        }
    }

    public override void OnEnable()
    {
        base.OnEnable();
        if (GlobalConfigs.isInReview)
        {
            winDesc.gameObject.SetActive(false);
        }
        LimitData.numChanged = false;
        if (ActivityManager.leftWeekCardBTime() > 0)
        {
            winGold.text = LimitData.GoldInWeekCardB.ToString();
            winHonor.text = LimitData.HonorInWeekCardB.ToString(CultureInfo.InvariantCulture);
            // For example, with NumInWeekCardB at 10 and numOneDay at 3, the text gets 7.
            winDesc.text = TextPool.Get(503, LimitData.NumInWeekCardB - LimitData.numOneDay);
        }
        else if (ActivityManager.leftWeekCardATime() > 0)
        {
            winGold.text = LimitData.GoldInWeekCardA.ToString();
            winHonor.text = LimitData.HonorInWeekCardA.ToString(CultureInfo.InvariantCulture);
            winDesc.text = TextPool.Get(502, LimitData.NumInWeekCardA - LimitData.numOneDay);
        }
        else
        {
            winGold.text = CsGlobalConfig.instance.goldNoWeekCard.ToString();
            winHonor.text = CsGlobalConfig.instance.honorNoWeekCard.ToString(CultureInfo.InvariantCulture);
            winDesc.text = TextPool.Get(501, CsGlobalConfig.instance.numNoWeekCard - LimitData.numOneDay);
        }
    }

    void OnConfirm(GameObject go)
    {
        ModalMgr.Hide(this);
    }
}
