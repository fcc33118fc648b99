/*
 * Every physics step, copies the parent's local rotation onto this object, overwriting whatever
 * rotation it had; warmup does nothing.
 */
using UnityEngine;

public class AShieldPossession : MonoBehaviour
{
	private Transform cachedTrans;

	public void Awake()
	{
		cachedTrans = transform;
	}

	/// <summary>
	/// 在FixedUpdate里强行同步父节点的旋转
	/// 覆盖动画里可能会有的旋转同步
	/// </summary>
	public void FixedUpdate()
	{
		if (cachedTrans.parent != null)
		{
			cachedTrans.localRotation = cachedTrans.parent.localRotation;
		}
	}

	public static void warmup()
	{
	}
}
