/*
 * Scales this object, and turns it about its local Z axis, with a two-finger twist, and lets the
 * rotation coast with damping after release. Every measurement compares the second finger with the
 * first finger's start position from the base recorder.
 */
using UnityEngine;
using System.Collections;

class TouchTwist : MultiTouchGesture
{
    /// <summary>
    /// 允许旋转
    /// </summary>
    public bool enableRotation;

    /// <summary>
    /// 允许缩放
    /// </summary>
    public bool enableScale;

    /// <summary>
    /// 停止旋转的摩擦力系数
    /// </summary>
    public float dampFactor;


    float initialDistance;
    float currentScale;
    Vector2 previousDir;
    float angleSpeed;

    protected override void StartTrack(){
        base.StopCoroutine("DampRotate");
        // Uniform scale is assumed; only x is read as the starting scale.
        currentScale = transform.localScale.x;
        initialDistance = Vector2.Distance(secondTouchStartPos, firstTouchPos);
        previousDir = secondTouchStartPos - firstTouchPos;
        previousDir.Normalize();
    }

    protected override void IdentifyGesture(Vector2 secondTouch) {
        //追踪缩放
        if (enableScale) {
            var currentDistance = Vector2.Distance(secondTouch, firstTouchPos);
            // Scale follows the distance ratio, so a finger gap of 100 px at the start and 150 now
            // turns scale 2 into 3.
            float newScale = currentScale * currentDistance / initialDistance;
            transform.localScale = new Vector3(newScale, newScale, newScale);
        }
        //追踪旋转
        if (enableRotation) {
            //手指的方向向量
            var dir = secondTouch - firstTouchPos;
            //计算旋转的角度
            float angle = Vector2.Angle(dir, previousDir);
            //根据角度是逆时针还是顺时针则旋转角度取正值或取负值
            if (Vector3.Cross(new Vector3(dir.x, dir.y, 0), new Vector3(previousDir.x, previousDir.y, 0)).z > 0) {
                // A positive z means dir turned clockwise from previousDir, so the angle is
                // negated.
                angle = -angle;
            }
            //当前方向就是同一次触控的上一次方向
            previousDir = dir;
            //执行物体的旋转
            transform.Rotate(Vector3.forward, angle, Space.Self);
            // Smoothed speed in degrees per second, used for coasting after release.
            angleSpeed = Mathf.Lerp(angleSpeed, angle / Time.deltaTime, 0.1f);
        }
    }

    protected override void OnFinished ()
    {
        // Coasting needs rotation enabled and a speed of at least 1 degree per second.
        if (!enableRotation || Mathf.Abs(angleSpeed) < 1) {
            return;
        }
        StartCoroutine("DampRotate");
    }

    IEnumerator DampRotate(){
        while (true) {
            transform.Rotate(Vector3.forward, angleSpeed * Time.deltaTime, Space.Self);
            // Speed shrinks by dampFactor times frame time on each frame; coasting stops once it
            // reaches 0.1 degrees per second or less.
            float newAngleSpeed = angleSpeed - angleSpeed * dampFactor * Time.deltaTime;
            if (Mathf.Abs(newAngleSpeed) <= 0.1f) {
                break;
            }
            angleSpeed = newAngleSpeed;
            yield return 0;
        }
    }
}
