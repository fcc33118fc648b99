/*
 * Hosts the champion cup entry window: three buttons open the help page and the task and chart
 * dialogs, and RenderTask fills the cup list from CoffeeSportMgr.ChampionCups when that list
 * exists. While enabled it listens for window changes and clears the cup and room state on each
 * one. marshal and unmarshal keep four references in a ResourceHolder array in a fixed order.
 */
using com.syvanex;
using com.syvanex.data;
using com.syvanex.io;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class ChampionCupWindow : Window, IMarshalableBehavior, IMarshalableBehaviorPrev1219
{
	public const int MarshalId = 21;

	public GameObject note;
	public GameObject task;
	public GameObject chart;
	public ChampionCupItemMgr cups;

	public override void Awake()
	{
		base.Awake();
		UIEventListener.Get(note).onClick += OnNote;
		UIEventListener.Get(task).onClick += OnTask;
		UIEventListener.Get(chart).onClick += OnChart;
		cups.NoSelected = true;
	}

	private void OnNote(GameObject go)
	{
		HelpDialog.Help(HelpDialog.Type.ChampionCup);
	}

	private void OnTask(GameObject go)
	{
		DialogMgr.Load("CCTaskDialog", false);
	}

	private void OnChart(GameObject go)
	{
		DialogMgr.Load("CCChartDialog", false);
	}

	protected override IEnumerator RenderTask()
	{	
		IList<ChampionCup> cups_data = CoffeeSportMgr.ChampionCups;
		// A null cup list leaves the list component untouched.
		if(cups_data != null)
		{
			this.cups.SetDataSouce(cups_data);
			StartCoroutine(cups.RenderTask());
		}
		yield break;
	}
	
	protected void OnEnable()
	{
		WindowMgr.onWindowChanged += OnWindowChanged;
	}

	public override void OnDisable()
	{
		base.OnDisable();
		WindowMgr.onWindowChanged -= OnWindowChanged;
	}

	/// <summary>
	/// Any window change, whatever window is passed in, clears CoffeeSportMgr and the current room.
	/// </summary>
	private void OnWindowChanged(Window w)
	{
		CoffeeSportMgr.Clear();
		CurrentRoom.instance.Clear();
	}

	/// <summary>
	/// Declared new, hiding the base class method of the same name.
	/// </summary>
	public new OctetsStream marshal(OctetsStream os)
	{
		ResourceHolder holder = GetComponent<ResourceHolder>();
		if (holder == null)
			holder = gameObject.AddComponent<ResourceHolder>();
		holder.holdedResource = new Object[] {
			note,
			task,
			chart,
			cups.gameObject,
		};
		return os;
	}

	public new OctetsStream unmarshal(OctetsStream os)
	{
		ResourceHolder holder = GetComponent<ResourceHolder>();
		if (holder == null)
			return os;
		note = (GameObject)holder.holdedResource[0];
		task = (GameObject)holder.holdedResource[1];
		chart = (GameObject)holder.holdedResource[2];
		cups = Util.UnmarshalBehaviourAsType<ChampionCupItemMgr>(holder.holdedResource[3]);
		return os;
	}
}
