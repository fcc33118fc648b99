/*
 * Builds an id-keyed task table from the task config the first time the instance is read, then
 * answers lookups by id, returning null for unknown ids.
 */
using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;

public class CsTaskMgr
{
	public const int TalentHP = 1;

	public const int TalentSpeed = 2;

	public const int TalentGrenade = 3;

	public const int TalentMelee = 4;

	private static CsTaskMgr mInstance;

	private static readonly Dictionary<int, Task> tasks = new Dictionary<int, Task>();

	public static CsTaskMgr instance
	{
		get
		{
			return mInstance ?? (mInstance = new CsTaskMgr());
		}
	}

	private CsTaskMgr()
	{
		TaskMgr taskMgr = Config.getCfgData<TaskMgr>();
		foreach (Task item in taskMgr.Task)
		{
			// Indexer assignment lets a later entry with a repeated id replace the earlier one.
			tasks[item.id] = item;
		}
	}

	public Task GetTask(int id)
	{
		if (tasks.Count == 0)
		{
			Debug.Log("task count = 0 ?????");
		}
		Task value;
		bool flag = tasks.TryGetValue(id, out value);
		return flag ? value : null;
	}
}
