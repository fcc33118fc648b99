/*
 * Fills two progress bars and labels with today's honor and gold gains measured against daily
 * caps. The caps come from CsGlobalConfig and depend on whether a month card still has time left.
 * The values are read again each time the component is enabled.
 */
using UnityEngine;

public class HonorLimitMonth : MonoBehaviour
{

    // Fields
    public UISlider sliderHornor;
    public UILabel txtHornor;
    public UISlider sliderGold;
    public UILabel txtGold;

    // Methods
    public void Awake()
    {
    }

    public void OnEnable()
    {
        bool monthCardTime = ActivityManager.leftMonthCardTime() > 0;
        int goldGainCounts = UserManager.GoldGainCounts;
        int honorOneDay = LimitData.honorOneDay;
        // Bar value is the gain divided by the cap, e.g. 300 honor against a cap of 1200 gives
        // 0.25 and the text 300/1200.
        if (monthCardTime)
        {
            this.sliderHornor.sliderValue = ((float)honorOneDay) / ((float)CsGlobalConfig.instance.honorInMonthCard);
            this.sliderGold.sliderValue = ((float)goldGainCounts) / ((float)CsGlobalConfig.instance.goldInMonthCard);
            this.txtHornor.text = string.Format("{0}/{1}", honorOneDay, CsGlobalConfig.instance.honorInMonthCard);
            this.txtGold.text = string.Format("{0}/{1}", goldGainCounts, CsGlobalConfig.instance.goldInMonthCard);
        }
        else
        {
            this.sliderHornor.sliderValue = ((float)honorOneDay) / ((float)CsGlobalConfig.instance.honorNoMonthCard);
            this.sliderGold.sliderValue = ((float)goldGainCounts) / ((float)CsGlobalConfig.instance.goldNoMonthCard);
            this.txtHornor.text = string.Format("{0}/{1}", honorOneDay, CsGlobalConfig.instance.honorNoMonthCard);
            this.txtGold.text = string.Format("{0}/{1}", goldGainCounts, CsGlobalConfig.instance.goldNoMonthCard);
        }
    }
}
