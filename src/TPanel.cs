using UnityEngine;
using System.Collections;

/// <summary>
/// The base class for tab panels, whose `Render` coroutine finishes immediately; windows start
/// subclass overrides to fill each panel.
/// </summary>
public class TPanel : MonoBehaviour 
{
    public virtual IEnumerator Render()
    {
        yield break;
    }
}
