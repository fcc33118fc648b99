/*
 * Pops up floating text, such as damage numbers, at a world point. Show creates a UIPanel root on
 * first use, spawns the Text3D prototype under it, and gives each label a sideways slot cycling
 * through 0, 1 and -1. Once enabled, Appearing moves the label along a parabola for one second
 * with a random sideways drift. Amend keeps it facing the LOD camera and sized for distance, and
 * the object is then handed back to Spawner.
 */
using System.Collections;
using System.Globalization;
using UnityEngine;

public class AText3D : MonoBehaviour
{
    public static Color General = Color.white;
    public static Color Advance = new Color(1f, 0.3137255f, 0.15686275f);
    
    private const float size_min = 0.2f;
    private const float size_max = 0.6f;
    private const float interval = 6f;
    private const float life = 1f;  
    private const float height = 1.6f;
    private const float middle = 1.5f;
    private const float swing = 1.25f;

    public UILabel label;
    public bool follow = true;

    private Transform cacheTrans;
    private Transform labelTrans;
    
    private Vector3 offset = Vector3.zero;
	
	public Vector3 initPos { get; private set; }
	
    public string Content
    {
        set
        {
            label.text = value;
            label.color = color;
        }
    }

    public Color color = Color.red;
    /// <summary>
    /// Sideways slot in the range -1..1. Amend applies it once and then resets it to 0.
    /// </summary>
    private int index;

    private static int s_index;
    private static Transform text3dRoot;

    protected void Awake()
    {
        cacheTrans = transform;
        labelTrans = label.transform;
    }

    protected void OnEnable()
    {
		initPos = cacheTrans.localPosition;
        StartCoroutine(Appearing());
    }
    
    protected IEnumerator Appearing()
    {
        // Waits one frame, so values that Show sets after spawning are in place before the motion
        // starts.
        yield return 0;
        float elapse = 0;
        Vector3 tmpLocal = cacheTrans.localPosition;
        float rand = Random.Range(-swing, swing);
        while (elapse <= life)
        {
            yield return 0;
            elapse += Time.deltaTime;
            Amend();
            // rate is 1 at the minimum size, so the drift widens as the distance-based scale
            // grows.
            float rate = labelTrans.localScale.x / size_min;
            // With height 1.6 and middle 1.5, the label rises from initPos.y, peaks 1.6 higher at
            // about 0.67 s, and is 1.2 above its start at 1 s.
            tmpLocal.y = initPos.y + height * (1 - (middle * elapse / life - 1) * (middle * elapse / life - 1));
            Vector3 hor = cacheTrans.right * rand * rate * elapse;

            cacheTrans.localPosition = tmpLocal + offset + hor;
        }
        Spawner.Destroy(gameObject, false, false);
    }
    
    protected bool Amend()
    {
        if (Lod.LodCamera != null)
        {
            Transform cameraTrans = Lod.LodCamera.transform;
            if (follow)
            {
                cacheTrans.rotation = cameraTrans.rotation;
                float distance = Vector3.Distance(cameraTrans.position, cacheTrans.position);
                float scale = size_min;
                // Within 6 units the scale stays 0.2. At 9 units it is Lerp(0.2, 0.6, 0.5) = 0.4,
                // and from 12 units on Lerp clamps it at 0.6.
                if (interval < distance)
                {
                    scale = Mathf.Lerp(size_min, size_max, distance / interval - 1);
                }
                labelTrans.localScale = scale * Vector3.one;

                if (index != 0)
                {
                    // offset is fixed from the scale at this one frame and does not follow later
                    // scale changes.
                    offset = index * scale * cacheTrans.right;
                    index = 0;
                }
            }
            return true;
		}
		return false;
    }

    public static void Show(string text, Vector3 world, bool light)
    {
        if (text3dRoot == null)
        {
            GameObject obj = new GameObject();
            obj.AddComponent<UIPanel>();
            text3dRoot = obj.transform;
        }

        GameObject prefab = ACache.GetPrototype("Text3D");
        GameObject create = Spawner.Create(prefab, false, true, false);
        Transform trans = create.transform;
        trans.parent = text3dRoot;
        trans.position = world;
        AText3D a3d = create.GetComponent<AText3D>();
		a3d.initPos = world;
        // Color must be set before Content, because the Content setter copies color onto the
        // label.
        a3d.color = light ? Advance : General;
        a3d.Content = text;
        // s_index values 1, 2 and 3 give slots 0, 1 and -1, so consecutive labels spread apart.
        a3d.index = (++s_index) % 3 - 1;
    }

    public static void Show(int num, Vector3 world, bool light)
    {
        // A number less than 4 units from the camera (squared distance 16) is not shown.
        if ((world - Lod.cacheCameraTrans.position).sqrMagnitude > 16f)
        {
            Show(num.ToString(CultureInfo.InvariantCulture), world, light);
        }
    }
}
