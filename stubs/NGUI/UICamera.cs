// Stand-in for the NGUI user-interface plug-in: UICamera, the event dispatcher; holds the static event state the code reads (no input is processed here).
using UnityEngine;

public class UICamera : MonoBehaviour
{
    /// <summary>Whether UI events are processed at all.</summary>
    public static bool enableEvents = true;

    /// <summary>Last thing the UI raycast hit.</summary>
    public static RaycastHit lastHit;

    /// <summary>Project addition: per touch index (first five), whether the UI took that touch this frame.</summary>
    public static bool[] eventFlags = new bool[5];

    /// <summary>Project addition: forgets which touches the UI took.</summary>
    public static void ClearEventFlags()
    {
        for (int i = 0; i < eventFlags.Length; ++i) eventFlags[i] = false;
    }
}

public class UIRoot : MonoBehaviour
{
    public bool automatic = true;
    public int manualHeight = 720;

    /// <summary>Pixels per UI unit on this screen: 1 when automatic, else manualHeight over the screen height.</summary>
    public float pixelSizeAdjustment
    {
        get { return automatic ? 1f : (float)manualHeight / Mathf.Max(2, Screen.height); }
    }

    /// <summary>Project addition: the manual height of the first UIRoot in the scene (720 if there is none).</summary>
    public static float ManualHeight
    {
        get
        {
            UIRoot root = Object.FindObjectOfType(typeof(UIRoot)) as UIRoot;
            return root != null ? root.manualHeight : 720f;
        }
    }

    public static float GetPixelSizeAdjustment(GameObject go)
    {
        UIRoot root = NGUITools.FindInParents<UIRoot>(go);
        return (root != null) ? root.pixelSizeAdjustment : 1f;
    }
}

public class UIAnchor : MonoBehaviour
{
    /// <summary>Places the object against a screen edge; there is no screen layout here, so the position is left as it is.</summary>
    public void Start() { }
}
