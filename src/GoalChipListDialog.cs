/*
 * Row data for goal chips and the list component that hosts them.
 */
using com.syvanex.data;
using com.syvanex.item;

public class GoalChipList : ListComponent<GoalChipInfo>
{
}

public class GoalChipInfo
{
    public int amount;
    public int id;
    public int exchange;
}
