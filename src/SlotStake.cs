/*
 * Radio-style stake toggle: Select checks this stake and unchecks each sibling under the same
 * parent. The state is kept in a field so OnEnable can reapply it.
 */
using UnityEngine;

public class SlotStake : MonoBehaviour
{
	private Transform root;
	private GameObject check;
	private bool checkState = false;
	private SlotStake[] stakes = null;
	
	public void Awake()
	{
		root = transform.parent;
		check = transform.FindChild("Checked").gameObject;
		stakes = root.GetComponentsInChildren<SlotStake>(true);
	}
	
	public void OnEnable()
	{
		Check(checkState);
	}
	
	public void Select()
	{
		Check(true);
		
		if (null != root && null != stakes)
		{
			for (int i = 0, j = stakes.Length; i < j; ++i)
			{
				SlotStake ss = stakes[i];
				
				if (ss != this && ss.root == root)
				{
					ss.Check(false);
				}
			}
		}
	}
	
	private void Check(bool state)
	{
		checkState = state;
		
		if (null != check)
		{
			check.SetActive(state);
		}
	}
}
