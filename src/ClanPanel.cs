/*
 * Base for clan tabs, whose subclasses override OnShow and OnReset.
 */
using UnityEngine;

/// <summary>
/// 家族面板
/// </summary>
public class ClanPanel : MonoBehaviour
{

    public virtual void OnShow()
    {
    }

    public virtual void OnReset()
    {
    }
}
