/*
 * Trigger zones that act on any live Warrior found on the collider or its parents. An Audio zone
 * swaps the warrior's step sound to audio id param on entry. On exit it restores the current map's
 * step sound when Exit reports level 0. A Dead zone makes the warrior fall. audioRegions is
 * static, so all zones share one roleid-to-level table until Clear empties it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using client;

[RequireComponent(typeof(Collider))]
public class ASpecialRegion : ATransparentArea
{
	public enum Type : int
	{
		Audio = 0,
		Dead,
	}

	public Type type;

	public int param = 7;

	/// <summary>
	/// The audio regions.
	/// roleid -> level
	/// </summary>
	private static readonly Dictionary<int, int> audioRegions = new Dictionary<int, int>();

	public static void Clear()
	{
		audioRegions.Clear ();
	}

	/// <summary>
	/// A roleid with no entry gets level 1 stored; an existing entry is returned unchanged.
	/// </summary>
	private static int Enter(int roleid)
	{
		int level;
		if (!audioRegions.TryGetValue (roleid, out level))
		{
			audioRegions [roleid] = level = 1;
		}
		return level;
	}

	/// <summary>
	/// Returns the stored level minus one, floored at 0, and 0 for an unknown roleid. One entry
	/// followed by one exit returns 0, so the map sound comes back.
	/// </summary>
	private static int Exit(int roleid)
	{
		int level;
		if (audioRegions.TryGetValue (roleid, out level))
		{
			level--;
			if (level < 0)
				level = 0;
			audioRegions [roleid] = 0;
		}
		return level;
	}

	public override void OnTriggerEnter(Collider c)
	{
		var player = GetActivator(c, false);
		if (player != null)
		{
			switch (type)
			{
			case Type.Audio:
				Enter (player.roleid);
				StepAudio(player, param);
				break;
			case Type.Dead:
				{
					if (player.behaviour != null) 
					{
						player.behaviour.Fall(-1f);
					}
				}break;
			}
		}
		
		base.OnTriggerEnter (c);
	}

	public override void OnTriggerExit(Collider c)
	{
		var player = GetActivator(c, false);
		if (player != null)
		{
			switch (type)
			{
			case Type.Audio:
				var level = Exit (player.roleid);
				if (level <= 0 )
				{
					StepAudio(player, DataPool.CurrentMap.stepAudio);
				}
				break;
			}
		}
		
		base.OnTriggerExit (c);
	}

	private void StepAudio(Warrior warrior, int audioid)
	{
		var audioArg = AudioTools.FromAudio (audioid);
		// Skips ids with no clip and an AudioArg that is already the warrior's step audio.
		if (audioArg != null && audioArg.clip != null && audioArg != warrior.stepAudio) 
		{
			StartCoroutine (StepAudio (warrior, audioArg));
		}
	}

	private IEnumerator StepAudio(Warrior warrior, AudioArg audioArg)
	{
		// Stops the step sound and waits a frame before swapping the clip, then resumes it only if
		// the warrior is running.
		warrior.PlayStepAudio (false, 0f);
		yield return 0;
		warrior.stepAudio.clip = audioArg.clip;
		warrior.PlayStepAudio (warrior.running, 0f);
	}
}
