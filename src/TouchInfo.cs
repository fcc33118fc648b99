/*
 * Holds one finger's touch state for one handler and recycles instances through a static pool.
 * Alloc takes the front of the pool or makes a new object and fills in finger, handler, start
 * point and start time. Free clears the links and appends the object to the back.
 */
using UnityEngine;
using System.Collections.Generic;

public class TouchInfo{
    public Vector2 deltaMove;
    public int fingerId;
    public Vector2 touchPoint;
    public Vector2 firstTouchPoint{get; private set;}
    public float firstTouchTime{get; private set;}
    public TouchRecorder handler;
    public int ttl;
    public int pressCount;
    // The info of the handler that began the same finger before this one, or null.
    public TouchInfo next;
    public static LinkedList<TouchInfo> pool = new LinkedList<TouchInfo>();

    public static TouchInfo Alloc (int fingerId, Vector2 touchPoint, TouchRecorder target)
    {
        TouchInfo info;
        if (pool.Count > 0) {
            info = pool.First.Value;
            pool.RemoveFirst();
            // Only pooled objects need this reset, since a new one starts at zero; ttl is left for
            // the caller to set.
            info.deltaMove = Vector2.zero;
        } else {
            info = new TouchInfo();
        }
        info.fingerId = fingerId;
        info.handler = target;
        info.firstTouchPoint = info.touchPoint = touchPoint;
        info.firstTouchTime = Time.time;
        info.pressCount = 0;
        return info;
    }

    public static void Free (TouchInfo touch)
    {
        touch.handler = null;
        touch.next = null;
        pool.AddLast(touch);
    }
}
