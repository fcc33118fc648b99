/*
 * Shows the total repair cost after a battle and lowers it as equipment is repaired. While
 * enabled, it listens for item repairs and for the last equipment repair. Each repair subtracts
 * that item's cost from the shared fight detail and animates the counter to the new total.
 */
using GPVE = global::com.syvanex.fight;

using System.Collections;
using UnityEngine;
using com.syvanex.fight;
using com.syvanex.data;

public class RewardRepairPanel : MonoBehaviour 
{
    //总修理价格
    public CountAnimation repairCost;

	public IEnumerator Render() 
	{
		ScSelfFightDetail fightDetail = CurrentRoom.selfFightDetail;
		if (fightDetail == null) {
			yield break;
		}
        // Sets the counter's start value from the fight's repair cost.
        repairCost.startValue = fightDetail.reparecost;
	}

	public	void 	OnEnable()
	{
		FightManager.onRepairLastEquip += onLastEquipRepaired;
        EquipManager.onEquipItemRepaired += onEquipItemRepair;
	}
	
	public	void 	OnDisable()
	{
		FightManager.onRepairLastEquip -= onLastEquipRepaired;
        EquipManager.onEquipItemRepaired -= onEquipItemRepair;
	}
	
	void 	onLastEquipRepaired()
	{
        // Repairing the last piece of equipment brings the shown cost to zero.
        repairCost.valueToChange = 0;
	}

    void onEquipItemRepair(int itemid)
    {
        ScSelfFightDetail fight = CurrentRoom.selfFightDetail;
        if (fight == null)
        {
            return;
        }

        int loss;
        // loss stays 0 when the item has no durability loss entry.
        fight.durableloss.TryGetValue(itemid, out loss);
        Item data = GameData.instance.getItem(itemid);
        if (data == null)
            return;

        int cost;
        // Subtracts an item's cost at most once, because the entry is removed afterwards. For
        // example, 100 total minus a cost of 30 leaves 70, clamped at 0.
        if (CurrentRoom.equipRepairCost.TryGetValue(itemid, out cost) && cost > 0)
        {
            fight.reparecost -= cost;
            if (fight.reparecost < 0)
                fight.reparecost = 0;

            repairCost.valueToChange = fight.reparecost;

            CurrentRoom.equipRepairCost.Remove(itemid);
        }
    }
}
