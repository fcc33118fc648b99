/*
 * Offers a new equipment tab for gems: OnEnable shows the price, and onComfirm buys the tab or
 * opens recharge when gems fall short.
 */
using UnityEngine;


public class GetEquipBar : Dialog
{
    public UILabel content;

    public override void Awake()
    {
        base.Awake();
        content = this.transform.FindChild("SkillInfo").GetComponent<UILabel>();
    }

    public void onComfirm()
    {
        if (UserManager.GetGem() >= NextGroupGem)
        {
            EquipManager.CreateNewEquipTab();
        }
        else
        {
            RechargeManager.ShowRechargeWindow(false);
        }

        DialogMgr.Hide(this, false);
    }

    public override void OnEnable()
    {
        base.OnEnable();
        if (content != null)
        {
            int groupGem = this.NextGroupGem;
            this.content.text = TextPool.Get(379, groupGem);
        }
    }

    int NextGroupGem
    {
        get
        {
            // Price of the next tab; with two tabs owned, it looks up the cost for tab 3.
            return GameData.instance.GetEquipGroupGem(EquipManager.EquipCount + 1);
        }
    }
}
