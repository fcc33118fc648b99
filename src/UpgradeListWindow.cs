/*
 * Lists weapon part groups in a carousel, next to the study point count and buttons that open
 * other windows. The first render splits the groups into legend and common lists by their first
 * item. Every render then sorts the commons, puts the legends in front when a legend chip or an
 * unclaimed legend exists, and hands the result to the carousel. The comparers look at the version
 * of each item the player currently has.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.syvanex.data;

public class UpgradeListWindow : Window 
{
	public UILabel points;
	public UIButton getPoint;
	public GameObject getByGacha;
	public GameObject exchange;
	public GameObject partCombine;
	public UISprite partCombineRedPointSpr;


	PartsCarousel partsCarousel;
	
	/// <summary>
	/// Guards the one-time split; commons and legends persist across renders while parts is rebuilt
	/// each time.
	/// </summary>
	protected bool parsed;
	protected readonly List<int> commons = new List<int>();
	protected readonly List<int> legends = new List<int>();
	protected readonly List<int> parts = new List<int>();
	
	public override void Awake()
	{
		base.Awake();
		
		// Falls back to child paths under center when the inspector fields are empty.
		if(partCombine==null)
		{
			partCombine = transform.Find("center/PartCombine").gameObject;
		}		
		if(partCombineRedPointSpr==null)
		{
			partCombineRedPointSpr = transform.Find("center/PartCombine/redPointSpr").GetComponent<UISprite>();
		}		

		partsCarousel = GetComponentInChildren<PartsCarousel>();
		
		UIEventListener.Get(getPoint.gameObject).onClick += OnGetPoint;
		UIEventListener.Get(getByGacha).onClick += OnGetByGacha;
		UIEventListener.Get(exchange).onClick += OnExchange;
		UIEventListener.Get(partCombine).onClick += OnPartCombine;
	}

	void OnPartCombine(GameObject go)
	{
		WindowMgr.LoadWindow("PartCombineWindow");
	}
	
	void OnExchange(GameObject go)
	{
		WindowMgr.LoadWindow("FusionWindow");
	}
	
	public void OnEnable()
	{
		// Shows the current value at once, then follows changes until OnDisable unsubscribes.
		OnStudyPoint(Strengthener.studyPoint);
		Strengthener.StudyPoint += OnStudyPoint;
		
		partCombineRedPointSpr.gameObject.SetActive(PartWindow.CanCombineAnyPart());
	}
	
	public override void OnDisable()
	{
		base.OnDisable();
		Strengthener.StudyPoint -= OnStudyPoint;
	}	
	
	void OnStudyPoint(int pointnum)
	{
		points.text = Formatter.ToMiriade(pointnum);
	}
	
	void OnGetPoint(GameObject go)
	{
		FormMgr.Load("SlotForm");
	}
	
	void OnGetByGacha(GameObject go)
	{
		WindowMgr.LoadWindow("GachaWindow");
	}

	protected override IEnumerator RenderTask ()
	{
		if(!parsed)
		{
			parsed = true;

			// 将部件分成两组
			Dictionary<int, BetterList<int>> partGroups = ResearchData.PartGroups;
			foreach(KeyValuePair<int, BetterList<int>> part in partGroups)
			{
				// Only the first id of each group decides which list the group joins, and it
				// stands for the group.
				int itemid = part.Value.buffer[0];
				if(ResearchData.IsLegend(itemid))
				{
					legends.Add(itemid);
				}
				else
				{
					commons.Add(itemid);
				}
			}
			legends.Sort(CompareLegend);
		}
		parts.Clear();
		parts.AddRange(commons);
		// Sorting on every render lets ownership changes reorder the list.
		parts.Sort(CompareWeapon);
		
		// 有传说赠送券 或 有玩家未领取的传说武器
		if(PromoteLegend.ChipNum > 0
			|| ResearchData.HasLegend())
		{
			// 传说的部件始终在最前面本代码负责排序
			parts.InsertRange(0, legends);
		}
		
		partsCarousel.Render(parts.ToArray());
		yield break;
	}

	
	// 按拥有状态，武器系列进行降序排序
	static int CompareWeapon(int itemid1, int itemid2)
	{
		// 先找到可用的版本
		Item item1 = GetCurrentVersionItem(itemid1);
		Item item2 = GetCurrentVersionItem(itemid2);
		// With both items owned, families 5 and 3 give family 2 and a result of -2, so family 5
		// sorts first.
		bool has1 = DepotManager.Contains(item1.id);
		bool has2 = DepotManager.Contains(item2.id);
		int family = item1.family - item2.family;
		int star = item1.star - item2.star;

		// 拥有的放在没有的前面
		if(has1 && has2)
		{
			if(family != 0) { return -family; }
			if(star != 0) { return -star; }
			return item1.id - item2.id;
		}
		if(has1) { return -1; }
		if(has2) { return 1; }

		// 按系列分
		if(family != 0) { return -family; }

		// 再按星级分
		if(star != 0) { return -star; }
		return item1.id - item2.id;
	}

	// 传说武器按系列，星级进行降序排序
	static int CompareLegend(int itemid1, int itemid2)
	{
		// 先找到可用的版本
		Item item1 = GetCurrentVersionItem(itemid1);
		Item item2 = GetCurrentVersionItem(itemid2);
		
		// 传说系列
		int family = item1.family - item2.family;
		if(family != 0) { return -family; }
		// 然后星级
		int star = item1.star - item2.star;
		if(star != 0) { return -star; }
		// 最后使用物品编号
		return item1.id - item2.id;
	}

	static Item GetCurrentVersionItem(int itemid)
	{
		// Swaps in the item whose id DepotManager records for this model type, if that id differs;
		// otherwise keeps the requested item.
		Item item1 = GameData.instance.getItem(itemid);
		ItemIdVersion version = DepotManager.GetVersion(item1.modelType);
		if(version != null && version.id != itemid)
		{
			return GameData.instance.getItem(version.id);
		}
		return item1;
	}
}
