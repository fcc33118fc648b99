/*
 * Fills four DecorationItem slots from the purchasing actor's subjoin dictionary. Values go to
 * head, face, Spine and Pelvis in ascending key order, and any leftover slot gets -1 so it renders
 * empty.
 */
using System.Collections.Generic;
using com.syvanex.data;
using UnityEngine;

public class Decorations : MonoBehaviour
{
	public const int Cells = 4;

	public DecorationItem head;
	public DecorationItem face;
	public DecorationItem Spine;
	public DecorationItem Pelvis;


    private readonly List<DecorationItem> items = new List<DecorationItem>();
    protected void Awake()
    {
		items.Add(head);
		items.Add(face);
		items.Add(Spine);
		items.Add(Pelvis);

    }

	/// <summary>
	/// Example: {3:501, 1:402} gives [402, 501], so head and face render those two and Spine and
	/// Pelvis get -1; a null dictionary empties all four.
	/// </summary>
	public void Render(int textid)
	{
		int i=0;

		Dictionary<int, int> subjoin = DepotManager.GetSubjoin(EquipManager.purchasingActor.id);
		if (subjoin != null) {
			List<int> equipIds = toValue(subjoin);
			var count = Mathf.Min (items.Count, equipIds.Count);
			for (i = 0; i < count; i++) {
				StartCoroutine (items[i].RenderTask (equipIds [i], textid));
			}
		}
		for (; i < items.Count; i++) {
			StartCoroutine (items[i].RenderTask (-1, textid));
		}
	}

	public static List<int> toValue(Dictionary<int,int> dic)
	{
		List<int> keys = new List<int>();
		foreach (int key in dic.Keys)
		{
			keys.Add(key);
		}
		keys.Sort();

		List<int> values = new List<int>();
		for (int i = 0; i < keys.Count; i++)
			values.Add(dic[keys[i]]);
		return values;
	}
}
