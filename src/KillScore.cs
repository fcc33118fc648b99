/*
 * Write-only Text property that forwards to the first child UILabel, which Awake finds.
 */
using UnityEngine;

public class KillScore : MonoBehaviour
{
    private UILabel label;
    public void Awake()
    {
        label = GetComponentInChildren<UILabel>();
    }
    
    public string Text
    {
        set
        {
            label.text = value;
        }
    }
}
