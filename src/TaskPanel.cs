/*
 * Builds and sorts the daily task list each time the panel is enabled. Other code can rebuild it
 * through the static Refresh, which acts only while a panel instance is enabled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.data;

public class TaskPanel : MonoBehaviour
{
	public TaskEntryMgr entryMgr;

	protected void Awake()
	{
		entryMgr.grid.cellWidth = 880f;
		entryMgr.grid.cellHeight = 130f;
	}
	
    static TaskPanel instance;

    protected void OnEnable()
    {
        instance = this;
        UpdateList();
    }
    
	protected void OnDisable()
	{
		instance = null;
	}
	
	protected void OnDestroy()
	{
		instance = null;
	}

    private void UpdateList()
    {
        int i=0;
        var list=new List<TaskEntryData>(); 
        // Indices start at 1 and follow the order of GameData's task list.
        foreach( var dTask in GameData.instance.DailyTasks )
        {
            i++;
            list.Add( new TaskEntryData(){ task=dTask, progress=ActivityManager.GetDailyTaskProgress(dTask.id), index=i } );
        }

        // List.Sort is not stable, so Compare falls back to index to keep ties in list order.
        list.Sort(Compare);

        entryMgr.SetDataSouce(list);
		StartCoroutine (entryMgr.RenderTask ());
    }

    public static void Refresh()
    {
        if (instance != null)
        {
            instance.UpdateList();
        }
    }

    static int Compare(TaskEntryData d1, TaskEntryData d2)
    {
        // Claimable tasks come first, and tasks with negative progress come last; each of these
        // groups is kept in index order.
        if (d1.progress >= d1.task.times && d2.progress >= d2.task.times)
            return d1.index - d2.index;
        if (d1.progress >= d1.task.times)
            return -1;
        if (d2.progress >= d2.task.times)
            return 1;

        if (d1.progress < 0 && d2.progress < 0)
            return d1.index - d2.index;
        if (d1.progress < 0)
            return 1;
        if (d2.progress < 0)
            return -1;

        // The rest are ordered by completion ratio, descending, through cross-multiplication. For
        // example, 2/5 against 1/2 gives 2*2 - 1*5 = -1, which is negated to 1, so the 1/2 task
        // comes first.
        int abc = d1.progress * d2.task.times - d2.progress * d1.task.times;
        return abc != 0 ? -abc : (d1.index - d2.index);
    }
}
