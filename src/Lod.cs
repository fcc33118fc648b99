/*
 * Chooses a detail level for an object at Start and each physics step from its flat offset to the
 * shared LOD camera, then either toggles effect objects or swaps meshes. SetFXMode switches it
 * into effect mode; otherwise the high or low mesh is assigned and skinning quality is set. The
 * static LodCamera setter also caches the camera transform that the distance check reads, so
 * assigning the camera through the property keeps both in step. The distance check does nothing
 * while no camera is set.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Lod : MonoBehaviour
{
    public Mesh mesheLow;
    public Mesh mesheHigh;

    Transform curTrans;
    SkinnedMeshRenderer meshRender;
    MeshFilter cachedMeshFilter;
    int selectedLevel;
    private GameObject fxLod;

    internal int visualDis;

    static Camera lodCamera;
    public static Camera LodCamera
    {
        get
        {
            return lodCamera;
        }
        set
        {
            lodCamera = value;
            cacheCameraTrans = lodCamera == null ? null : lodCamera.transform;
        }
    }

    public static Transform cacheCameraTrans;

    public enum LodLevel
    {
        Low = 0,
        Middle = 1,
        High = 2
    }

    public void Awake()
    {
        meshRender = GetComponent<SkinnedMeshRenderer>();
        if (meshRender != null)
        {
            // Forward reach for the Middle level: 8 units for skinned meshes, 7 otherwise.
            visualDis = 8;
        }
        else
        {
            cachedMeshFilter = GetComponent<MeshFilter>();
            visualDis = 7;
        }
        curTrans = transform;

        // -1 matches no mesh state, so the first refresh always assigns a mesh.
        selectedLevel = -1;
    }

    internal GameObject[] fxObjs;
    public void SetFXMode(GameObject[] fxsubs, GameObject fxLod)
    {
        fxObjs = fxsubs;
        this.fxLod = fxLod;    
    }

    public void Start()
    {
        RefreshMesh();
    }

    [ExecuteInEditMode]
    public void FixedUpdate()
    {
        RefreshMesh();
    }

    void RefreshMesh()
    {
        if (lodCamera == null)
            return;

        Vector3 dc = curTrans.position - cacheCameraTrans.position;
        dc.y = 0;
        Vector3 forward = cacheCameraTrans.forward;
        forward.y = 0;
        forward.Normalize();
        float dis = dc.magnitude;

        LodLevel level = LodLevel.Low;
        // Anything within 3 units on both ground axes is High regardless of view direction.
        if (Mathf.Abs(dc.x) < 3 && Mathf.Abs(dc.z) < 3)
        {
            level = LodLevel.High;
        }
        else
        {
            // Holds the offset's length along the flat view direction, so comparing it with dis ×
            // k tests the cosine of the view angle.
            float angle = Vector3.Dot(forward, dc);
            if (CrosshairPanel.Instance != null && CrosshairPanel.Instance.IsSightOpen)
            {
                // With the sight open, Middle needs the object within about 32 degrees of view
                // (cosine 0.85), at any distance.
                if (angle >= dis * 0.85f)
                {
                    level = LodLevel.Middle;
                }
            }
            else
            {
                // Otherwise Middle needs a cosine of at least 0.7 (about 46 degrees) and a forward
                // reach within visualDis; for example, 5 units straight ahead of a skinned mesh is
                // Middle, while 10 units is Low.
                if (angle < dis * 0.7f || angle > visualDis)
                {
                    level = LodLevel.Low;
                }
                else
                {
                    level = LodLevel.Middle;
                }
            }
        }

        RefreshMesh(level);
    }

    internal void RefreshMesh(LodLevel level)
    {
        if (fxObjs != null)
        {
            switch (level)
            {
                case LodLevel.High:
                    // The first effect object's state stands in for all of them, so the array must
                    // not be empty.
                    if (!fxObjs[0].activeSelf)
                    {
                        foreach (GameObject g in fxObjs)
                        {
                            g.SetActive(true);
                        }
                    }

                    if (this.fxLod != null)
                    {
                        this.fxLod.SetActive(false);
                    }
                    break;
                case LodLevel.Middle:
                case LodLevel.Low:
                    if (this.fxLod != null)
                    {
                        this.fxLod.SetActive(true);

                        if (fxObjs[0].activeSelf)
                        {
                            foreach (GameObject g in fxObjs)
                            {
                                g.SetActive(false);
                            }
                        }
                    }
                    else
                    {
                        if (!fxObjs[0].activeSelf)
                        {
                            foreach (GameObject g in fxObjs)
                            {
                                g.SetActive(true);
                            }
                        }
                    }
                    break;
            }
            return;
        }
        switch (level)
        {
            case LodLevel.High:
            case LodLevel.Middle:
                // High and Middle share the high mesh with two-bone skinning, while Low uses the
                // low mesh with one bone; selectedLevel skips reassignment when nothing changed.
                if (selectedLevel != 1)
                {
                    selectedLevel = 1;
                    if (meshRender != null)
                    {
                        meshRender.sharedMesh = mesheHigh;
                        meshRender.quality = SkinQuality.Bone2;
                    }
                    else if (cachedMeshFilter != null)
                    {
                        cachedMeshFilter.sharedMesh = mesheHigh;
                    }
                }
                break;
            case LodLevel.Low:
                if (selectedLevel != 2)
                {
                    selectedLevel = 2;
                    if (meshRender != null)
                    {
                        meshRender.sharedMesh = mesheLow;
                        meshRender.quality = SkinQuality.Bone1;
                    }
                    else if (cachedMeshFilter != null)
                    {
                        cachedMeshFilter.sharedMesh = mesheLow;
                    }
                }
                break;
        }
    }
}
