/*
 * Keeps one live instance in a static field, so Show and Visible work without a reference;
 * SetVisible switches bg and raises the static Changed event.
 */
using UnityEngine;

public class ViewBlock : MonoBehaviour
{
    public GameObject bg;

    private bool visibled;
    private static ViewBlock instance;
    public static event System.Action Changed;

    protected void Awake()
    {
        instance = this;
        // Starts hidden whatever bg's scene state, without raising Changed.
        bg.SetActive(visibled = false);
    }

    protected void OnDestroy()
    {
        instance = null;
    }

    public void SetVisible(bool visible)
    {
        // Changed fires only on a real change; bg is switched along with the flag.
        if (visibled != visible)
        {
            visibled = visible;
            bg.SetActive(visibled);
            if (Changed != null)
            {
                Changed();
            }
        }
    }

    public static void Show(bool visible)
    {
        if (instance != null)
        {
            instance.SetVisible(visible);
        }
    }

    public static bool Visible
    {
        // Reports false when no instance exists.
        get { return instance != null && instance.visibled; }
    }
}
