/*
 * Manages the fire trigger control. Restore shows the dock according to Status.FireShow, hides the
 * drag and fire sprites, re-lays out the panel and publishes its rect as the static Region. Draw
 * moves the panel under a touch and chooses drag or fire. While enabled, the panel re-runs Restore
 * when LayoutBoard finishes or when the Trigger layout changes.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerPanel : MonoBehaviour
{
    public static TriggerPanel Instance
    {
        get;
        private set;
    }

    /// <summary>
    /// UIRoot pixel-size adjustment, used to turn screen pixels into UI units.
    /// </summary>
    public static float scales
    {
        get;
        private set;
    }

    public GameObject panel;
    public UISprite dock;
    public UISprite drag;
    public UISprite fire;
    GameObject dockGo;
    GameObject dragGo;
    GameObject fireGo;
    Transform panelTrans;

    /// <summary>
    /// Screen rect of the trigger, refreshed on each Restore from LLayout.TriggerRect.
    /// </summary>
    public static Rect Region;

    public void Awake()
    {
        Instance = this;
        panelTrans = panel.transform;

        scales = UIRoot.GetPixelSizeAdjustment(gameObject);
        dockGo = dock.gameObject;
        dragGo = drag.gameObject;
        fireGo = fire.gameObject;
    }

    public void OnDestroy()
    {
        Instance = null;
    }

    public void Start()
    {
        Hide();
    }

    public void Show()
    {
        gameObject.SetActive(true);
        Restore();
    }

    public void Hide()
    {
        // Restore runs before deactivation, so Region and the layout stay current while the panel
        // is hidden.
        Restore();
        gameObject.SetActive(false);
    }

    public void OnEnable()
    {
        // Subscribed only while enabled, and removed in OnDisable.
        LayoutBoard.Finish += Restore;
        SpliterButton.Changed += OnSpliterChanged;
    }

    public void OnDisable()
    {
        LayoutBoard.Finish -= Restore;
        SpliterButton.Changed -= OnSpliterChanged;
    }

    public void Draw(float alpha, float x, float y, bool shooted)
    {
        // While the trigger is drawn, the dock is hidden. Fire shows when shooted is true and drag
        // shows otherwise.
        if (dock != null && dockGo.activeSelf)
        {
            dockGo.SetActive(false);
        }
        if (drag != null && dragGo.activeSelf == shooted)
        {
            dragGo.SetActive(!shooted);
        }
        if (fire != null && fireGo.activeSelf != shooted)
        {
            fireGo.SetActive(shooted);
        }


        // x is moved to UI units from the screen centre and kept in the right half, a half-trigger
        // width from the edges. Example: width 1000, scales 1, TriggerW 100 gives halfW 50, so a
        // touch at x=200 becomes -300 and is clamped to 50.
        float halfW = LLayout.TriggerW * 0.5f * scales;
        float halfScaleW = (Screen.width * scales) * 0.5f;
        float halfH = LLayout.Height * 0.5f;
        x = Mathf.Clamp(x * scales - halfScaleW, halfW, halfScaleW - halfW);
        // y is not multiplied by scales for the centring. It is kept halfW away from the top and
        // bottom of LLayout.Height.
        y = Mathf.Clamp(y * scales - halfH, halfW - halfH, halfH - halfW);
        
        panelTrans.localPosition = new Vector3(x, y, 2);
    }
    
    public void Restore()    
    {
        if (dock != null && dockGo.activeSelf != Status.FireShow)
        {
            dockGo.SetActive(Status.FireShow);
        }

        if (drag != null && dragGo.activeSelf)
        {
            dragGo.SetActive(false);
        }

        if (fire != null && fireGo.activeSelf)
        {
            fireGo.SetActive(false);
        }

        LLayout.Layout(panelTrans, LTitle.Trigger);
        Region = LLayout.TriggerRect;
    }

    void OnSpliterChanged(LTitle title)
    {
        // Layout changes for other controls are ignored.
        if (title == LTitle.Trigger)
        {
            Restore();
        }
    }   
  
}
