/*
 * Animates an indicator that steps from cell to cell, speeding up, until it lands on a target
 * cell. Startup picks the target and arms the spin. Update moves the indicator with NextCell each
 * time the accumulated frame time passes the current gap, and shrinks that gap toward MinGap. On
 * landing it plays a prize effect and sound, then after IdleGap hands OnFlagCompleted to the cell,
 * and that callback raises Completed. The three effect fields are created and cleared through the
 * bitmask used by CreateEffect and DestroyEffect.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(AudioSource))]
public class RouletteMachine : MonoBehaviour {
	protected const int MaxPass = 100;
	public GameObject indicator;
	public RouletteCell[] cells;
	public GameObject prizeBig;
	public GameObject prizeSmall;
	public GameObject prizeFocus;
	GameObject effectBig;
	GameObject effectSmall;
	GameObject effectFocus;
	/// <summary>
	/// Raised with the lottery id, either at once when Startup finds no cell or later through
	/// OnFlagCompleted.
	/// </summary>
	public event Action<int> Completed;
	protected int focusId;
	protected int focusCell;
	protected RouletteCell curCell;
	protected int cellIndex;
	protected Transform indicatorTrans;
	protected float gap;
	protected float time;
	protected int cellCount;
	/// <summary>
	/// Set per spin by Startup; true selects the shorter gaps and the longer idle pause, and turns
	/// off the per-step audio.
	/// </summary>
	protected bool successive;
	protected bool running;
	protected float idleTime;
	protected bool occupy;
	/// <summary>
	/// The indicator must make more than 28 steps before reaching curCell counts as landing.
	/// </summary>
	protected virtual int CellPass { get { return 28; } }
	/// <summary>
	/// Seconds per step; e.g. a single spin starts at 0.15 s per step and drops to 0.04 s.
	/// </summary>
	protected virtual float MaxGap { get { return successive ? 0.1f : 0.15f; } }
	protected virtual float MinGap { get { return successive ? 0.02f : 0.04f; } }
	protected virtual float IdleGap { get { return successive ? 0.5f : 0.1f; } }
	protected virtual void Awake()
	{
		indicatorTrans = indicator.transform;
	}
	protected void OnDisable()
	{
		running = false;
		idleTime = 0;
		// 7 sets all three bits, removing the big, small and focus effects.
		DestroyEffect(7);
	}
	/// <summary>
	/// The base version does nothing; subclasses override it to lay out cells from the two lists.
	/// </summary>
	public virtual void Fill(System.Collections.Generic.List<int> ids, System.Collections.Generic.List<int> posids)
	{
	}
	public void Startup(int focus, int cell, bool success)
	{
		focusId = focus;
		successive = success;
		// -1 means look the cell up by lotteryid; any other value is used directly as a cell
		// index.
		if (cell == -1)
		{
			focusCell = FindCell(focus);
		}
		else
		{
			focusCell = cell;
		}
		// No matching cell: report completion at once with the requested id and skip the
		// animation.
		if (focusCell == -1)
		{
			if (Completed != null) Completed(focus);
			return;
		}
		// cellIndex is not reset, so the indicator continues from where the last spin stopped.
		time = 0;
		cellCount = 0;
		gap = MaxGap;
		running = true;
		indicator.SetActive(true);
		curCell = cells[focusCell];
		// Clears a callback left on the target cell so it cannot fire before this spin lands.
		curCell.FlagCompleted = null;
	}
	/// <summary>
	/// Bit 1 is the big effect, 2 the small one, 4 the focus effect.
	/// </summary>
	public void DestroyEffect(uint type)
	{
		if (effectBig != null && ((type & 1) != 0))
		{
			Destroy(effectBig);
			effectBig = null;
		}
		if (effectSmall != null && ((type & 2) != 0))
		{
			Destroy(effectSmall);
			effectSmall = null;
		}
		if(effectFocus != null && ((type & 4) != 0))
		{
			Destroy(effectFocus);
			effectFocus = null;
		}
	}
	protected int FindCell(int focus)
	{
		for (int i = 0; i < cells.Length; i++)
		{
			if(focus == cells[i].lotteryid)
				return i;
		}
		return -1;
	}
	protected virtual RouletteCell NextCell()
	{
		// Pre-increment, then wrap: with 8 cells, index 7 becomes 0.
		cellIndex = ++cellIndex % cells.Length;
		return cells[cellIndex];
	}
	protected void Update()
	{	
		if (running)
		{
			if (gap > MinGap)
			{
				gap -= Time.deltaTime;	
				if (gap < MinGap)
				{
					gap = MinGap;
				}
			}
			time += Time.deltaTime;
			// Subtracting gap keeps the leftover time. At most one step is taken per frame.
			if (time > gap)
			{
				time -= gap;
				RouletteCell cell = NextCell();
				indicatorTrans.localPosition = cell.CachedTrans.localPosition;
				++cellCount;
				// e.g. with 10 cells and a start on the target, the indicator returns there on
				// steps 10, 20 and 30; only step 30 exceeds 28.
				if (cell == curCell && cellCount > CellPass)
				{
					running = false;
					idleTime = IdleGap;
					com.syvanex.data.GemLottery gemLottery = GameData.instance.GetGemLottery(focusId);
					if (gemLottery != null)
					{
						if (gemLottery.broadcast != 0)
						{
							// 巨星喊话
							CreateEffect(5);
							AudioTools.PlayAudio(45, false, false);
						}
						else
						{
							// 喊话
							CreateEffect(6);
							AudioTools.PlayAudio(44, false, false);
						}
					}
				}
				else
				{
					if (!successive) PlayAudio();
					// The spin ends here without idleTime being set, so no flag or Completed
					// follows.
					if (cellCount > MaxPass) running = false;
				}
			}
		}
		else if(idleTime > 0)
		{
			idleTime -= Time.deltaTime;
			if (idleTime <= 0)
			{
				curCell.FlagCompleted = OnFlagCompleted;
				curCell.Flag = true;
			}
		}
	}
	protected void OnFlagCompleted()
	{
		if (Completed != null) Completed(focusId);
	}
	protected void PlayAudio()
	{
		AudioArg arg = AudioTools.FromAudio(43, true);
		
		if (arg != null) {
			if (arg.clip != null) {
				AudioManager.PlayAudio(gameObject, arg.clip, false, arg.volume, true, false);
			}
		}
	}
	/// <summary>
	/// Clears the same bits first, so each slot holds at most one instance. Both 5 and 6 include
	/// bit 4, which puts the focus effect on the target cell.
	/// </summary>
	void CreateEffect(uint type)
	{
		DestroyEffect(type);
		if ((type & 1) != 0)
		{
			effectBig = Instantiate(prizeBig, transform.position, transform.rotation) as GameObject;	
			effectBig.transform.parent = transform;
			effectBig.transform.localPosition = -Vector3.forward;
			NormlizeEffect(effectBig);
		}
		if ((type & 2) != 0)
		{
			effectSmall = Instantiate(prizeSmall, transform.position, transform.rotation) as GameObject;
			effectSmall.transform.parent = transform;
			NormlizeEffect(effectSmall);
		}
		if((type & 4) != 0)
		{
			Transform trans = cells[focusCell].CachedTrans;
			effectFocus = Instantiate(prizeFocus, trans.position, trans.rotation) as GameObject;
			effectFocus.transform.parent = trans;
			NormlizeEffect(effectFocus);
		}
	}
	/// <summary>
	/// Resets the local transform to one unit along negative forward, unrotated and unscaled, and
	/// calls SetDelay(2) on a DelayDestroyer, adding one if it is missing.
	/// </summary>
	void NormlizeEffect(GameObject fxObj)
	{
		Transform trans = fxObj.transform;
		trans.localPosition = -Vector3.forward;
		trans.localRotation = Quaternion.identity;
		trans.localScale = Vector3.one;
		DelayDestroyer destroyer = fxObj.GetComponent<DelayDestroyer>();
		if (destroyer == null) destroyer = fxObj.AddComponent<DelayDestroyer>();
		destroyer.SetDelay(2);
	}
}
