using UnityEngine;

/// <summary>
/// Long text in a clipped panel that can be dragged: setting the content fits the drag collider to
/// the text and scrolls back to the top.
/// </summary>
public class DraggableLabel : MonoBehaviour
{
    public UILabel label;

    private UIDraggablePanel panel;

    public void Awake()
    {
        if (label == null)
        {
            label = GetComponentInChildren<UILabel>();
        }
        panel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
    }

    public void SetContent(string content)
    {
        label.text = content;

        // The collider follows the text so the whole of it can be grabbed and dragged.
        BoxCollider box = collider as BoxCollider;
        if (box != null)
        {
            Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(transform);
            box.center = bounds.center;
            box.size = new Vector3(bounds.size.x, bounds.size.y, box.size.z);
        }

        if (panel != null)
        {
            panel.ResetPosition();
        }
    }
}
