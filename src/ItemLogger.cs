/*
 * Maps drop ids to the AItemPicker on each spawned drop object, so drops can be looked up by id
 * and destroyed one at a time or all together through Spawner.
 */
using System.Collections.Generic;
using UnityEngine;
using client;

public sealed class ItemLogger
{
	static readonly Dictionary<int, AItemPicker> items = new Dictionary<int, AItemPicker>();

	public static void Add(int id, GameObject obj)
	{
		// Re-adding an id replaces the entry without destroying the earlier object.
		if (items.ContainsKey(id))
		{
			items.Remove(id);
		}
		items.Add(id, obj.GetComponent<AItemPicker>());
	}

	public static AItemPicker GetItem(int id)
	{
		AItemPicker item;
		return items.TryGetValue(id, out item) ? item : null;
	}

	/// <summary>
	/// Returns the picker even after its object is destroyed, or null for an unknown id.
	/// </summary>
	public static AItemPicker Remove(int id)
	{
		AItemPicker item;
		if (items.TryGetValue(id, out item))
		{
			items.Remove(id);
			if (item != null && item.gameObject != null)
			{
				Spawner.Destroy(item.gameObject);
			}
		}
		return item;
	}

	public static void Destroy()
	{
		foreach (AItemPicker item in items.Values)
		{
			if (item != null && item.gameObject != null)
			{
				// Params are reset to an empty DropInfo before the object goes back through
				// Spawner.
				item.SetParams(new DropInfo());
				Spawner.Destroy(item.gameObject);
			}
		}
		items.Clear();
	}	
}
