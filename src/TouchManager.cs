/*
 * Turns Unity touches into begin, move and end calls on TouchRecorder components once per frame in
 * Update. A new finger is matched either by a raycast from the main camera or against registered
 * screen rects. TouchBegin stores a pooled TouchInfo per finger in touchInfoMap and chains any
 * earlier info for that finger through next, and move, stay and end then walk the whole chain. A
 * frame counter on each map entry ends a finger whose updates stop arriving.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Captures touch info and dispatches it to the registered in-game touch handlers
/// </summary>
public class TouchManager: MonoBehaviour {
    private const int MouseID = -1;
    private static TouchManager instance;
    private readonly LinkedList<IntestRectInfo> intestRectInfos = new LinkedList<TouchManager.IntestRectInfo> ();
    private readonly Dictionary<int, TouchInfo> touchInfoMap = new Dictionary<int, TouchInfo> ();
    /// <summary>
    /// One bit per finger id, taken modulo 32; a set bit makes Update skip that finger entirely.
    /// </summary>
    private int ignoreTouchFlags;
    private Vector2 lastMousePosition;
    private Vector2 processingDeltaMove;

    private Vector2 processingPosition;
    public bool broadcastToGameobjects;
    /// <summary>
    /// Tap limits read by IsTab: errorTime in seconds, sqrErrorDelta as a squared screen distance.
    /// </summary>
    public float errorTime;
    public readonly bool[] flags = new bool[5];
    public float sqrErrorDelta;

    internal bool lerpRot;

    public static TouchManager Instance {
        get {
            return instance;
        }
    }

    public void Awake () {
        lastMousePosition = Input.mousePosition;
        processingPosition = processingDeltaMove = Vector2.zero;
        instance = this;

        lerpRot = Util.isMi || GameOptions.LerpRotationSwitchOn;
    }

    /// <summary>
    /// Ignores the touch: Typically scoll view will handle there touch there after.
    /// </summary>
    /// <param name="fingleId">Fingle identifier.</param>
    public void ignoreTouch (int fingleId) {
        // Id 33 sets the same bit as id 1, and Update's test with 1 << fingerId also masks the
        // shift to five bits in C#, so both agree.
        this.ignoreTouchFlags |= 1 << (fingleId & 0x1f);
    }

    /// <summary>
    /// Resume dispatch of this touch id
    /// </summary>
    /// <param name="fingleId">Fingle identifier.</param>
    public void processTouch (int fingleId) {
        this.ignoreTouchFlags &= ~(1 << (fingleId & 0x1f));
    }

    /// <summary>
    /// Registers a rectangle areas and the gameobject registered to handle the touch info. 
    /// This is different from gameobject-based touch
    /// </summary>
    /// <param name="rect">Rect.</param>
    /// <param name="handler">Handler.</param>
    public void RegisterIntestRect (Rect rect, GameObject handler, bool last = true, bool share = true) {
        // With last false the rect goes to the front, so HandleTouchBegin tests it before every
        // earlier rect and, if it is not shared, can keep them from beginning.
        if (last) {
            this.intestRectInfos.AddLast (new TouchManager.IntestRectInfo {
                rect = rect,
                handler = handler,
                share = share
            });
        } else {
            this.intestRectInfos.AddFirst (new TouchManager.IntestRectInfo {
                rect = rect,
                handler = handler,
                share = share
            });
        }
    }

    public void UnRegisterIntestRect (Rect rect) {
        foreach (IntestRectInfo intestRectInfo in this.intestRectInfos) {
            if (intestRectInfo.rect.Equals (rect)) {
                this.intestRectInfos.Remove (intestRectInfo);
                // Only the first match is removed; leaving the loop at once also keeps the foreach
                // from stepping on through a list it just changed.
                break;
            }
        }
    }

    public void UnRegisterIntestRect (Rect rect, GameObject hander) {
        foreach (IntestRectInfo intestRectInfo in this.intestRectInfos) {
            if (intestRectInfo.rect.Equals (rect) && intestRectInfo.handler.Equals (hander)) {
                this.intestRectInfos.Remove (intestRectInfo);
                break;
            }
        }
    }

    private bool IsTab (TouchInfo touchInfo) {
        float seconds = Time.time - touchInfo.firstTouchTime;
        // With errorTime 0.3 and sqrErrorDelta 100, a touch held 0.2 s that drifted 6 px across
        // and 6 px up gives 72, so it counts as a tap.
        return (double)seconds < (double)this.errorTime && (touchInfo.touchPoint - touchInfo.firstTouchPoint).sqrMagnitude < this.sqrErrorDelta;
    }

    private void HandleTouchBegin (int fingerId) {
        TouchInfo touchInfo;
        bool flag = this.touchInfoMap.TryGetValue (fingerId, out touchInfo);
        // A Began for a finger still in the map ends its old chain first, so those handlers get
        // their end before any new begin.
        if (flag) {
            this.HandleTouchEnd (fingerId, touchInfo);
        }
        if (this.broadcastToGameobjects) {
            if (Camera.main == null) {
                return;
            }
            Ray ray = Camera.main.ScreenPointToRay (new Vector3 (this.processingPosition.x, this.processingPosition.y, 0));
            RaycastHit raycastHit;
            if (!Physics.Raycast (ray, out raycastHit)) {
                // A miss leaves the finger untracked; any old chain was already removed above.
                this.touchInfoMap.Remove (fingerId);
            } else {
                this.TouchBegin (fingerId, raycastHit.transform.gameObject);
            }
        } else {
            // Rects are tested in list order; every containing shared rect begins its handler, and
            // the first containing non-shared one begins its own and stops the search.
            foreach (var rect in this.intestRectInfos) {
                if (rect.rect.Contains (processingPosition)) {
                    this.TouchBegin (fingerId, rect.handler);
                    if (!rect.share) {
                        break;
                    }
                }
            }
        }
    }

    private void TouchBegin (int fingerId, GameObject handler) {
        if (handler == null) {
            return;
        }
        var touchRecorder = handler.GetComponent<TouchRecorder> ();
        if (touchRecorder == null) {
            return;
        }
        var touchInfo = TouchInfo.Alloc (fingerId, this.processingPosition, touchRecorder);
        touchInfo.ttl = 0;

        // With lerpRot on, a touch starting on the right half of the screen gets its first two
        // moves damped in HandleTouchMove.
        if (lerpRot && processingPosition.x > Screen.width / 2f) {
            touchInfo.pressCount = 2;
        }
                
        // Shared rects can begin the same finger on several handlers: each begin links to the
        // finger's earlier ones, so move, stay and end reach every one of them.
        this.touchInfoMap.TryGetValue (fingerId, out touchInfo.next);
        this.touchInfoMap [fingerId] = touchInfo;
        touchRecorder.OnTouchBegin (touchInfo);
    }

    private void HandleTouchMove (int fingleId, TouchInfo touchInfo) {
        if (touchInfo.handler == null) {
            // A destroyed handler ends the finger's whole chain, from its head in the map.
            this.HandleTouchEnd (fingleId, this.touchInfoMap [fingleId]);
            return;
        }
        touchInfo.deltaMove = this.processingPosition - touchInfo.touchPoint;
        touchInfo.touchPoint = this.processingPosition;
        if (touchInfo.pressCount > 0) {
            // Example: pressCount 2, 0.1 s after the start, deltaTime 0.016 gives meanDeltaTime
            // 0.2 and expDetlaTime 0.032, so the step shrinks to 16%. The next move, with
            // pressCount 1, divides by the elapsed time alone.
            float meanDeltaTime = (Time.time - touchInfo.firstTouchTime) * touchInfo.pressCount;
            float expDetlaTime = 2 * Time.deltaTime;
            if (meanDeltaTime > 0 && expDetlaTime > 0 && expDetlaTime < meanDeltaTime) {
                touchInfo.deltaMove *= expDetlaTime / meanDeltaTime;
            }
            touchInfo.pressCount--;
        }
        touchInfo.handler.OnTouchMove (touchInfo);
        touchInfo.ttl = 0;
        if (touchInfo.next != null) {
            this.HandleTouchMove (fingleId, touchInfo.next);
        }
    }

    private void HandleTouchStay (int fingleId, TouchInfo touchInfo) {
        if (touchInfo.handler == null) {
            // A destroyed handler ends the finger's whole chain, from its head in the map.
            this.HandleTouchEnd (fingleId, this.touchInfoMap [fingleId]);
            return;
        }
        touchInfo.ttl = 0;
        // While damping is pending, a stay sends nothing to this handler and leaves pressCount
        // unchanged, but it still resets ttl and passes on down the chain.
        if (touchInfo.pressCount > 0) {
            if (touchInfo.next != null) {
                this.HandleTouchStay (fingleId, touchInfo.next);
            }
            return;
        }
        touchInfo.deltaMove = this.processingPosition - touchInfo.touchPoint;
        touchInfo.touchPoint = this.processingPosition;
        touchInfo.handler.OnTouchMove (touchInfo);
        if (touchInfo.next != null) {
            this.HandleTouchStay (fingleId, touchInfo.next);
        }
    }

    private void HandleTouchEnd (int fingleId, TouchInfo touchInfo) {
        // The head handler ends first, then the rest of the chain in turn; the deepest info
        // returns to the pool first and the head last.
        if (touchInfo.handler != null) {
            touchInfo.handler.OnTouchEnd (touchInfo);
        }
        if (touchInfo.next != null) {
            this.HandleTouchEnd (fingleId, touchInfo.next);
        }
        // The recursion repeats this removal, and Remove on a missing key does nothing. After Free
        // the info belongs to the pool, so callers must not touch it again.
        this.touchInfoMap.Remove (fingleId);
        TouchInfo.Free (touchInfo);
    }

    public void Update () {
        this.processingDeltaMove.Set (Input.mousePosition.x - this.lastMousePosition.x, Input.mousePosition.y - this.lastMousePosition.y);
        // The mouse position is only a fallback; each dispatched touch overwrites both processing
        // fields before its handlers run.
        this.lastMousePosition = this.processingPosition = (Vector2)Input.mousePosition;
        int num = 0;
        foreach (Touch touch in Input.touches) {
            // At most five touches are examined per frame; num also indexes UICamera.eventFlags
            // below.
            if (num >= 5) {
                break;
            }

            TouchInfo touchInfo;
            bool flag = this.touchInfoMap.TryGetValue(touch.fingerId, out touchInfo);
            // A touch flagged by the UI is dropped unless this finger is already tracked, so a
            // drag begun in the game keeps running over the UI. num counts every touch that
            // reaches this test, ignored fingers included.
            if (UICamera.eventFlags[num++] && !flag) {
                continue;
            } else if ((this.ignoreTouchFlags & 1 << touch.fingerId) != 0) {
                continue;
            }

            this.processingDeltaMove = touch.deltaPosition;
            this.processingPosition = touch.position;
            switch (touch.phase) {
            case TouchPhase.Began:
                this.HandleTouchBegin (touch.fingerId);
                break;
            case TouchPhase.Stationary:
                if (!flag) {
                    break;
                }
                this.HandleTouchStay (touch.fingerId, touchInfo);
                break;
            case TouchPhase.Moved:
                if (!flag) {
                    break;
                }
                this.HandleTouchMove (touch.fingerId, touchInfo);
                break;
            // Ended and Canceled both end the finger's chain.
            default:
                if (!flag) {
                    break;
                }
                this.HandleTouchEnd (touch.fingerId, touchInfo);
                break;
            }
        }
        // Each tracked finger ages one frame here, and begin, move and stay reset the count to
        // zero. A finger with no update for more than five frames is ended.
        foreach (KeyValuePair<int, TouchInfo> keyValuePair in this.touchInfoMap) {
            TouchInfo info = keyValuePair.Value;
            info.ttl = info.ttl + 1;
            if (info.ttl <= 5) continue;
            this.HandleTouchEnd (keyValuePair.Key, keyValuePair.Value);
            // Ending removes the entry and so invalidates this dictionary enumeration, which
            // limits cleanup to one stale finger per frame.
            break;
        }
        // Clearing after the loop keeps flags raised before this Update from being read again next
        // frame.
        UICamera.ClearEventFlags ();
    }

    /// <summary>
    /// One registered screen area: touches that begin inside rect go to handler, and share false
    /// stops rects later in the list.
    /// </summary>
    private class IntestRectInfo {
        public GameObject handler;
        public Rect rect;
        public bool share;
    }
}
