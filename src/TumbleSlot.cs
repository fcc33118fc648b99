/*
 * Animates one slot reel. Startup slides the empty marker aside, waits, then scrolls the cells
 * upward with wrap-around, accelerating to a fixed speed. After 2.7 s it snaps the target card
 * into place, plays a stop sound and raises Completed half a second later. The startup and fixing
 * flags gate Update. Restore and OnDisable return the cells to sorted rest positions and remove
 * the focus effect.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

public class TumbleSlot : MonoBehaviour
{
	private const float Speed = 1000;
	private const float Duration = 2.7f;
	private const float Increase = 0.3f;
	private int focusid = -1;
	
	public SlotCell[] slots;
	public int slotSize = 128;

	public GameObject empty;
	public GameObject effectFocus;
	private GameObject effectObj;
	
	public event Action Completed;
	
	private float size;
	private float time;
	private float speed;
	private bool startup;
	private int focusIndex = 0;
	private float delay = 0;
	private bool fixing;
	
	public bool IsStartup
	{
		get
		{
			return startup;
		}
	}
	
	public void Awake()
	{
		// The serialized slotSize is overridden to 144, and size is the full strip height; for
		// example, 6 cells give 864.
		slotSize = 144;
		
		UIPanel panel = gameObject.GetComponent<UIPanel>();
		panel.clipRange = new Vector4(0, 0, 110, 154f);
		panel.clipSoftness = new Vector2(6.0f, 10.0f);
		size = slots.Length * slotSize;
		
		Restore();
	}
	
	public void OnDisable()
	{
		Focus(0, true);
		
		empty.transform.localPosition = Vector3.zero;
		
		if (null != effectObj)
		{
			Destroy(effectObj);
			effectObj = null;
		}
	}
	
	public void Update()
	{
		if (!startup || fixing)
		{
			return;
		}
		
		if (delay > 0)
		{
			delay -= Time.deltaTime;
			return;
		}
		
		if (startup)
		{
			UnFocus();
		}
		
		// Speed grows by 1000 per second until capped, so full speed is reached after one second.
		if (speed < Speed)
		{
			speed += Speed * Time.deltaTime;
			
			if (speed > Speed)
			{
				speed = Speed;
			}
		}
		
		float change = speed * Time.deltaTime;
		
		for (int i = 0; i < slots.Length; ++i)
		{
			float y = slots[i].transform.localPosition.y + change;
			
			// A cell that reaches slotSize wraps to the bottom by subtracting the strip height.
			if (y >= slotSize)
			{
				y -= size;
			}
			
			slots[i].transform.localPosition = Vector3.up * y;
		}
		
		time += Time.deltaTime;
		
		// Setting fixing halts further movement and re-triggering while NotifyComplete is pending.
		if (time >= Duration)
		{
			Focus(focusIndex, false);
			fixing = true;
			AudioTools.PlayAudio(46, false, false);
			Invoke("NotifyComplete", 0.5f);
		}
	}
	
	public void Startup(int id, float wait)
	{
		time = 0;
		speed = 0;
		focusid = id;
		TweenPosition.Begin(empty, Increase, Vector3.left * 100);
		focusIndex = GetFocus(focusid);
		// The wait includes the 0.3 s marker tween, so scrolling starts after the tween ends;
		// focusIndex is -1 when no cell has the id.
		delay = wait + Increase;
		startup = true;
		fixing = false;
	}
	
	public void Restore(bool tween = true)
	{
		focusid = -1;
		Sort(0, true);
		if (tween)
		{
			TweenPosition.Begin(empty, 0.25f, Vector3.zero);
		}
		else
		{
			empty.transform.localPosition = Vector3.zero;
		}
		
		if (null != effectObj)
		{
			Destroy(effectObj);
			effectObj = null;
		}
	}
	
	public void Focus()
	{
		// The highlight appears only for a positive id that Strengthener reports as paired, and at
		// most one effect object exists.
		if (focusid > 0 && Strengthener.HasPair(focusid))
		{
			if (null == effectObj)
			{
				effectObj = (GameObject)Instantiate(effectFocus, transform.position, transform.rotation);
				effectObj.transform.parent = transform;
				effectObj.transform.localPosition = Vector3.back;
				effectObj.transform.localScale = Vector3.one;
			}
		}
		else
		{
			UnFocus();
		}
	}
	
	private void UnFocus()
	{
		if (null != effectObj)
		{
			Destroy(effectObj);
			effectObj = null;
		}
	}

	private void Focus(int index, bool forceAbort)
	{
		Sort(index);
		
		if (forceAbort)
		{
			startup = false;
		}
	}

	private int GetFocus(int id)
	{
		for (int i = 0; i < slots.Length; ++i)
		{
			if (id == slots[i].cardid)
			{
				return i;
			}
		}
		
		return -1;
	}

	private void NotifyComplete()
	{
		startup = false;
		fixing = false;
		
		if (null != Completed)
		{
			Completed();
		}
	}
	
	private void Sort(int index = 0, bool visible = false)
	{
		Array.Sort(slots, SlotCellSorter.Instance);
		
		for (int i = 0; i < slots.Length; ++i)
		{
			// Cell i sits (index - i) slots above zero, wrapped when at or above slotSize. For
			// example, with 4 cells and index 2, cell 0 goes to 288 - 576 = -288 and cell 2 goes
			// to 0.
			float y = (index - i) * slotSize;
			
			if (y >= slotSize)
			{
				y -= size;
			}
			
			slots[i].transform.localPosition = Vector3.up * y;
			
			if (visible)
			{
				slots[i].gameObject.SetActive(true);
			}
		}
	}
}

/// <summary>
/// Orders cells by GameObject name, ignoring case under the invariant culture, so Sort lays them
/// out the same way regardless of array order.
/// </summary>
public class SlotCellSorter : IComparer<SlotCell>
{
	public static SlotCellSorter Instance = new SlotCellSorter();
	
	public int Compare(SlotCell x, SlotCell y)
	{
		return string.Compare(x.name, y.name, true, CultureInfo.InvariantCulture);
	}
}
