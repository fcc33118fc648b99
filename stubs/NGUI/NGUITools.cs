// Stand-in for the NGUI user-interface plug-in: NGUITools, helpers for building and switching UI object trees (no sound is played).
using UnityEngine;

public static class NGUITools
{
    static float mGlobalVolume = 1f;
    static bool mLoaded = false;

    /// <summary>UI sound volume, kept in PlayerPrefs under "Sound" as NGUI does.</summary>
    public static float soundVolume
    {
        get
        {
            if (!mLoaded)
            {
                mLoaded = true;
                mGlobalVolume = PlayerPrefs.GetFloat("Sound", 1f);
            }
            return mGlobalVolume;
        }
        set
        {
            if (mGlobalVolume != value)
            {
                mLoaded = true;
                mGlobalVolume = value;
                PlayerPrefs.SetFloat("Sound", value);
            }
        }
    }

    /// <summary>Plays a UI sound; nothing is played here.</summary>
    public static AudioSource PlaySound(AudioClip clip) { return null; }

    public static AudioSource PlaySound(AudioClip clip, float volume) { return null; }

    /// <summary>A new empty object under the parent (zero position, no rotation, unit scale, the parent's layer).</summary>
    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        if (parent != null) Attach(go, parent);
        return go;
    }

    /// <summary>A copy of the prefab under the parent (zero position, no rotation, unit scale, the parent's layer).</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        if (go != null && parent != null) Attach(go, parent);
        return go;
    }

    public static GameObject AddChild(Transform parent, GameObject prefab)
    {
        return AddChild(parent != null ? parent.gameObject : null, prefab);
    }

    public static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject go = AddChild(parent);
        go.name = typeof(T).Name;
        return go.AddComponent<T>();
    }

    static void Attach(GameObject go, GameObject parent)
    {
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
    }

    /// <summary>A new widget object under the parent, drawn above the widgets already there.</summary>
    public static T AddWidget<T>(GameObject go) where T : UIWidget
    {
        int depth = CalculateNextDepth(go);
        T widget = AddChild<T>(go);
        widget.depth = depth;
        Transform t = widget.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = new Vector3(100f, 100f, 1f);
        widget.gameObject.layer = go.layer;
        return widget;
    }

    static int CalculateNextDepth(GameObject go)
    {
        int depth = -1;
        UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>();
        for (int i = 0; i < widgets.Length; ++i) depth = Mathf.Max(depth, widgets[i].depth);
        return depth + 1;
    }

    /// <summary>The first T on the object or one of its parents.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        Transform t = go.transform;
        while (t != null)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
            t = t.parent;
        }
        return null;
    }

    /// <summary>Project addition: the first T on the object or below it, inactive objects included.</summary>
    public static T GetInChild<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        T[] found = go.GetComponentsInChildren<T>(true);
        return found.Length > 0 ? found[0] : null;
    }

    /// <summary>The topmost object above (or the object itself).</summary>
    public static GameObject GetRoot(GameObject go)
    {
        if (go == null) return null;
        Transform t = go.transform;
        while (t.parent != null) t = t.parent;
        return t.gameObject;
    }

    public static GameObject GetRoot(Transform trans)
    {
        return trans != null ? GetRoot(trans.gameObject) : null;
    }

    /// <summary>Whether child is parent or somewhere below it.</summary>
    public static bool IsChild(Transform parent, Transform child)
    {
        if (parent == null || child == null) return false;
        while (child != null)
        {
            if (child == parent) return true;
            child = child.parent;
        }
        return false;
    }

    public static void SetLayer(GameObject go, int layer)
    {
        go.layer = layer;
        Transform t = go.transform;
        for (int i = 0, imax = t.childCount; i < imax; ++i) SetLayer(t.GetChild(i).gameObject, layer);
    }

    public static void SetActive(GameObject go, bool state)
    {
        go.SetActive(state);
    }

    public static bool GetActive(GameObject go)
    {
        return go && go.activeInHierarchy;
    }

    /// <summary>Project addition: sets the alpha of every widget on and below the object.</summary>
    public static void SetAlphaRecursive(GameObject go, float alpha)
    {
        UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>(true);
        for (int i = 0; i < widgets.Length; ++i) widgets[i].alpha = alpha;
    }

    /// <summary>An active camera that draws the layer.</summary>
    public static Camera FindCameraForLayer(int layer)
    {
        int layerMask = 1 << layer;
        Object[] cameras = Object.FindObjectsOfType(typeof(Camera));
        for (int i = 0; i < cameras.Length; ++i)
        {
            Camera cam = (Camera)cameras[i];
            if ((cam.cullingMask & layerMask) != 0) return cam;
        }
        return null;
    }

    /// <summary>Destroys the object at the end of the frame; a GameObject leaves its parent at once.</summary>
    public static void Destroy(Object obj)
    {
        if (obj != null)
        {
            GameObject go = obj as GameObject;
            if (go != null) go.transform.parent = null;
            Object.Destroy(obj);
        }
    }

    public static void DestroyImmediate(Object obj)
    {
        if (obj != null) Object.DestroyImmediate(obj);
    }
}

public static class NGUIMath
{
    /// <summary>Bounds of every widget on and below the transform, in its own space.</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform root)
    {
        return CalculateRelativeWidgetBounds(root, root);
    }

    /// <summary>Bounds of every active widget on and below child, in root's space (a widget spans relativeSize from its pivot, scaled by its transform).</summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform root, Transform child)
    {
        UIWidget[] widgets = child.GetComponentsInChildren<UIWidget>();
        if (widgets.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);

        Vector3 vMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
        Vector3 vMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
        bool any = false;

        for (int i = 0; i < widgets.Length; ++i)
        {
            UIWidget w = widgets[i];
            if (!w.enabled) continue;
            Vector2 size = w.relativeSize;
            Vector2 offset = w.pivotOffset;
            Transform t = w.cachedTransform;
            float x0 = offset.x, y0 = offset.y;
            float x1 = offset.x + size.x, y1 = offset.y - size.y;
            Vector3[] corners =
            {
                new Vector3(x0, y0, 0f), new Vector3(x1, y0, 0f),
                new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f),
            };
            for (int c = 0; c < 4; ++c)
            {
                Vector3 v = root.InverseTransformPoint(t.TransformPoint(corners[c]));
                vMin = Vector3.Min(v, vMin);
                vMax = Vector3.Max(v, vMax);
                any = true;
            }
        }

        if (!any) return new Bounds(Vector3.zero, Vector3.zero);
        Bounds b = new Bounds(vMin, Vector3.zero);
        b.Encapsulate(vMax);
        return b;
    }

    /// <summary>Fraction of the way a spring of the given strength moves in deltaTime (framerate-independent).</summary>
    public static float SpringLerp(float strength, float deltaTime)
    {
        if (deltaTime > 1f) deltaTime = 1f;
        int ms = Mathf.RoundToInt(deltaTime * 1000f);
        deltaTime = 0.001f * strength;
        float cumulative = 0f;
        for (int i = 0; i < ms; ++i) cumulative = Mathf.Lerp(cumulative, 1f, deltaTime);
        return cumulative;
    }

    public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
    {
        return Vector3.Lerp(from, to, SpringLerp(strength, deltaTime));
    }
}
