/*
 * One row of four talent cells. It shows a lock overlay while used research points are below the
 * first talent's unlockPoints. Only a row whose first talent id leaves remainder 1 by Columns is
 * checked, and the check reruns on each ResearchAdded event.
 */
using UnityEngine;
using com.syvanex.data;

public class EquipTalentLayer : MonoBehaviour {
	public const int Columns = 4;
	public EquipTalentItem item1;
	public EquipTalentItem item2;
	public EquipTalentItem item3;
	public EquipTalentItem item4;
	public GameObject lockObj;
	public UILabel lockLabel;
	
	protected void OnEnable()
	{
		TalentManager.ResearchAdded += OnResearchAdded;
	}
	
	protected void OnDisable()
	{
		TalentManager.ResearchAdded -= OnResearchAdded;
	}
	
	private void OnResearchAdded(int id,int point)
	{
		RefreshLockObj();
	}
	
	public void RefreshLockObj()
	{
		// Example: with Columns 4, first id 5 gives 5 % 4 == 1 and is checked, and id 6 is not.
		if(lockObj != null && item1.talentid % Columns == 1)
		{
			bool locked = TalentManager.UsedResearchPoint < item1.talent.unlockPoints;
			
			lockObj.SetActive(locked);
			lockLabel.text = locked ? TextPool.Get(357,item1.talent.unlockPoints) : string.Empty;
			item1.Lock(locked);
			item2.Lock(locked);
			item3.Lock(locked);
			item4.Lock(locked);
		}
	}
}
