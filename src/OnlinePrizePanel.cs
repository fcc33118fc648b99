using UnityEngine;

/// <summary>
/// The prize tab of the rewards window; rendering it repaints its rewards panel from the values
/// UserManager holds.
/// </summary>
public class OnlinePrizePanel : MonoBehaviour
{
    public PrizePanel prizePanel;

    public void Awake()
    {
        if (prizePanel == null)
        {
            prizePanel = GetComponentInChildren<PrizePanel>();
        }
    }

    public void OnRenderTask()
    {
        prizePanel.OnShow();
    }
}
