/*
 * Ammo supply zone: while the live user Warrior is inside the sphere, the bomb panel shows the
 * supply option, and it hides it when that Warrior leaves. Other colliders only reach the base
 * handlers.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(SphereCollider))]
public class APropArea : ATransparentArea
{
	public enum Type : int
	{
		Ammo = 0,
	}

	public Type type;

	public override void OnTriggerEnter(Collider c)
	{
		// With the default argument, only a live user Warrior on the collider's own object counts.
		var player = GetActivator(c);
		if (player != null)
		{
			switch (type)
			{
			case Type.Ammo:
				BombPanel.Instance.ShowSupply(true);
				break;
			}
		}

		base.OnTriggerEnter (c);
	}

	public override void OnTriggerStay(Collider c)
	{
		var player = GetActivator(c);
		if (player != null)
		{
			switch (type)
			{
			case Type.Ammo:
				// The panel is shown again on every stay step, not only on entry.
				BombPanel.Instance.ShowSupply(true);
				break;
			}
		}
		
		// This passes the stay event to the base stay handler.
		base.OnTriggerStay (c);
	}
	
	public override void OnTriggerExit(Collider c)
	{
		var player = GetActivator(c);
		if (player != null)
		{
			switch (type)
			{
			case Type.Ammo:
				BombPanel.Instance.ShowSupply(false);
				break;
			}
		}
		
		base.OnTriggerExit (c);
	}
}
