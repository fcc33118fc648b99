/*
 * Base for trigger volumes. Awake makes the collider a trigger on layer 2 and ensures a kinematic,
 * gravity-free, fully frozen rigidbody, so trigger events fire while physics never moves the
 * object. Subclasses override the empty handlers and use GetActivator to pick the Warrior that
 * caused the event.
 */
using UnityEngine;

/// <summary>
/// 透明区域
/// </summary>
[RequireComponent (typeof(Collider))]
public class ATransparentArea : MonoBehaviour
{
	protected virtual void Awake()
	{
		NGUITools.SetLayer(gameObject, 2);
		
		collider.isTrigger = true;
		// Unity sends trigger messages only when a rigidbody is involved.
		if (rigidbody == null) {
			gameObject.AddComponent<Rigidbody> ();
		}
		if (rigidbody != null)
		{
			rigidbody.useGravity = false;
			rigidbody.isKinematic = true;
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		}
	}

	public virtual void OnTriggerEnter(Collider c)
	{
	}
	
	public virtual void OnTriggerStay(Collider c)
	{
	}
	
	public virtual void OnTriggerExit(Collider c)
	{
	}

	/// <summary>
	/// With limitFP the Warrior must be on the collider's own object, alive and the user; without
	/// it, any live Warrior on the object or its parents counts.
	/// </summary>
	protected Warrior GetActivator(Collider c, bool limitFP = true)
	{
		if (limitFP)
		{
			// 仅fp可以激活.
			var player = c.gameObject.GetComponent<Warrior>();
			return player != null && player.alive && player.isUser ? player : null;
		}
		var p = NGUITools.FindInParents<Warrior> (c.gameObject);
		return p != null && p.alive ? p : null;
	}
}
