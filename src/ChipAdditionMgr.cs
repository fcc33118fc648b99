/*
 * List component for ChipAdditionData rows that marshals itself. Three object references go into a
 * ResourceHolder component and five settings into the OctetsStream. unmarshal must read both in
 * exactly the order marshal wrote them.
 */
using UnityEngine;
using com.syvanex.io;

public class ChipAdditionMgr : ListComponent<ChipAdditionData>, IMarshalableBehavior {
	public const int MarshalId = 58;

	public OctetsStream marshal (OctetsStream os)
	{
		ResourceHolder rh = base.GetComponent<ResourceHolder>();
		if (rh == null) rh = base.gameObject.AddComponent<ResourceHolder>();
		// marshal ref object
		int refid = 0; int refcnt = 3;
		rh.holdedResource = new Object[refcnt];
		rh.holdedResource [refid++] = this.grid;
		rh.holdedResource [refid++] = this.listItemPrefab;
		rh.holdedResource [refid++] = this.highlightPrefab;
		// marshal self
		os.marshal (this.loadThreshold);
		os.marshal (this.useSpawner);
		os.marshal (this.showDimmerWhileLoading);
		os.marshal (this.autoSelectFirst);
		os.marshal ((int)this.animType);
		return os;
	}

	public OctetsStream unmarshal (OctetsStream os)
	{
		ResourceHolder rh = base.GetComponent<ResourceHolder>();
		// Returning here also skips the stream reads, leaving the stream position unchanged for
		// whatever reads next.
		if(rh == null) return os;
		// unmarshal ref object
		int refid = 0;
		this.grid = (UIGrid)rh.holdedResource[refid++];
		this.listItemPrefab = (GameObject)rh.holdedResource[refid++];
		this.highlightPrefab = (GameObject)rh.holdedResource[refid++];
		// unmarshal self
		this.loadThreshold = os.unmarshal_int ();
		this.useSpawner = os.unmarshal_boolean ();
		this.showDimmerWhileLoading = os.unmarshal_boolean ();
		this.autoSelectFirst = os.unmarshal_boolean ();
		// The enum travels as its integer value, so reordering UIGrid.AnimationType changes what
		// stored data restores.
		this.animType = (UIGrid.AnimationType)os.unmarshal_int ();
		return os;
	}
}
