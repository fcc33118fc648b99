/*
 * Shows the player's medal count and a table of all medals; selecting a row copies that medal's
 * name and info into the detail area.
 */
using UnityEngine;
using System.Collections;
using com.syvanex.data;

public class MedalPanel : TPanel
{
    private MedalDetail mMedalDetail;
    private MedalListMgr list;
    public UILabel mendalCount;
    
    public void Awake()
    {
        list = gameObject.GetComponentInChildren<MedalListMgr>();
        list.onItemSelected += OnMedalSelected;
        mMedalDetail = gameObject.GetComponentInChildren<MedalDetail>();
    }

    public override IEnumerator Render()
    {
        // Waits one frame before filling, then loads the medal set into the list and waits for its
        // rows to render.
        yield return 0;
        // Text entry 198 is formatted with the medal count returned by
        // `UserManager.GetMetalCount`.
        mendalCount.text = TextPool.Get(198, UserManager.GetMetalCount());
        list.SetDataSouce(CsRankMgr.instance.getMedals());
        yield return StartCoroutine(list.RenderTask());
    }



    public void OnMedalSelected(BaseListItem<Medal> item)
    {
        Medal meadal = item.data;
        mMedalDetail.medalName.text = meadal.name;
        mMedalDetail.condition.text = meadal.info;
    }
}
