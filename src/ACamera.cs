/*
 * Third-person orbit camera around target: each Update a one-finger drag rotates it about
 * target.position, always in yaw and in pitch only inside an allowed band. A ray from the target
 * back along the view then either pulls the camera in front of a blocking surface or eases it
 * toward ViewDistnace. That distance is static and shared by all instances, and TpCamera holds the
 * last awakened instance until any instance is destroyed. OnDisable clears target, which halts
 * Update until a new one is set.
 */
using UnityEngine;

/// <summary>
/// CTPS自由视角
/// </summary>
public class ACamera : MonoBehaviour
{
    public Vector3 ConstOffset;
    public Vector3 offset;
    public Transform target;

    public const float DisAway = 2.5f;
    private static float ConstAway = DisAway;
    private static float ConstMax = 3;
    public static float ViewDistnace
    {
        get { return ConstAway; }
        // Clamps to 2..6 and keeps ConstMax half a unit beyond; e.g. setting 10 gives ConstAway 6
        // and ConstMax 6.5.
        set
        {
            ConstAway = Mathf.Clamp(value, 2, 6);
            ConstMax = ConstAway + .5f;
        }
    }

    Transform cachedTrans;

    private Vector3 mousePos = Vector3.zero;
    private Vector2 deltaMove = Vector2.zero;
    bool staying = false, moving = false;

    int layerMask, playerMask, blockMask;

    private static int Bit(int n)
    {
        return 1 << n;
    }

    public void Awake()
    {
        cachedTrans = transform;
        NGUITools.SetLayer(gameObject, 2);
        layerMask = ~Bit(2);
        playerMask = Bit(13) 
                    | Bit(16)
                    | Bit(21);
        blockMask = Bit(0) | Bit(20);
        camera.cullingMask = Bit(0)
                            | Bit(1) 
                            | Bit(2)
                            | Bit(4)
                            | Bit(8) 
                            | Bit(12) 
                            | Bit(13)
                            | Bit(17) 
                            | Bit(21);
        
        gameObject.AddComponent<AudioListener>();
        ConstOffset = new Vector3(-0.05f, 0.15f, -1.5f);
        ViewDistnace = DisAway;

        if (collider != null)
        {
            collider.enabled = false;
        }
        TpCamera = camera;
        TpCamera.eventMask = 0;
    }

    public static Camera TpCamera;
    public void Start()
    {
        Level.Instance.DisableCameraForTP();
    }

    public void OnEnable()
    {
        Lod.LodCamera = camera;
    }

    public void OnDisable()
    {
        target = null;
        staying = false;
        moving = false;
        deltaMove = Vector2.zero;
        touching = false;
    }

    public void OnDestroy()
    {
        TpCamera = null;
    }

    bool touching = false;
    public void Update()
    {
        if (target == null) return;
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
        {
            deltaMove = Input.GetTouch(0).deltaPosition;
            touching = true;
        }
        else
        {
            touching = false;
        }

            if (touching)
            {
                float dpi = Util.Dpi;
                // Converts the pixel drag into degrees scaled by screen density; e.g. a 20-pixel
                // move at 160 dpi gives 240*20/160 = 30 degrees.
                float x = 240f * deltaMove.x / dpi;
                float y = 240f * deltaMove.y / dpi;
                var current = cachedTrans.localEulerAngles;
                // localEulerAngles.x lies in [0,360): below 30 or above 330 any pitch applies, in
                // 30..180 only drags that lower x, in 180..330 only drags that raise x.
                if (current.x < 30 || current.x > 330)
                {
                    cachedTrans.RotateAround(target.position, cachedTrans.right, -y);
                }
                else if (30 <= current.x && current.x < 180)
                {
                    if (y > 0) cachedTrans.RotateAround(target.position, cachedTrans.right, -y);
                }
                else if (180 <= current.x && current.x <= 330)
                {
                    if (y < 0) cachedTrans.RotateAround(target.position, cachedTrans.right, -y);
                }
                cachedTrans.RotateAround(target.position, Vector3.up, x);
                offset = cachedTrans.localPosition;
                moving = true;
            }
        RaycastHit hit;
        if (Physics.Raycast(target.position, -cachedTrans.forward, out hit, ConstAway + 0.05f, blockMask))
        {
            // Sits 0.05 units in front of the blocking surface, toward the target, so geometry
            // between them does not hide the target.
            cachedTrans.position = hit.point + cachedTrans.forward * 0.05f;
            cachedTrans.LookAt(target);
        }
        else
        {
            // Rescales the stored offset to length ConstAway (an offset of length 5 with ConstAway
            // 2.5 is halved), then eases toward it at DisAway times the frame time.
            offset *= ConstAway / offset.magnitude;
            cachedTrans.localPosition = Vector3.Slerp(cachedTrans.localPosition, offset, DisAway * Time.deltaTime);
            cachedTrans.LookAt(target);
        }
    }
}
