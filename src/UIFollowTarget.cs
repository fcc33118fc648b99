using UnityEngine;

/// <summary>
/// Attaching this script to a child of your anchor will ensure that everything will get properly anchored onto it.
/// Keep in mind that this script doesn't actually keep its children ON the screen -- it only helps position them.
/// If you want them to remain on screen, use the UIKeepWithinPanel script in addition to this one.
/// </summary>

[AddComponentMenu("NGUI/Examples/Follow Target")]
public class UIFollowTarget : MonoBehaviour {
    /// <summary>
    /// Target object to follow.
    /// </summary>

    public Transform target;

    /// <summary>
    /// Game camera to use.
    /// </summary>

    public Camera gameCamera;
    /// <summary>
    /// When set, this camera is used instead of Camera.main for every follower.
    /// </summary>
    public static Camera ExtraCamera = null;

    /// <summary>
    /// UI camera to use.
    /// </summary>

    public Camera uiCamera;

    /// <summary>
    /// Whether the children will be disabled when this object is no longer visible.
    /// </summary>

    public bool disableIfInvisible;

    public Vector3 offset;

    public bool IsVisible {
        get {
            return mIsVisible;
        }
    }
    
    Transform mTrans;
    bool mIsVisible;

    private float mainCameraA;
    private float mainCameraB;

    private float uiCameraA;
    private float uiCameraB;

    void Awake() {
        mTrans = transform;
    }

    bool UpdateGameCamera() {
        if (ExtraCamera != null) {
            gameCamera = ExtraCamera;
        } else {
            gameCamera = Camera.main;
        }

        if (gameCamera == null) {
            return false;
        }

        // Projection constants for the game camera, kept so depth can be worked out from view
        // distance without rebuilding the matrix.
        mainCameraA = (gameCamera.farClipPlane + gameCamera.nearClipPlane) /
                      (gameCamera.farClipPlane - gameCamera.nearClipPlane);

        mainCameraB = gameCamera.nearClipPlane * gameCamera.farClipPlane * 2 /
                      (gameCamera.farClipPlane - gameCamera.nearClipPlane);
        return true;
    }

    /// <summary>
    /// Locate the camera object we'll be using.
    /// </summary>

    void Start() {
        if (target != null) {
            if (uiCamera == null)
                uiCamera = NGUITools.FindInParents<Camera>(gameObject);

            SetVisible(false);

            // These map depth from the -1..1 range onto the UI camera's near..far distance.
            uiCameraA = 0.5f * (uiCamera.farClipPlane - uiCamera.nearClipPlane);
            uiCameraB = uiCamera.nearClipPlane;

            UpdateGameCamera();
        } else {
            Debug.LogError("Expected to have 'target' set to a valid transform", this);
            enabled = false;
        }
    }

    void SetVisible(bool val) {
        mIsVisible = val;
        int count = mTrans.childCount;
        for (int i = 0; i < count; ++i) {
            NGUITools.SetActive(mTrans.GetChild(i).gameObject, val);
        }
    }

    void LateUpdate() {
        // The camera is looked up again when it is missing or inactive, for example after a camera
        // switch.
        if (gameCamera == null || !gameCamera.gameObject.activeSelf) {
            if (!UpdateGameCamera()) {
                return;
            }
        }

        Vector3 pos = gameCamera.WorldToViewportPoint(target.position + offset);

        // Turns view distance into depth in -1..1: near gives -1 and far gives 1.
        float depth = mainCameraA - mainCameraB / pos.z;
        /*  This formula is just a special case for converting world to viewport point for camera, 
         *  can be simplified to this.                  */

        bool isVisible = (gameCamera.isOrthoGraphic || pos.z > 0f)
 && (!disableIfInvisible || (pos.x > 0f && pos.x < 1f && pos.y > 0f && pos.y < 1f));

        if (mIsVisible != isVisible) SetVisible(isVisible);

        if (isVisible) {
            pos.z = (depth + 1f) * uiCameraA + uiCameraB;

            transform.position = uiCamera.ViewportToWorldPoint(pos);
        }
    }
}
