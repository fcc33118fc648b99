/*
 * Forwards the sibling UIInput's current text to Changed whenever OnInputChanged is called.
 */
using UnityEngine;

[RequireComponent(typeof(UIInput))]
public class UIInputChange : MonoBehaviour
{
    public delegate void OnChanged( string str );
    public OnChanged Changed;
    protected UIInput input;

    protected void Awake()
    {
        input = gameObject.GetComponent<UIInput>();
    }

    public void OnInputChanged()
    {
        if( Changed != null )
        { 
            Changed(input.text);
        }
    }
}
