/*
 * Numeric stepper with minus and plus buttons that moves Val by Step within Min and Max. When loop
 * is on, it wraps to the opposite bound if a step would leave the range. Only button presses raise
 * Changed; programmatic Set calls update the label silently.
 */
using System;
using System.Globalization;
using UnityEngine;

public class SpliterBar : MonoBehaviour
{
    public GameObject minus;
    public GameObject plus;
    public bool loop = true;

    public UILabel value;
    public event Action<int> Changed;

    public bool locked { get; set; }
    public bool showUpper { get; set; }
    public int Min { get; protected set; }
    public int Max { get; protected set; }
    public int Val { get; protected set; }
    public int Step { get; protected set; }

    public void Set( int val, int min, int max, int step = 1)
    {
        Max = max;
        Min = min;
        Step = step;
        // The value is clamped to the new range, and subscribers are not notified.
        UpdateChanged(Mathf.Clamp(val, min, max), false );
    }

    /// <summary>
    /// Does not clamp, so a value outside Min..Max is shown as given.
    /// </summary>
    public void Set(int val)
    {
        Val = val;
        if (showUpper)
        {
            value.text = string.Format("{0}/{1}",val,Max);
        }
        else
        {
            value.text = val.ToString(CultureInfo.InvariantCulture);
        }
    }

    protected void Awake()
    {
        UIEventListener.Get(minus).onClick += OnMinus;
        UIEventListener.Get(plus).onClick += OnPlus;
    }

    protected void OnMinus(GameObject go)
    {
        if (locked)
            return;
        // Example: Min 1, Max 5, Step 2, Val 2: minus would reach 0, so with loop it jumps to 5.
        // Plus from 5 would reach 7 and wraps to 1.
        if (Val - Step >= Min)
        {
            UpdateChanged(Val - Step, true);
        }
        else if( loop )
        {
            UpdateChanged(Max, true);
        }
    }

    protected void OnPlus(GameObject go)
    {
        if (locked)
            return;
        if (Val + Step <= Max)
        {
            UpdateChanged(Val + Step, true);
        }
        else if (loop)
        {
            UpdateChanged(Min, true);
        }
    }

    protected void UpdateChanged( int val, bool notify)
    {
        Set(val);
        if( notify && Changed != null)
            Changed(Val);
    }
}
