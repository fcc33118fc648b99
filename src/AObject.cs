/*
 * Abstract base component: Synch stores the id, and the remaining virtual hooks are empty for
 * subclasses to override.
 */
using UnityEngine;
using com.syvanex.data;

public abstract class AObject : MonoBehaviour
{
	public int id;

	public virtual void Attack(object data = null)
	{
	}

	protected virtual void Synch(int id)
	{
		this.id = id;
	}

	protected virtual void Awake()
	{
	}

	protected virtual void PlayEffects()
	{
	}

	protected virtual void StopEffects()
	{
	}
}
