/*
 * Builds the prize list inside a UITable. Show instantiates one equipTalentItem child per lottery
 * or endless exchange from GameData, starts its ExchangePrizeItem render coroutine on this
 * manager, and repositions the table. Created objects are tracked in prizes and destroyed when
 * this component is disabled, so the next Show starts from an empty table.
 */
using UnityEngine;
using System.Collections.Generic;

using com.syvanex.data;

public class ExchangePrizeMgr : MonoBehaviour {
	public GameObject equipTalentItem;
	public UITable table;
	
	readonly List<GameObject> prizes = new List<GameObject>();

	public void Show (ExchangeType type) {
		switch(type)
        {
        case ExchangeType.Lottery:
            foreach (var pair in GameData.instance.LotteryExchanges)
            {
                var prize = NGUITools.AddChild (table.gameObject, equipTalentItem);
                prizes.Add(prize);
                
                var script = prize.GetComponent<ExchangePrizeItem>();
                StartCoroutine(script.RenderTask(pair.Value));
            }
            break;
        case ExchangeType.Endless:
            foreach(var exchange in GameData.instance.ListEndlessExchanges)
            {
                var prize = NGUITools.AddChild (table.gameObject, equipTalentItem);
                prizes.Add(prize);
                
                var script = prize.GetComponent<ExchangePrizeItem>();
                StartCoroutine(script.RenderTask(exchange));
            }
            break;
        
        }

		// Reposition runs right after the children are created, before their render coroutines
		// have filled in the cells.
		table.Reposition ();
	}

	public void OnDisable()
	{
		for(int i=0; i<prizes.Count; i++)
		{
			Destroy(prizes[i]);
		}
		
		prizes.Clear();
	}
}
