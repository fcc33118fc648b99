/*
 * Detects a second finger while the recorded first finger is down and feeds its position to
 * subclass hooks each frame. When the first touch begins, a coroutine polls Input.touches for a
 * newly begun finger, asks TouchManager to ignore it and calls StartTrack. It then calls
 * IdentifyGesture with that finger's position every frame until either finger lifts. OnFinished
 * runs after that, and processTouch hands the finger back to TouchManager.
 */
using UnityEngine;
using System.Collections;

public class MultiTouchGesture : TouchRecorder
{
    protected int secondFingerId;
    protected Vector2 secondTouchStartPos;

    protected override void _OnTouchBegin (TouchInfo touchInfo)
    {
        base.StartCoroutine(TrackSecondFinger());
    }

    //开始监听第二个触点
    protected IEnumerator TrackSecondFinger(){
        // Polls once per frame; secondFingerId is reset to -1 on each pass, so -1 means no second
        // finger has begun yet.
        while (isTouching) {
            secondFingerId = -1;
            foreach (var touch in Input.touches) {
                if (touch.fingerId!=fingerId && touch.phase == TouchPhase.Began) {
                    secondFingerId = touch.fingerId;
                    secondTouchStartPos = touch.position;
                    //忽略第二个触点的事件输出
                    TouchManager.Instance.ignoreTouch(touch.fingerId);
                    StartTrack();
                    break;
                }
            }
            if (secondFingerId != -1) {
                break;
            }
            yield return 0;
        }
        // Reached when the first finger lifted before any second finger began.
        if (!isTouching) {
            TouchManager.Instance.processTouch (secondFingerId);
            yield break;
        }

        // In the frame the finger was found its phase is still Began, which isPressed treats as
        // not pressed, so tracking would end at once without this pause.
        yield return new WaitForSeconds(0.05f);

        //开始追踪第二个触点
        while (isTouching && isPressed(secondFingerId)) {
            IdentifyGesture (GetTouchPosition(secondFingerId));
            yield return 0;
        }
        //结束追踪第二个触点
        OnFinished ();
        TouchManager.Instance.processTouch (secondFingerId);
    }

    static Vector2 GetTouchPosition(int id){
        foreach (var touch in Input.touches) {
            if (touch.fingerId == id) {
                return touch.position;
            }
        }
        // A finger no longer present in Input.touches yields Vector2.zero.
        return Vector2.zero;
    }

    static bool isPressed(int fingleId){
        foreach (var touch in Input.touches) {
            if (touch.fingerId == fingleId) {
                return touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary;
            }
        }
        return false;
    }

    protected virtual void StartTrack(){}

    protected virtual void IdentifyGesture (Vector2 secondTouch){}

    protected virtual void OnFinished(){}
}
