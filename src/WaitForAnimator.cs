/*
 * Provides an overridable PerformLatency that does nothing by default.
 */
using UnityEngine;

public class WaitForAnimator : MonoBehaviour
{
    public virtual void PerformLatency()
    {
    }
}
