// Stand-in for the NGUI user-interface plug-in: UIEventListener, the per-object event relay; the OnClick/OnPress/... messages a click sends call the delegates.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void FloatDelegate(GameObject go, float delta);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);
    public delegate void StringDelegate(GameObject go, string text);
    public delegate void ObjectDelegate(GameObject go, GameObject draggedObject);
    public delegate void KeyCodeDelegate(GameObject go, KeyCode key);

    public VoidDelegate onSubmit;
    public VoidDelegate onClick;
    public VoidDelegate onDoubleClick;
    public BoolDelegate onHover;
    public BoolDelegate onPress;
    public BoolDelegate onSelect;
    public FloatDelegate onScroll;
    public VectorDelegate onDrag;
    public ObjectDelegate onDrop;
    public StringDelegate onInput;
    public KeyCodeDelegate onKey;

    public void OnSubmit() { if (onSubmit != null) onSubmit(gameObject); }
    public void OnClick() { if (onClick != null) onClick(gameObject); }
    public void OnDoubleClick() { if (onDoubleClick != null) onDoubleClick(gameObject); }
    public void OnHover(bool isOver) { if (onHover != null) onHover(gameObject, isOver); }
    public void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
    public void OnSelect(bool selected) { if (onSelect != null) onSelect(gameObject, selected); }
    public void OnScroll(float delta) { if (onScroll != null) onScroll(gameObject, delta); }
    public void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }
    public void OnDrop(GameObject go) { if (onDrop != null) onDrop(gameObject, go); }
    public void OnInput(string text) { if (onInput != null) onInput(gameObject, text); }
    public void OnKey(KeyCode key) { if (onKey != null) onKey(gameObject, key); }

    /// <summary>Project addition: drops every click handler.</summary>
    public void ClearClickHandler() { onClick = null; }

    /// <summary>The listener on the object, added if it has none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }
}
