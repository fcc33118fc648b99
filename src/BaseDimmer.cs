/*
 * Base for dimmers: a shared static show/hide callback plus a shown flag.
 */
using UnityEngine;
using System;

public class BaseDimmer : MonoBehaviour
{
	public static Action<bool> dimmerShow;

	public virtual bool isShowed
    {
		get;
		private set;
	}
}
