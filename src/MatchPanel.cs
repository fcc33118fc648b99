/*
 * Base for match panels, providing empty virtual OnShow and OnReset hooks that subclasses
 * override.
 */
using UnityEngine;

public class MatchPanel : MonoBehaviour
{
	public virtual void OnShow() { }

	public virtual void OnReset() { }
}
