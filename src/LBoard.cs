/*
 * Hosts the set of layout elements and tracks which one is selected. Awake subscribes to each
 * element's press and the background's click. OnEnable shows only the elements that
 * GameOptions.IsVisible allows and hides the main toolbar. OnDisable clears the selection and
 * brings the toolbar back.
 */
using UnityEngine;

public class LBoard : MonoBehaviour
{
    public LElement[] elements;
    public GameObject background;
    public UISprite highlight;

    private LElement selectedElement;

    public void Awake()
    {
        highlight.gameObject.SetActive(false);
        for (int n = 0; n < elements.Length; n++)
        {
            UIEventListener.Get(elements[n].gameObject).onPress += OnElementPress;
        }
        UIEventListener.Get(background).onClick += OnBackgroundClick;
    }

    public void OnEnable()
    {
        for (int n = 0; n < elements.Length; n++)
        {
            elements[n].gameObject.SetActive(GameOptions.IsVisible(elements[n].title));
        }
        if (MainUI.mainUI != null)
        MainUI.mainUI.ShowTooBar(false, false);
    }

    public void Layout()
    {
        for (int n = 0; n < elements.Length; n++)
        {
            elements[n].Layout();
        }
    }

    public void OnDisable()
    {
        CloseCurrent();
        if (MainUI.mainUI != null)
        MainUI.mainUI.ShowTooBar(true, false);
    }

    /// <summary>
    /// Acts on press-down only: the previous element is greyed out before the pressed one is lit,
    /// so at most one element is active at a time.
    /// </summary>
    private void OnElementPress(GameObject go, bool press)
    {
        if (press)
        {
            CloseCurrent();
            // Handlers are attached only to element objects, so the pressed object carries an
            // LElement.
            selectedElement = go.GetComponent<LElement>();
            selectedElement.Active(true);
        }
    }

    private void OnBackgroundClick(GameObject go)
    {
    }

    public void CloseCurrent()
    {
        if (selectedElement != null)
        {
            selectedElement.Active(false);
            selectedElement = null;
        }
    }

}
