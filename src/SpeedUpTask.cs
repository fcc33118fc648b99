/*
 * Confirm dialog whose slider picks how much proficiency to add to a task, at a fixed gem cost per
 * point read in Awake. Slider changes snap near both ends and update the percentage and a
 * chosen/total cost label. Confirming builds a gem price from the chosen amount and hides the
 * dialog. OnDisable resets the slider to the 0 to 1 range at 0 and clears the chosen amount.
 */
using UnityEngine;
using com.syvanex.data;
using com.syvanex.item;

public class SpeedUpTask : ConfirmDialog
{
    public UILabel title;
    public UILabel costVal;
    public UISprite weapon;
    public UILabel proficiency;

    public UISlider process;

    int taskId;

    bool dirty = false;
    bool started = false;

    // 准备升级的熟练度
    int toAddExp;

    // 每点熟练度的消费
    int costForPerExp;

    int curExp;
    int mastery;
 
    public override void Awake()
    {
        base.Awake();
      
        process.onValueChange += onValueChanged;

        // 速升任务的价格是固定的
        com.syvanex.data.Price price = GameData.instance.getPrice(6);
        costForPerExp = price.gem;
    }

    public void setDataSource(int dataSource)
    {
        taskId = dataSource;
    }

    void onValueChanged(float val)
    {
        // Values within 0.005 of either end snap to exactly 0 or 1, both on the slider and in the
        // value used below.
        if (val > 0.995f)
        {
            process.sliderValue = 1f;
            val = 1;
        }

        if (val < 0.005f)
        {
            process.sliderValue = 0f;
            val = 0f;
        }
        if (dirty || !started)
        {
            return;
        }

        // Example: mastery 100, curExp 40, 5 gems per point and the slider at 0.6 give curVal 60,
        // toAddExp 20, a cost of 100 and a total of 300, shown as "100/300".
        int curVal = Mathf.FloorToInt(val*mastery);

        string progress = string.Format("{0}%", curVal);
        proficiency.text = progress;

        float curCost = (mastery - curExp) * costForPerExp;
        toAddExp = curVal - curExp;
        int cost = toAddExp * costForPerExp;

        costVal.text = string.Format("{0}/{1}", cost, curCost);
    }

    public void Render()
    {
        
    }

    public override void onConfirm()
    {
        int cost = toAddExp * costForPerExp;
        com.syvanex.data.Price price = new com.syvanex.data.Price()
        {
            gem = cost,
        };

        if (UserManager.CanBuy(price, 1u, true))
        { 
         
        }

        base.onConfirm();

        DialogMgr.Hide(this, false);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        process.sliderValue = 0f;
        process.minVal = 0f;
        process.maxVal = 1f;
        toAddExp = 0;
    }
}
