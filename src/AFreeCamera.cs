/*
 * Free camera split across three components: AFreeCameraMover pans the camera from drags on the
 * left half of the screen, AFreeCameraRotater turns it from drags on the right half, and
 * AFreeCamera reports the camera position to ClientManager every physics step. Each touch
 * component registers its screen half with TouchManager while enabled and removes it when
 * disabled.
 */
using System;
using UnityEngine;
using client;
using com.syvanex.data;


/// <summary>
/// CFE-Client相机设置
/// </summary>
public class AFreeCamera : MonoBehaviour
{
    protected const float FilterRange = 30;

    Transform cachTrans;
    public AFreeCameraMover mover;
    public AFreeCameraRotater rotator;
    
    /// <summary>
    /// Call after rotating the camera from elsewhere so the rotator's stored angles match the
    /// transform and the next drag does not jump back.
    /// </summary>
    public void Invalidate()
    {
        if(rotator != null){
            rotator.Invalidate();
        }
    }

    protected void Awake(){
        cachTrans = transform;
    }

    protected void OnEnable(){
        Lod.LodCamera = camera;
    }


    protected void OnDisable(){
        ClientManager.UnFilter(1);
    }

    protected void FixedUpdate()
    {
        // Uses filter id 1 with a 30-unit range; OnDisable removes the same id.
        ClientManager.Filter(cachTrans.position, 1, FilterRange);
    }
}

/// <summary>
/// CFE-Client相机移动
/// </summary>
public class AFreeCameraMover : TouchRecorder
{
    public Transform cachTrans;
    private Map curMap;

    protected void Awake()
    {
        curMap = DataPool.CurrentMap;
        // Bounds are used only when every axis has at least a minimum and a maximum; otherwise
        // movement is unclamped.
        if (curMap.rangeX.Count < 2 || curMap.rangeY.Count < 2 || curMap.rangeZ.Count < 2) curMap = null;
    }

    protected void OnEnable()
    {
        var rect = ScreenAligner.GetScreeenRect(RectType.leftHalf);
        TouchManager.Instance.RegisterIntestRect(rect, gameObject);
    }

    protected void OnDisable()
    {
        var rect = ScreenAligner.GetScreeenRect(RectType.leftHalf);
        TouchManager.Instance.UnRegisterIntestRect(rect, gameObject);
    }

    protected override void _OnTouchMove(TouchInfo touchInfo)
    {
        base._OnTouchMove(touchInfo);
        // Offset from where the touch began, so a finger held still keeps moving the camera like a
        // joystick; only its direction counts, giving a fixed 7 units per second in the camera's
        // local axes with screen y mapped to forward.
        Vector2 move = currentTouchPos - firstTouchPos;

        RockerPanel.Instance.Drag(move.x, move.y);
        Vector3 forward = new Vector3(move.x, 0, move.y).normalized * 7 * Time.deltaTime;
        cachTrans.Translate(forward);
        if(curMap != null){
            var pos = cachTrans.position;
            pos.x = Mathf.Clamp(pos.x, (float)curMap.rangeX[0], (float)curMap.rangeX[1]);
            pos.y = Mathf.Clamp(pos.y, (float)curMap.rangeY[0], (float)curMap.rangeY[1]);
            pos.z = Mathf.Clamp(pos.z, (float)curMap.rangeZ[0], (float)curMap.rangeZ[1]);
            cachTrans.position = pos;
        }
    }

    protected override void _OnTouchEnd(TouchInfo touchInfo)
    {
        base._OnTouchEnd(touchInfo);
        RockerPanel.Instance.Drop();
    }
}


/// <summary>
/// CFE-Client相机旋转
/// </summary>
public class AFreeCameraRotater : TouchRecorder
{
    public Transform cachTrans;
    Vector3 curentRotation;

    public void Invalidate()
    {
        curentRotation = cachTrans.localRotation.eulerAngles;
    }

    protected void OnEnable()
    {
        curentRotation = cachTrans.localRotation.eulerAngles;
        var rect = ScreenAligner.GetScreeenRect(RectType.rightHalf);
        TouchManager.Instance.RegisterIntestRect(rect, gameObject, share: false);
    }

    protected void OnDisable()
    {
        var rect = ScreenAligner.GetScreeenRect(RectType.rightHalf);
        TouchManager.Instance.UnRegisterIntestRect(rect, gameObject);
    }

    protected override void _OnTouchMove(TouchInfo touchInfo)
    {
        base._OnTouchMove(touchInfo);
        var delta = touchInfo.deltaMove;
        float dpi = Util.Dpi;
        // Pixel delta to degrees scaled by density, e.g. 32 pixels at 160 dpi gives 20 degrees.
        delta.x = 100f * delta.x / dpi;
        delta.y = 100f * delta.y / dpi;

        curentRotation.x = Util.NormlizeAnge(curentRotation.x);
        curentRotation.y = Util.NormlizeAnge(curentRotation.y);
        // Dragging up subtracts from pitch and dragging right adds to yaw, each clamped by
        // RotatorLimit, and roll is forced to zero.
        curentRotation.x = RotatorLimit.ClampPitch(curentRotation.x - delta.y);
        curentRotation.y = RotatorLimit.ClampYaw(curentRotation.y + delta.x);
        curentRotation.z = 0;
        cachTrans.localRotation = Quaternion.Euler(curentRotation);
    }
}
