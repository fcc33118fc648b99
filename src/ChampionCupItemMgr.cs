/*
 * A list component for cups. marshal stores its grid and two prefab references in ResourceHolder
 * slots and writes five list settings into the stream, and unmarshal reads them back in the same
 * order.
 */
using com.syvanex.data;
using UnityEngine;

public class ChampionCupItemMgr : ListComponent<ChampionCup>, com.syvanex.io.IMarshalableBehavior, com.syvanex.io.IMarshalableBehaviorPrev1219
{
	public const int MarshalId = 33;

	public com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream os)
	{
		var holder = GetComponent<ResourceHolder>();
		if (holder == null) holder = gameObject.AddComponent<ResourceHolder>();

		holder.holdedResource = new Object[3];
		holder.holdedResource[0] = grid;
		holder.holdedResource[1] = listItemPrefab;
		holder.holdedResource[2] = highlightPrefab;
		// Writes one int, three booleans, then animType as an int; unmarshal reads in exactly this
		// order.
		os.marshal(loadThreshold)
		  .marshal(useSpawner)
		  .marshal(showDimmerWhileLoading)
		  .marshal(autoSelectFirst)
		  .marshal((int)animType);
		return os;
	}

	public com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream os)
	{
		// Settings are read before the holder check, so the stream is consumed even when no holder
		// exists.
		loadThreshold = os.unmarshal_int();
		useSpawner = os.unmarshal_boolean();
		showDimmerWhileLoading = os.unmarshal_boolean();
		autoSelectFirst = os.unmarshal_boolean();
		animType = (UIGrid.AnimationType)os.unmarshal_int();

		var holder = GetComponent<ResourceHolder>();
		if (holder == null) return os;

		grid = (UIGrid)holder.holdedResource[0];
		listItemPrefab = (GameObject)holder.holdedResource[1];
		highlightPrefab = (GameObject)holder.holdedResource[2];
		return os;
	}
}
