/*
 * Lets the player pick a fusion target. On show it lists every fusion with a nonzero exchange,
 * showing its partsId and the depot count for the fusion's key; picking a row hides the dialog and
 * passes the chosen id to goalSelected.
 */
using System.Collections.Generic;
using com.syvanex.data;

public class ChooseGoalchip : Dialog
{
    public System.Action<int> goalSelected;

    public GoalChipList goalChipList;

    public override void Awake()
    {
        base.Awake();
        goalChipList.onItemSelected += GoalChipListOnOnItemSelected;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // Clears the rows left over from a previous showing.
        goalChipList.Reset(true);
    }

    public void OnShowDialog()
    {
        var goals = new List<GoalChipInfo>();

        var fusions = GameData.instance.fusions;
        foreach (var fusion in fusions)
        {
            if (fusion.Value.exchange == 0)
                continue;
            var goalChipInfo = new GoalChipInfo
                       {  id = fusion.Value.partsId,
                          exchange = fusion.Value.exchange,
                          amount = DepotManager.GetItemCount(fusion.Key)
                       };

            goals.Add(goalChipInfo);
        }

        goalChipList.SetDataSouce(goals);
        StartCoroutine(goalChipList.RenderTask());
    }


    void GoalChipListOnOnItemSelected(BaseListItem<GoalChipInfo> baseListItem)
    {
        // Hides first, then notifies; if goalSelected is unset, picking a row only closes the
        // dialog.
        DialogMgr.Hide(this, false);
        if (goalSelected != null)
        {
            goalSelected(baseListItem.data.id);
        }
    }
}
