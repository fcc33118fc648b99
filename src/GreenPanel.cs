/*
 * Holds the in-game control buttons for the new-player guide and lazily creates a GreenParts child
 * that draws the guide text, arrow and tips. Show loads that child once through Level's dynamic
 * asset loading and reuses it afterwards, while Indicate and CloseTip do nothing until it exists.
 * GetIndicateObj maps a guide id to the button the arrow should point at. The four button handlers
 * walk guide 16 through pause, option, fire mode and back, tracking progress in fixIndex.
 */
using UnityEngine;
using com.syvanex.io;
public class GreenPanel : MonoBehaviour
{
    public static GreenPanel Instance { get; private set; }
    public GameObject ammo;
    public GameObject pose;
    public GameObject jump;
    public GameObject weapon;
    public GameObject bullet;
    public GameObject rocker;
    public GameObject trigger;
    public GameObject pause;
    public GameObject option;
    public GameObject fireMode;
    public GameObject backGame;

    /// <summary>
    /// Step reached in guide 16: 0 none, 1 after pause, 2 after option, 3 after fire mode; any back
    /// click resets it to 0.
    /// </summary>
    private int fixIndex = 0;


    private GameObject greenParts;
    private GreenParts parts;



    protected void Awake()
    {
        Instance = this;

        UIEventListener.Get(pause).onClick += OnPause;
        UIEventListener.Get(option).onClick += OnOption;
        UIEventListener.Get(fireMode).onClick += OnFireMode;
        UIEventListener.Get(backGame).onClick += OnBackGame;
    }
    protected void OnDestroy()
    {
        Instance = null;
    }

    public void Show(int guideid)
    {
        if (parts != null)
        {
            parts.Show(guideid);
        }
        else
        {
            // Only the first call gets here: the prefab is instantiated under this panel with
            // identity local rotation and unit scale, so it sits in the panel's UI space. Until
            // the load callback runs, parts stays null.
            Level.Instance.LoadDynamicAssets("GreenParts", (BundleItem item) =>
            {
                greenParts = item.getResource<GameObject>();

                parts = (Instantiate(greenParts) as GameObject).GetComponent<GreenParts>();
                var trans = parts.transform;
                trans.parent = transform;
                trans.localPosition = Vector3.zero;
                trans.localRotation = Quaternion.identity;
                trans.localScale = Vector3.one;

                parts.Show(guideid);
            });
        }
    }
    public void Indicate(GameObject go, string content)
    {
        if (parts != null)
        {
            parts.Indicate(go, content, GlintDirection.Down);
        }
    }

    public void CloseTip()
    {
        if (parts != null)
        {
            parts.CloseTip();
        }
    }

    public void Encourage(int guideid)
    {
        var data = GuideConfigs.Instance.GetGuide(guideid);
        if (data != null && !string.IsNullOrEmpty(data.effect))
        {
            Level.Instance.LoadDynamicAssets(data.effect, item =>
            {
                var prefab = item.getResource<GameObject>();

                // Spawns the effect named by the guide config as a child one unit along -z from
                // the panel, keeps the prefab's own scale, then raises the guide background if the
                // parts exist.
                var go = Instantiate(prefab, transform.position + Vector3.back, Quaternion.identity) as GameObject;

                var trans = go.transform;
                trans.parent = transform;
                trans.localPosition = Vector3.back;
                trans.localRotation = Quaternion.identity;
                trans.localScale = prefab.transform.localScale;

                if (parts != null)
                {
                    parts.ShowBG();
                }
            });
        }
    }


    public GameObject GetIndicateObj(int guideid)
    {
        switch (guideid)
        {
            case 3:
            case 5:
            case 14:
                return trigger;
            case 4:
                return rocker;
            case 7:
                return ammo;
            case 6:
                return weapon;
            case 8:
            case 9:
                return pose;
            case 10:
                return jump;
            case 12:
                return bullet;
            // Handing out the pause button restarts the guide-16 sequence, so re-indicating this
            // guide always begins at step 0.
            case 16:
                fixIndex = 0;
                return pause;
            case 17:
                return trigger;
            default:
                return null;
        }
    }


    private void OnPause(GameObject go)
    {
        // A second pause press in guide 16 puts the arrow back on pause through
        // parts.Indicate(int); the first press moves it to the option button.
        if (AGreenGuider.CurrentID == 16)
        {
            if (fixIndex > 0)
            {
                parts.Indicate(AGreenGuider.CurrentID);
            }
            else
            {
                fixIndex = 1;
                Indicate(option, string.Empty);
            }
        }
    }
    private void OnOption(GameObject go)
    {
        if (AGreenGuider.CurrentID == 16)
        {
            fixIndex = 2;
            Indicate(fireMode, string.Empty);
        }
    }
    private void OnFireMode(GameObject go)
    {
        // The step only advances while GameOptions.IsMovable holds; otherwise the arrow stays on
        // the fire-mode button.
        if (AGreenGuider.CurrentID == 16 && GameOptions.IsMovable)
        {
            fixIndex = 3;
            Indicate(backGame, string.Empty);
        }
    }
    private void OnBackGame(GameObject go)
    {
        if (AGreenGuider.CurrentID == 16)
        {
            // Finishing needs all three earlier steps (fixIndex 3): the arrow is hidden, fire mode
            // 1 is set and the task completes. A back click before that sends the arrow back to
            // the start.
            if (fixIndex > 2)
            {
                Indicate(null, string.Empty);
                GameOptions.FireMode = 1;
                AGreenGuider.TaskComplete();
            }
            else
            {
                parts.Indicate(AGreenGuider.CurrentID);
            }
        }
        fixIndex = 0;
    }
}
