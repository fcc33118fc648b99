/*
 * Receives touch begin, move and end calls and forwards accepted ones to overridable hooks. With
 * multi_touch below 2 it follows one finger through fingerId and its current and first positions;
 * otherwise it keeps up to multi_touch fingers in dic_touch. State is updated even while the
 * component is disabled; only the hooks are skipped then.
 */
using System.Collections.Generic;

using UnityEngine;

public abstract class TouchRecorder : MonoBehaviour
{
    protected Vector2 currentTouchPos;

    /// <summary>
    /// int.MinValue marks that no finger is being tracked.
    /// </summary>
    protected int fingerId = int.MinValue;
    protected Vector2 firstTouchPos;

    protected bool isTouching;

    protected readonly Dictionary<int, TouchRecord> dic_touch = new Dictionary<int, TouchRecord>();

    /// <summary>
    /// Sets how many fingers are held; the default of 1 selects single-finger mode.
    /// </summary>
    protected long multi_touch = 0x1L;

    public bool IsTouching { get { return enabled && isTouching; } }

	public Vector2 CurrentTouchPos{ get { return currentTouchPos; } }

    public void OnTouchBegin(TouchInfo touchInfo)
    {
        if (multi_touch >= 2) {
            // A new finger is accepted only while fewer than multi_touch are held; repeated begins
            // of a finger already held are ignored.
            if (dic_touch.Count < multi_touch && !dic_touch.ContainsKey(touchInfo.fingerId)) {                
                dic_touch[touchInfo.fingerId] = new TouchRecord {
                    info = touchInfo,
                    current = touchInfo.touchPoint,
                    firstPos = touchInfo.touchPoint
                };
				
                if (enabled)
                    this._OnTouchBegin(touchInfo);
            }
        } else {
            // IsTouching is false when disabled, so a disabled recorder lets a new finger replace
            // the tracked one.
            if (IsTouching) {
                return;
            }
            isTouching = true;
            fingerId = touchInfo.fingerId;
            currentTouchPos = touchInfo.touchPoint;
            firstTouchPos = touchInfo.touchPoint ;
            if (enabled)
                this._OnTouchBegin(touchInfo);
        }
    }

    public void OnTouchEnd(TouchInfo touchInfo)
    {
        if (multi_touch >= 2) {
            if (dic_touch.ContainsKey(touchInfo.fingerId)) {
                dic_touch.Remove(touchInfo.fingerId);
                if (enabled)
                this._OnTouchEnd(touchInfo);
            }
        } else {
            // Only the tracked finger ends the touch; other fingers lifting are ignored.
            if (fingerId == touchInfo.fingerId) {
                isTouching = false;
                fingerId = int.MinValue;
                if (enabled)
                this._OnTouchEnd(touchInfo);
            }
        }
    }

    public void OnTouchMove(TouchInfo touchInfo)
    {
        if (multi_touch >= 2) {
            if (dic_touch.ContainsKey(touchInfo.fingerId)) {
                TouchRecord record = dic_touch[touchInfo.fingerId];
                // TouchRecord is a struct, so this changes a copy that must be stored back on the
                // next line.
                record.current.Set(touchInfo.touchPoint.x, touchInfo.touchPoint.y);
                dic_touch[touchInfo.fingerId] = record;
                if (enabled)
                this._OnTouchMove(touchInfo);
            }
        } else {
            if (fingerId != touchInfo.fingerId) {
                return;
            }
            currentTouchPos = touchInfo.touchPoint;

            if (enabled)
                this._OnTouchMove(touchInfo);
        }
    }

    protected virtual void _OnTouchBegin(TouchInfo touchInfo){}

    protected virtual void _OnTouchMove(TouchInfo touchInfo){}

    protected virtual void _OnTouchEnd(TouchInfo touchInfo){}

	#region inner class define
    protected struct TouchRecord
    {
        public Vector2 current;
        public Vector2 firstPos;
        public TouchInfo info;
    }
	#endregion
}
