/*
 * A list row that shows one quick chat phrase. Awake is overridden with an empty body, so the base
 * Awake does not run. A single label reference travels through a ResourceHolder slot.
 */
using System.Collections;
using com.syvanex.data;
using UnityEngine;

public class CCQuickChatItem : BaseListItem<CCChat>, com.syvanex.io.IMarshalableBehavior, com.syvanex.io.IMarshalableBehaviorPrev1219
{
	public const int MarshalId = 36;

	public UILabel content;

	public override void Awake()
	{ }

	protected override IEnumerator RenderTask()
	{
		// Finishes in one step; nothing is loaded.
		content.text = data.word;
		yield break;
	}

	public com.syvanex.io.OctetsStream marshal(com.syvanex.io.OctetsStream os)
	{
		var holder = GetComponent<ResourceHolder>();
		if (holder == null) holder = gameObject.AddComponent<ResourceHolder>();

		holder.holdedResource = new Object[1];
		holder.holdedResource[0] = content;
		return os;
	}

	public com.syvanex.io.OctetsStream unmarshal(com.syvanex.io.OctetsStream os)
	{
		var holder = GetComponent<ResourceHolder>();
		if (holder == null) return os;

		content = (UILabel)holder.holdedResource[0];
		return os;
	}
}
