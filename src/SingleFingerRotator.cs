/*
 * Rotates this object with single-finger drags and keeps it spinning, with decaying speed, after
 * release.
 */
using UnityEngine;
using System.Collections;

public class SingleFingerRotator : TouchRecorder
{
    public float damp;

    float startTime;
    bool handleMove;
    Vector2 angleSpeed;

    protected override void _OnTouchBegin (TouchInfo touchInfo)
    {
        // DampRotate is started by name, so it must be stopped by name; a new touch halts any
        // leftover spin.
        StopCoroutine("DampRotate");

        startTime = Time.time;
    }

    protected override void _OnTouchMove (TouchInfo touchInfo)
    {
        // 在0.05秒内不会认为是在旋转
        if (!handleMove) {

            // fix, 75-97 GS不停改变手指离开后又有一个滑动的信息传来，改为这里进行处理。
            //  ———— 其实iOS没有这个奇怪的信息，但是Android会有。下面判定0.05s的方法调试下来口碑最好，还不这么修改了。
            if (Time.time - startTime < 0.05f) {
                return;
            }

            // Set once and never cleared, so the 0.05 s delay applies only before the first
            // accepted move.
            handleMove = true;
        }

        // A horizontal drag turns the object around world Y and a vertical drag around world X.
        transform.Rotate(touchInfo.deltaMove.y, -touchInfo.deltaMove.x, 0, Space.World);
        angleSpeed = Vector2.Lerp(angleSpeed, touchInfo.deltaMove, 0.1f);
    }

    protected override void _OnTouchEnd (TouchInfo touchInfo)
    {
        if (angleSpeed.magnitude < 1) {
            return;
        }
        StartCoroutine("DampRotate");
    }

    IEnumerator DampRotate(){
        while (true) {
            transform.Rotate(angleSpeed.y, -angleSpeed.x, 0, Space.World);
            // Speed shrinks by damp times frame time on each frame, so damp 2 at 0.02 s keeps 96%;
            // the spin ends below a squared magnitude of 0.1.
            var newAngleSpeed = angleSpeed - angleSpeed * damp * Time.deltaTime;
            if (newAngleSpeed.sqrMagnitude < 0.1f) {
                yield break;
            }
            angleSpeed = newAngleSpeed;
            yield return 0;
        }
    }
}
