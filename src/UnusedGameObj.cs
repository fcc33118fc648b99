/*
 * Lets a GameObject convert implicitly into this record, stamped with the current Time.time.
 */
using UnityEngine;

internal class UnusedGameObj
{
	public GameObject go;
	public float createdTime;

	public static implicit operator UnusedGameObj(GameObject go)
	{
		return new UnusedGameObj { go = go, createdTime = Time.time };
	}
}
