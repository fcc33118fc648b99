using UnityEngine;

/// <summary>
/// Simple example script of how the value can be set in response to OnClick().
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
    public GameObject target;
    public bool state = true;

    /// <summary>
    /// Activates or deactivates target to state on click; a null target is ignored.
    /// </summary>
    void OnClick ()
    {
        if (target != null) NGUITools.SetActive(target, state);
    }
}
