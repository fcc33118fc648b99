/*
 * Builds the talent grid by grouping GameData research talent ids, in enumeration order, into rows
 * of four. Each full row gets an instantiated EquipTalentLayer with ids assigned, item icon
 * coroutines started on this manager and its lock refreshed. Disabling destroys every row it
 * created.
 */
using System.Collections.Generic;
using UnityEngine;

public class EquipTalentMgr : MonoBehaviour {
	public GameObject equipTalentLayer;
	public UITable table;
	
	private readonly List<GameObject> talentItems = new List<GameObject>();
	
	public void Show()
	{
		List<int> tids = new List<int>();
		foreach (var t in GameData.instance.ResearchTalents)
		{
			tids.Add(t.Key);
			// Only full groups become rows; e.g. 10 talents give two rows and the last two ids get
			// no cell.
			if(tids.Count >= EquipTalentLayer.Columns){
				GameObject talentLayer = NGUITools.AddChild(table.gameObject,equipTalentLayer);
				talentItems.Add(talentLayer);
				
				EquipTalentLayer ret = talentLayer.GetComponent<EquipTalentLayer>();
				ret.item1.talentid = tids[0];
				ret.item2.talentid = tids[1];
				ret.item3.talentid = tids[2];
				ret.item4.talentid = tids[3];
				StartCoroutine(ret.item1.RenderTask());
				StartCoroutine(ret.item2.RenderTask());
				StartCoroutine(ret.item3.RenderTask());
				StartCoroutine(ret.item4.RenderTask());
				ret.RefreshLockObj();
				tids.Clear();
			}
		}

		// Repositions once after all rows are added.
		table.Reposition();
	}
	
	public void OnDisable()
	{
		for(int i=0; i<talentItems.Count; ++i)
		{
			Object.Destroy(talentItems[i]);
		}
		talentItems.Clear();
	}
}
